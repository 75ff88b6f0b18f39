// Part of the stand-in for the Unity engine, not Unity: what a host (the example or a test) needs in
// place of the engine's player loop. It runs frames (Start, the FixedUpdate steps with the bodies'
// physics, Update, then destruction and scene loading), holds keys and axes, keeps the live objects
// and makes prefabs, templates that do not run until instantiated.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UnityStandIn
{
    public static class Host
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static string sceneToLoad;
        internal static bool inFixedStep;
        static double accumulator;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Called after each physics step, where the physics engine would report contacts: the
        /// host sends OnTrigger.../OnCollision... messages here.
        /// </summary>
        public static event Action PhysicsStepped;

        /// <summary>
        /// Exceptions thrown by scripts; as in Unity, they are logged and the frame goes on.
        /// </summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        public static int FixedSteps { get; private set; }

        /// <summary>
        /// Starts afresh: no objects, no keys, default time, the Windows player, and PlayerPrefs
        /// kept in the given file.
        /// </summary>
        public static void Reset(string prefsFile)
        {
            live.Clear();
            destroyQueue.Clear();
            keys.Clear();
            axes.Clear();
            Errors.Clear();
            PhysicsStepped = null;
            sceneToLoad = null;
            accumulator = 0;
            FixedSteps = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;
            Application.targetFrameRate = -1;
            Application.platform = RuntimePlatform.WindowsPlayer;
            UnityEngine.Random.generator = new System.Random(0);
            SceneManager.Reset();
            PlayerPrefs.Open(prefsFile);
        }

        /// <summary>
        /// A template object: it is not live, and runs only as the copies Instantiate makes.
        /// </summary>
        public static GameObject Prefab(string name, GameObject parent = null)
        {
            var prefab = new GameObject(name);
            live.Remove(prefab);
            if (parent != null) prefab.transform.parent = parent.transform;
            return prefab;
        }

        public static void Hold(params KeyCode[] held)
        {
            keys.Clear();
            keys.UnionWith(held);
        }

        public static void SetAxis(string axis, float value) => axes[axis] = value;

        /// <summary>
        /// Loads the scene at once, as the player does with the first scene.
        /// </summary>
        public static void Open(string scene)
        {
            sceneToLoad = scene;
            FinishFrame();
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        /// <summary>
        /// Runs frames until the given number of FixedUpdate steps has passed, or time has stopped.
        /// </summary>
        public static void Steps(int count)
        {
            int target = FixedSteps + count;
            for (int frames = 0; FixedSteps < target && frames < count * 20 + 10; frames++) Frame();
        }

        public static void Frame()
        {
            Time.frameCount++;
            float frameTime = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            accumulator += frameTime * Time.timeScale;
            while (accumulator + 1e-6 >= Time.fixedDeltaTime)
            {
                accumulator -= Time.fixedDeltaTime;
                RunStarts();
                inFixedStep = true;
                Call("FixedUpdate");
                Physics(Time.fixedDeltaTime);
                inFixedStep = false;
                PhysicsStepped?.Invoke();
                FixedSteps++;
            }
            Time.frameDeltaTime = frameTime * Time.timeScale;
            RunStarts();
            Call("Update");
            FinishFrame();
        }

        public static void Quit()
        {
            Call("OnApplicationQuit");
            PlayerPrefs.Save();
        }

        static void RunStarts()
        {
            for (bool again = true; again;)
            {
                again = false;
                foreach (var go in live.ToArray())
                    foreach (var component in go.components.ToArray())
                        if (component is MonoBehaviour script && !script.started && !go.destroyed)
                        {
                            script.started = again = true;
                            Invoke(script, FindMethod(script.GetType(), "Start"), null);
                        }
            }
        }

        static void Call(string message)
        {
            foreach (var go in live.ToArray())
                foreach (var component in go.components.ToArray())
                    if (component is MonoBehaviour script && script.started && !go.destroyed)
                        Invoke(script, FindMethod(script.GetType(), message), null);
        }

        /// <summary>
        /// A simulated body gains gravity and moves by its velocity.
        /// </summary>
        static void Physics(float dt)
        {
            foreach (var go in live.ToArray())
            {
                var body = go.GetComponent<Rigidbody2D>();
                if (body == null || !body.simulated || go.destroyed) continue;
                body.velocity.y += -9.81f * body.gravityScale * dt;
                go.transform.position += (Vector3)(body.velocity * dt);
            }
        }

        static void FinishFrame()
        {
            while (destroyQueue.Count > 0)
            {
                var go = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(go);
            }
            if (sceneToLoad == null) return;
            string scene = sceneToLoad;
            sceneToLoad = null;
            foreach (var go in live.ToArray()) DestroyNow(go);
            SceneManager.Loaded(scene);
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (var component in go.components.ToArray())
                if (component is MonoBehaviour script)
                    Invoke(script, FindMethod(script.GetType(), "OnDestroy"), null);
            go.destroyed = true;
            live.Remove(go);
            go.transform.parent?.children.Remove(go.transform);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            MethodInfo method = null;
            for (var t = type; method == null && t != null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) method = m;
            return methods[(type, name)] = method;
        }

        internal static void Invoke(object target, MethodInfo method, object[] args)
        {
            if (method == null) return;
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Errors.Add(e.InnerException);
                Console.Error.WriteLine($"{target.GetType().Name}.{method.Name}: {e.InnerException}");
            }
        }
    }
}
