using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

// il motore e' statico: un test alla volta
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Does the host's part for the tests: a fresh scene from example/Scenes.cs on clean prefs.
static class Host {
    public static void load(string scene) {
        PlayerPrefs.DeleteAll();
        Application.platform = RuntimePlatform.LinuxPlayer;
        Input.acceleration = Vector3.zero;
        Input.touches = new Touch[0];
        Analytics.events.Clear();
        Social.scores.Clear();
        Random.InitState(0);
        Scenes.load(scene);
    }

    public static T find<T>() where T : Component {
        return Object.FindObjectOfType<T>();
    }

    public static GameObject[] named(string name) {
        return Engine.objects.Where(o => o.name == name).ToArray();
    }

    public static void touch(TouchPhase phase) {
        Input.touches = new[] { new Touch { phase = phase } };
    }
}
