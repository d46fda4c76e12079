// Stand-in for the Unity engine (not Unity itself): the host's part. Frames drives the scripts as
// Unity's player loop would; SceneManager switches scenes and asks the host to build them.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Frames
    {
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Runs count frames of the given length in seconds (unscaled).</summary>
        public static void Run(int count, float seconds = 1f / 60)
        {
            for (int i = 0; i < count && !Application.quitRequested; i++) Step(seconds);
        }

        /// <summary>
        /// One frame: Start for each enabled behaviour of an active object that has not started,
        /// then FixedUpdate, Update, coroutines and animators; scene loads come at its end.
        /// </summary>
        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            StartPending();
            foreach (MonoBehaviour mb in Behaviours()) if (mb.started && Live(mb)) mb.Call("FixedUpdate", null);
            foreach (MonoBehaviour mb in Behaviours()) if (mb.started && Live(mb)) mb.Call("Update", null);
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.owner.gameObject.destroyed) coroutines.Remove(c);
                else if (!(c.routine.Current is AsyncOperation op && !op.isDone) && !c.routine.MoveNext()) coroutines.Remove(c);
            }
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Animator a in go.GetComponents<Animator>()) if (a.enabled) a.Advance(Time.deltaTime);
            }
            SceneManager.EndOfFrame();
        }

        /// <summary>Start for each enabled behaviour of an active object that has not started.</summary>
        public static void StartPending()
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.started || !Live(mb)) continue;
                mb.started = true;
                mb.Call("Start", null);
            }
        }

        private static bool Live(MonoBehaviour mb) => mb.enabled && mb.gameObject.activeInHierarchy;

        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject go in GameObject.all.ToArray())
                foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) yield return mb;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene active;
        private static string pending;
        private static readonly List<AsyncOperation> loads = new List<AsyncOperation>();

        /// <summary>Raised once a scene has been switched to: the host builds that scene's objects.</summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        /// <summary>Switches to that scene at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation(sceneName);
            loads.Add(op);
            return op;
        }

        internal static void EndOfFrame()
        {
            foreach (AsyncOperation op in loads.ToArray())
            {
                if (op.progress < 0.9f)
                {
                    op.progress = 0.9f;
                    continue;
                }
                loads.Remove(op);
                Switch(op.sceneName);
                op.progress = 1;
                op.isDone = true;
            }
            if (pending != null)
            {
                string name = pending;
                pending = null;
                Switch(name);
            }
        }

        // The old scene's objects are destroyed: no more frames, and Find no longer sees them.
        private static void Switch(string sceneName)
        {
            foreach (GameObject go in GameObject.all) go.destroyed = true;
            GameObject.all.Clear();
            Frames.coroutines.Clear();
            active = new Scene { name = sceneName };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
