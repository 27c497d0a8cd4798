using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// L'esempio fa la parte dell'host: carica la scena, la fa girare e stampa cosa mostra.
// dotnet run --project example -- <Menu|Gameplay|Missions|Symbols> [secondi]
string scene = args.Length > 0 ? args[0] : "Menu";
float seconds = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 3;

Scenes.load(scene);
Engine.Run(seconds);

Console.WriteLine("Scene " + SceneManager.GetActiveScene().name + " after " + seconds + " s");
foreach (GameObject gameObject in Engine.objects) {
    Console.WriteLine(gameObject.name + " " + gameObject.transform.position);
}
foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>()) {
    Console.WriteLine(text.name + ": " + text.text);
}
