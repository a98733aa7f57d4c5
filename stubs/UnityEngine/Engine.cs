// Stand-in for the engine's player loop: the object list, the script life cycle, coroutines and
// level loading. The host and the tests drive it with Step, Run and Clear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal object m_Wait;
        internal double m_ResumeAt;
        internal int m_YieldFrame;
        internal bool m_Done;
    }

    public static class Engine
    {
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Scripts = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> s_Methods = new Dictionary<(Type, string, bool), MethodInfo>();
        static bool s_Loading = true;
        static AsyncOperation s_LevelLoad;
        static int s_Level;

        /// <summary>The level loaders: Application.LoadLevelAsync(i) ends by calling Levels[i].</summary>
        public static Dictionary<int, Action> Levels = new Dictionary<int, Action>();

        /// <summary>Exceptions thrown by script messages; they are logged and play goes on.</summary>
        public static List<Exception> Exceptions = new List<Exception>();

        static Engine()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        /// <summary>Every live object, active or not, in creation order.</summary>
        public static IEnumerable<GameObject> Objects
        {
            get { return s_Objects; }
        }

        internal static void Register(GameObject go)
        {
            s_Objects.Add(go);
        }

        /// <summary>Scripts added outside the loading batch get Awake and OnEnable at once.</summary>
        internal static void Loaded(List<MonoBehaviour> scripts)
        {
            s_Scripts.AddRange(scripts);
            if (s_Loading)
            {
                return;
            }
            foreach (MonoBehaviour mb in scripts)
            {
                Awake(mb);
            }
            foreach (MonoBehaviour mb in scripts)
            {
                Sync(mb);
            }
        }

        static void Awake(MonoBehaviour mb)
        {
            if (!mb.m_Awoken && mb.gameObject.m_Active)
            {
                mb.m_Awoken = true;
                Call(mb, "Awake", null);
            }
        }

        /// <summary>Calls OnEnable or OnDisable when a script's enabled-and-active state changes.</summary>
        internal static void Sync(MonoBehaviour mb)
        {
            if (s_Loading)
            {
                return;
            }
            bool live = mb.m_Awoken && mb.enabled && mb.gameObject.m_Active;
            if (live == mb.m_Live)
            {
                return;
            }
            mb.m_Live = live;
            Call(mb, live ? "OnEnable" : "OnDisable", null);
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.m_Active == value)
            {
                return;
            }
            go.m_Active = value;
            Changed(go);
        }

        /// <summary>Awake, OnEnable or OnDisable for the scripts of an object whose flag was set.</summary>
        internal static void Changed(GameObject go)
        {
            if (s_Loading)
            {
                return;
            }
            foreach (MonoBehaviour mb in go.m_Components.OfType<MonoBehaviour>().ToArray())
            {
                if (go.m_Active)
                {
                    Awake(mb);
                }
                Sync(mb);
            }
            if (!go.m_Active)
            {
                foreach (Coroutine co in s_Coroutines)
                {
                    if (co.m_Owner.gameObject == go)
                    {
                        co.m_Done = true;
                    }
                }
            }
        }

        /// <summary>
        /// Calls a message method, public or not, with one or no parameter. An IEnumerator result
        /// runs as a coroutine. Exceptions are logged, as the engine does, and collected.
        /// </summary>
        internal static void Call(MonoBehaviour mb, string methodName, object value)
        {
            MethodInfo method = Find(mb.GetType(), methodName, value != null);
            if (method == null)
            {
                return;
            }
            try
            {
                object result = method.Invoke(mb, method.GetParameters().Length == 0 ? null : new[] { value });
                if (result is IEnumerator)
                {
                    StartCoroutine(mb, (IEnumerator)result);
                }
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException);
            }
        }

        static void Log(Exception e)
        {
            Exceptions.Add(e);
            Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        static MethodInfo Find(Type type, string methodName, bool hasValue)
        {
            var key = (type, methodName, hasValue);
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == methodName && m.GetParameters().Length <= 1)
                    .OrderBy(m => m.GetParameters().Length == (hasValue ? 1 : 0) ? 0 : 1);
                found = candidates.FirstOrDefault();
            }
            s_Methods[key] = found;
            return found;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { m_Owner = owner, m_Routine = routine };
            if (!owner.gameObject.m_Active)
            {
                // Logged as a plain message here; Unity reports the same case as an error.
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                co.m_Done = true;
                return co;
            }
            Advance(co);
            if (!co.m_Done)
            {
                s_Coroutines.Add(co);
            }
            return co;
        }

        static void Advance(Coroutine co)
        {
            try
            {
                if (!co.m_Routine.MoveNext())
                {
                    co.m_Done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                co.m_Done = true;
                Log(e);
                return;
            }
            co.m_Wait = co.m_Routine.Current;
            co.m_YieldFrame = Time.frameCount;
            if (co.m_Wait is WaitForSeconds)
            {
                co.m_ResumeAt = Time.s_Time + ((WaitForSeconds)co.m_Wait).m_Seconds;
            }
        }

        static bool Ready(Coroutine co)
        {
            if (Time.frameCount <= co.m_YieldFrame)
            {
                return false;
            }
            if (co.m_Wait is WaitForSeconds)
            {
                return Time.s_Time >= co.m_ResumeAt - 1e-6;
            }
            if (co.m_Wait is AsyncOperation)
            {
                return ((AsyncOperation)co.m_Wait).isDone;
            }
            if (co.m_Wait is Coroutine)
            {
                return ((Coroutine)co.m_Wait).m_Done;
            }
            // Any other yielded value, null included, resumes in the next Step's coroutine pass.
            // Unity instead resumes WaitForEndOfFrame at the end of the same frame and
            // WaitForFixedUpdate after the physics step.
            return true;
        }

        /// <summary>
        /// One frame: time, the loading batch, pending Starts, Update, coroutines, LateUpdate,
        /// OnGUI, then the level load in progress.
        /// </summary>
        public static void Step(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.s_Time += Time.deltaTime;
            Time.frameCount++;
            Input.NextFrame();
            if (s_Loading)
            {
                s_Loading = false;
                var batch = s_Scripts.ToArray();
                foreach (MonoBehaviour mb in batch)
                {
                    Awake(mb);
                }
                foreach (MonoBehaviour mb in batch)
                {
                    Sync(mb);
                }
            }
            for (int i = 0; i < s_Scripts.Count; i++)
            {
                MonoBehaviour mb = s_Scripts[i];
                if (mb.m_Live && !mb.m_Started)
                {
                    mb.m_Started = true;
                    Call(mb, "Start", null);
                }
            }
            Each("Update");
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (!co.m_Done && Ready(co))
                {
                    Advance(co);
                }
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
            Each("LateUpdate");
            // OnGUI runs once per Step here; Unity calls it several times a frame, at least once
            // for layout and once for repaint.
            GUI.s_Drawing = new List<string>();
            Each("OnGUI");
            GUI.Texts = GUI.s_Drawing;
            if (s_LevelLoad != null)
            {
                // The load takes a fixed four Steps (progress 0.25, 0.5, 0.75, 1.0) whatever the
                // level. The level's loader runs inside the fourth Step, after every old object is
                // dropped.
                s_LevelLoad.progress = Mathf.Min(1f, s_LevelLoad.progress + 0.25f);
                if (s_LevelLoad.progress >= 1f)
                {
                    s_LevelLoad.isDone = true;
                    s_LevelLoad = null;
                    Drop();
                    Levels[s_Level]();
                }
            }
        }

        static void Each(string message)
        {
            int count = s_Scripts.Count;
            for (int i = 0; i < count; i++)
            {
                MonoBehaviour mb = s_Scripts[i];
                if (mb.m_Live && mb.m_Started)
                {
                    Call(mb, message, null);
                }
            }
        }

        /// <summary>Steps 1/30 s frames for that many seconds.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds * 30f);
            for (int i = 0; i < frames; i++)
            {
                Step(1f / 30f);
            }
        }

        internal static void LoadLevel(AsyncOperation operation, int level)
        {
            s_LevelLoad = operation;
            s_Level = level;
        }

        static void Drop()
        {
            // Every object is marked destroyed and dropped, with no exception like the one Unity
            // makes for objects passed to DontDestroyOnLoad.
            foreach (GameObject go in s_Objects)
            {
                go.m_Destroyed = true;
            }
            s_Objects.Clear();
            s_Scripts.Clear();
            s_Coroutines.Clear();
            s_Loading = true;
        }

        /// <summary>Drops every object and resets time, input and the GUI texts.</summary>
        public static void Clear()
        {
            Drop();
            s_LevelLoad = null;
            Time.s_Time = 0;
            Time.deltaTime = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            Input.Reset();
            GUI.Texts = new List<string>();
            Application.HasQuit = false;
            Exceptions.Clear();
        }
    }
}
