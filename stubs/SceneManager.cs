// Stand-in of the Unity engine: scene loading over the build order that the host sets; the host
// builds each scene's objects when sceneLoaded fires.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager {
        public static List<string> buildOrder = new List<string>();
        public static event Action<Scene> sceneLoaded;
        static Scene active;
        static string pending;

        public static Scene GetActiveScene() { return active; }

        // la scena cambia alla fine del frame
        public static void LoadScene(int buildIndex) { LoadScene(buildOrder[buildIndex]); }

        public static void LoadScene(string name) {
            if (!buildOrder.Contains(name)) throw new ArgumentException("Scene '" + name + "' is not in the build order");
            pending = name;
        }

        internal static void loadPending() {
            if (pending == null) return;
            active = new Scene { name = pending, buildIndex = buildOrder.IndexOf(pending) };
            pending = null;
            Engine.clear();
            sceneLoaded?.Invoke(active);
        }
    }
}
