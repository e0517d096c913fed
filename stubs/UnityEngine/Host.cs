// Stand-in for the Unity player: what the engine does for the game between frames. The example,
// the tests and any run drive the engine through Host and nothing else.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        internal struct Pending
        {
            public MonoBehaviour owner;
            public string method;
            public float at;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
        internal static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static int frame;

        /// <summary>Every line Debug.Log received.</summary>
        public static readonly List<string> Log = new List<string>();
        public static readonly List<Touch> Touches = new List<Touch>();
        /// <summary>Finger ids whose touch is over a UI element.</summary>
        public static readonly HashSet<int> PointersOverUI = new HashSet<int>();
        /// <summary>Keys pressed during the next frame.</summary>
        public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        /// <summary>Packages the device reports as installed.</summary>
        public static readonly HashSet<string> InstalledPackages = new HashSet<string>();
        public static bool SignInSucceeds;
        public static Vector2 Screen = new Vector2(1080, 1920);
        /// <summary>Resets of the other stand-ins' state, run by Reset.</summary>
        public static event Action ResetServices;

        /// <summary>One frame: Start, Update, coroutines, Invokes, LateUpdate.</summary>
        public static void Step(float seconds = 1f / 60f)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour mb in Live())
            {
                if (started.Add(mb))
                    Call(mb, "Start");
            }
            foreach (MonoBehaviour mb in Live())
            {
                if (started.Contains(mb) && mb.isActiveAndEnabled)
                    Call(mb, "Update");
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (coroutines.Contains(co) && frame >= co.resumeFrame && Time.time >= co.resumeAt && (co.waitFor == null || co.waitFor.done))
                    Advance(co);
            }
            foreach (Pending p in invokes.ToArray())
            {
                if (p.at <= Time.time && invokes.Remove(p) && !p.owner.destroyed)
                    Call(p.owner, p.method);
            }
            foreach (MonoBehaviour mb in Live())
            {
                if (started.Contains(mb) && mb.isActiveAndEnabled)
                    Call(mb, "LateUpdate");
            }
            KeysDown.Clear();
        }

        /// <summary>Frames of 1/60 s for that long.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60f); i > 0; i--)
                Step();
        }

        /// <summary>The inspector's assignment of a (private) serialized field.</summary>
        public static void Set(object target, string field, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    f.SetValue(target, value);
                    return;
                }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        /// <summary>
        /// Destroys everything and clears PlayerPrefs, the persistent folder, time, input and records.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null)
                    go.DestroyTree();
            }
            coroutines.Clear();
            invokes.Clear();
            awoken.Clear();
            started.Clear();
            PlayerPrefs.DeleteAll();
            if (Directory.Exists(Application.persistentDataPath))
                Directory.Delete(Application.persistentDataPath, true);
            frame = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Application.targetFrameRate = -1;
            Touches.Clear();
            PointersOverUI.Clear();
            KeysDown.Clear();
            InstalledPackages.Clear();
            SignInSucceeds = false;
            Screen = new Vector2(1080, 1920);
            Social.Reset();
            SceneManagement.SceneManager.active = default(SceneManagement.Scene);
            if (ResetServices != null)
                ResetServices();
            Log.Clear();
        }

        static List<MonoBehaviour> Live()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.isActiveAndEnabled && awoken.Contains(mb))
                        list.Add(mb);
                }
            }
            return list;
        }

        internal static void Activate(Component c)
        {
            if (!(c is MonoBehaviour mb))
                return;
            if (awoken.Add(mb))
                Call(mb, "Awake");
            if (mb.isActiveAndEnabled)
                Call(mb, "OnEnable");
        }

        internal static void Deactivate(Component c)
        {
            if (!(c is MonoBehaviour mb))
                return;
            coroutines.RemoveAll(co => co.owner == (object)mb);
            if (mb.enabled && awoken.Contains(mb))
                Call(mb, "OnDisable");
        }

        internal static void Destroyed(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                coroutines.RemoveAll(co => co.owner == (object)mb);
                invokes.RemoveAll(p => p.owner == (object)mb);
                if (awoken.Remove(mb))
                    Call(mb, "OnDestroy");
                started.Remove(mb);
            }
            c.destroyed = true;
        }

        /// <summary>Calls a parameterless method by name, of any access, as Unity sends messages.</summary>
        internal static void Call(MonoBehaviour mb, string method)
        {
            for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m == null)
                    continue;
                try
                {
                    m.Invoke(mb, null);
                }
                catch (TargetInvocationException e)
                {
                    // The exception leaves Step or Run and skips the rest of the frame, where
                    // Unity logs it and goes on with the other scripts.
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                return;
            }
        }

        /// <summary>Runs a coroutine to its next yield and records what it waits for.</summary>
        internal static void Advance(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                if (!top.MoveNext())
                {
                    co.stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                // Any yielded value other than an IEnumerator, a WaitForSeconds or a Coroutine,
                // WaitForEndOfFrame included, resumes on the next frame; Unity resumes
                // WaitForEndOfFrame at the end of the same frame.
                co.resumeFrame = frame + 1;
                co.resumeAt = top.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
                co.waitFor = top.Current as Coroutine;
                return;
            }
            co.done = true;
            coroutines.Remove(co);
        }
    }
}
