// Stand-in for Unity's engine: the player loop (EngineLoop, which the host and tests drive) and
// the simulated, deterministic clock (Time).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Game time: advanced only by EngineLoop.Step, so runs are deterministic and nothing sleeps.
    /// </summary>
    public static class Time
    {
        /// <summary>
        /// Tolerance for time comparisons, so waits of whole frames don't miss by rounding.
        /// </summary>
        internal const double EPSILON = 1e-5;

        private static double s_time;
        private static double s_realtime;
        private static float s_deltaTime;
        private static int s_frameCount;

        public static float time { get { return (float)s_time; } }

        public static float deltaTime { get { return s_deltaTime; } }

        public static float realtimeSinceStartup { get { return (float)s_realtime; } }

        public static int frameCount { get { return s_frameCount; } }

        internal static double TimeExact { get { return s_time; } }

        internal static double RealtimeExact { get { return s_realtime; } }

        internal static void Advance(float deltaTime)
        {
            s_frameCount++;
            s_deltaTime = deltaTime;
            s_time += deltaTime;
            s_realtime += deltaTime;
        }

        internal static void Reset()
        {
            s_time = 0.0;
            s_realtime = 0.0;
            s_deltaTime = 0f;
            s_frameCount = 0;
        }
    }

    /// <summary>
    /// The player loop. Step order: advance Time; Start for behaviours not yet started; Update;
    /// coroutines whose wait is over; tweens; the destroys requested during the frame.
    /// </summary>
    public static class EngineLoop
    {
        private const float FRAME_TIME = 1f / 60f;

        /// <summary>
        /// Nothing is waiting: no coroutine, no active tween, no pending destroy.
        /// </summary>
        public static bool IsIdle
        {
            get { return Coroutines.Count == 0 && DG.Tweening.DOTween.ActiveCount == 0 && Object.PendingDestroyCount == 0; }
        }

        /// <summary>
        /// Runs the static [RuntimeInitializeOnLoadMethod] methods, BeforeSceneLoad ones first, of
        /// the loaded assemblies and of those the entry assembly (or a loaded game assembly) refers to.
        /// </summary>
        public static void Boot()
        {
            List<MethodInfo> methods = FindRuntimeInitializeMethods();
            foreach (RuntimeInitializeLoadType loadType in new[] { RuntimeInitializeLoadType.BeforeSceneLoad, RuntimeInitializeLoadType.AfterSceneLoad })
            {
                foreach (MethodInfo method in methods)
                {
                    if (method.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>().loadType != loadType)
                    {
                        continue;
                    }
                    try
                    {
                        method.Invoke(null, null);
                    }
                    catch (TargetInvocationException exception)
                    {
                        Debug.LogException(exception.InnerException ?? exception);
                    }
                }
            }
        }

        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);

            List<Component> components = RunningComponents();
            foreach (Component component in components)
            {
                if (component.m_isAwake && component.m_isEnableCalled && !component.m_isStarted && IsRunning(component))
                {
                    component.m_isStarted = true;
                    System.Collections.IEnumerator routine = Lifecycle.Invoke(component, "Start") as System.Collections.IEnumerator;
                    MonoBehaviour behaviour = component as MonoBehaviour;
                    if (routine != null && behaviour != null)
                    {
                        behaviour.StartCoroutine(routine);
                    }
                }
            }

            components = RunningComponents();
            foreach (Component component in components)
            {
                if (component.m_isStarted && component.m_isEnableCalled && IsRunning(component))
                {
                    Lifecycle.Invoke(component, "Update");
                }
            }

            Coroutines.Tick();
            DG.Tweening.DOTween.Tick(deltaTime);
            Object.ProcessPendingDestroys();
        }

        /// <summary>
        /// Steps frames of 1/60 s (the last one shorter) until the given game time has passed.
        /// </summary>
        public static void RunFor(float seconds)
        {
            double remaining = seconds;
            while (remaining > Time.EPSILON)
            {
                float deltaTime = (float)Math.Min(FRAME_TIME, remaining);
                Step(deltaTime);
                remaining -= deltaTime;
            }
        }

        /// <summary>
        /// Steps 1/60 s frames until the condition holds (true) or maxSeconds of game time pass.
        /// </summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds)
        {
            double elapsed = 0.0;
            while (!condition())
            {
                if (elapsed >= maxSeconds - Time.EPSILON)
                {
                    return false;
                }
                Step(FRAME_TIME);
                elapsed += FRAME_TIME;
            }
            return true;
        }

        /// <summary>
        /// Destroys every object at once and clears coroutines, registered assets, tweens, time and
        /// the quit flag, so the next test starts from nothing.
        /// </summary>
        public static void Reset()
        {
            Object.DestroyAll();
            Coroutines.Clear();
            Resources.Clear();
            Time.Reset();
            Application.QuitRequested = false;
            DG.Tweening.DOTween.Clear();
        }

        private static bool IsRunning(Component component)
        {
            return !component.IsDestroyed && component.gameObject.IsRunning;
        }

        private static List<Component> RunningComponents()
        {
            List<Component> components = new List<Component>();
            foreach (GameObject gameObject in GameObject.SceneObjects.ToArray())
            {
                if (gameObject.IsRunning)
                {
                    components.AddRange(gameObject.Components);
                }
            }
            return components;
        }

        private static List<MethodInfo> FindRuntimeInitializeMethods()
        {
            Assembly engine = typeof(EngineLoop).Assembly;
            string engineName = engine.GetName().Name;
            List<Assembly> assemblies = AppDomain.CurrentDomain.GetAssemblies().ToList();
            Assembly entry = Assembly.GetEntryAssembly();
            List<Assembly> referrers = assemblies.Where(assembly => ReferencesEngine(assembly, engineName)).ToList();
            if (entry != null)
            {
                referrers.Add(entry);
            }
            foreach (Assembly referrer in referrers)
            {
                foreach (AssemblyName reference in referrer.GetReferencedAssemblies())
                {
                    if (assemblies.Any(assembly => AssemblyName.ReferenceMatchesDefinition(reference, assembly.GetName())))
                    {
                        continue;
                    }
                    try
                    {
                        assemblies.Add(Assembly.Load(reference));
                    }
                    catch (Exception)
                    {
                        // A reference that can't be loaded has no methods to run.
                    }
                }
            }

            List<MethodInfo> methods = new List<MethodInfo>();
            const BindingFlags FLAGS = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            foreach (Assembly assembly in assemblies.Distinct().Where(a => a == engine || ReferencesEngine(a, engineName)).OrderBy(a => a.FullName, StringComparer.Ordinal))
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException exception)
                {
                    types = exception.Types.Where(type => type != null).ToArray();
                }
                foreach (Type type in types.OrderBy(type => type.FullName, StringComparer.Ordinal))
                {
                    foreach (MethodInfo method in type.GetMethods(FLAGS).OrderBy(method => method.MetadataToken))
                    {
                        if (method.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute), false) && method.GetParameters().Length == 0 && !method.ContainsGenericParameters)
                        {
                            methods.Add(method);
                        }
                    }
                }
            }
            return methods;
        }

        private static bool ReferencesEngine(Assembly assembly, string engineName)
        {
            return !assembly.IsDynamic && assembly.GetReferencedAssemblies().Any(reference => reference.Name == engineName);
        }
    }
}
