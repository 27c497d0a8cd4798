// Stand-in of the Unity engine: the frame loop that the host runs, and the engine's services
// (Time, Input, Application, Handheld, Debug, PlayerPrefs, Resources).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    // solo per l'host: il ciclo dei frame e gli oggetti vivi della scena
    public static class Engine {
        public const float frameTime = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static double time;
        internal static int frame;

        class Coroutine {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double resumeAt;
            public int steppedAt;
        }

        // un prefab resta fuori dalla scena: niente frame, non si trova per tag
        public static GameObject Prefab(GameObject prefab) {
            objects.Remove(prefab);
            foreach (Transform child in prefab.transform.children) Prefab(child.gameObject);
            return prefab;
        }

        public static void Run(float seconds) {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--) Frame();
        }

        public static void Frame() {
            frame++;
            time = frame * (double)frameTime;
            foreach (Component component in live()) {
                if (!component.started) {
                    component.started = true;
                    send(component, "Start");
                }
            }
            // FixedUpdate runs exactly once per frame here, before Update, while Unity runs it
            // zero or more times per frame depending on its fixed timestep.
            foreach (Component component in live()) send(component, "FixedUpdate");
            // Bodies here only integrate force and velocity, with no gravity, drag or collisions,
            // unlike Unity, where a new Rigidbody falls under gravity and collides.
            foreach (Rigidbody body in live().OfType<Rigidbody>()) {
                body.velocity += body.force * frameTime;
                body.force = Vector3.zero;
                body.position += body.velocity * frameTime;
                body.transform.rotation = Quaternion.Euler(body.angularVelocity * (frameTime * Mathf.Rad2Deg)) * body.transform.rotation;
            }
            foreach (Component component in live()) send(component, "Update");
            foreach (Coroutine coroutine in coroutines.ToList()) {
                if (coroutine.steppedAt < frame && time + 1e-6 >= coroutine.resumeAt) step(coroutine);
            }
            foreach (GameObject gameObject in destroyed.ToList()) remove(gameObject);
            destroyed.Clear();
            SceneManager.loadPending();
        }

        static List<Component> live() {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();
        }

        static void send(Component component, string message) {
            method(component.GetType(), message)?.Invoke(component, null);
        }

        // i messaggi si trovano per nome, privati o no, come fa Unity
        internal static MethodInfo method(Type type, string name) {
            for (; type != null; type = type.BaseType) {
                MethodInfo method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null) return method;
            }
            return null;
        }

        internal static void startCoroutine(MonoBehaviour owner, IEnumerator routine) {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            step(coroutine);
        }

        static void step(Coroutine coroutine) {
            coroutine.steppedAt = frame;
            if (!coroutine.routine.MoveNext()) {
                coroutines.Remove(coroutine);
            } else {
                // Only WaitForSeconds delays a coroutine. Any other yielded value, a nested
                // IEnumerator included, just resumes next frame, unlike Unity, which waits for a
                // nested routine to finish.
                WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
                coroutine.resumeAt = time + (wait == null ? 0 : wait.seconds);
            }
        }

        static void remove(GameObject gameObject) {
            gameObject.transform.SetParent(null, true);
            foreach (Transform child in gameObject.transform.children.ToList()) remove(child.gameObject);
            objects.Remove(gameObject);
            // Coroutines stop only when their owner's object is removed; Unity also stops them
            // when the object is deactivated.
            coroutines.RemoveAll(c => c.owner.gameObject == gameObject);
        }

        // la scena corrente se ne va tutta
        internal static void clear() {
            objects.Clear();
            destroyed.Clear();
            coroutines.Clear();
        }

        // copia l'oggetto con i figli; i riferimenti interni alla gerarchia puntano alla copia
        internal static Object clone(Object original) {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = cloneTree((GameObject)original, map);
            copy.name = original.name + "(Clone)";
            foreach (Component component in map.Values.OfType<Component>()) {
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType) {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                        if (field.GetValue(component) is Object value && map.TryGetValue(value, out Object mapped)) field.SetValue(component, mapped);
                    }
                }
            }
            return copy;
        }

        static GameObject cloneTree(GameObject original, Dictionary<Object, Object> map) {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component component in original.components) {
                Component clone = component.copy();
                clone.gameObject = copy;
                clone.started = false;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in original.transform.children) {
                cloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }
    }

    public static class Time {
        /// <summary>
        /// deltaTime is always 0.02 here, unlike Unity, where it is the measured length of the last
        /// frame.
        /// </summary>
        public static float deltaTime { get { return Engine.frameTime; } }
        public static float time { get { return (float)Engine.time; } }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch {
        public TouchPhase phase;
    }

    // impostato dall'host
    public static class Input {
        public static Vector3 acceleration;
        public static Touch[] touches = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
    }

    public static class Handheld {
        public static int vibrations;
        public static void Vibrate() {
            vibrations++;
            Console.WriteLine("Handheld.Vibrate");
        }
    }

    public static class Debug {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    // scritte subito su PlayerPrefs.txt (chiave=valore) nella cartella di lavoro
    public static class PlayerPrefs {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> all() {
            if (prefs == null) {
                prefs = new Dictionary<string, string>();
                if (File.Exists(file)) {
                    foreach (string line in File.ReadAllLines(file)) {
                        int equals = line.IndexOf('=');
                        if (equals > 0) prefs[line.Substring(0, equals)] = line.Substring(equals + 1);
                    }
                }
            }
            return prefs;
        }

        static void save() { File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value)); }

        public static bool HasKey(string key) { return all().ContainsKey(key); }
        public static string GetString(string key, string defaultValue = "") { return all().TryGetValue(key, out string value) ? value : defaultValue; }
        public static int GetInt(string key, int defaultValue = 0) { return int.TryParse(GetString(key), out int value) ? value : defaultValue; }
        /// <summary>
        /// Unity keeps changes in memory until PlayerPrefs.Save or quit, while each set here
        /// rewrites the whole file.
        /// </summary>
        public static void SetString(string key, string value) { all()[key] = value; save(); }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
        public static void DeleteAll() { all().Clear(); save(); }
    }

    // i file sotto Resources/ accanto al programma, in ordine di nome
    public static class Resources {
        public static T[] LoadAll<T>(string path) where T : Object {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(folder)) return new T[0];
            return Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).Select(load<T>).ToArray();
        }

        public static T Load<T>(string path) where T : Object {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : load<T>(file);
        }

        static T load<T>(string file) where T : Object {
            // Any type other than TextAsset loads as a Sprite here, unlike Unity, which returns an
            // asset of the requested type.
            Object asset = typeof(T) == typeof(TextAsset) ? new TextAsset { text = File.ReadAllText(file) } : new Sprite();
            asset.name = Path.GetFileNameWithoutExtension(file);
            return (T)asset;
        }
    }
}
