// Stand-in for the Unity engine's player loop, which isn't rebuilt here: lifecycle messages,
// frames, fixed steps with the physics step, coroutines and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each frame lasts exactly this long in game time here, whereas Unity measures frame time
        /// with the real clock.
        /// </summary>
        internal const float FrameTime = 1f / 60f;

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        private static readonly List<Coroutine> _routines = new List<Coroutine>();
        private static readonly Dictionary<string, MethodInfo> _messages = new Dictionary<string, MethodInfo>();
        private static bool _building;
        private static bool _inFrame;
        private static bool _loadPending;
        private static float _fixedTimeOwed;

        #region Frames

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++)
                RunFrame();
        }

        private static void RunFrame()
        {
            _inFrame = true;
            Time.frameCount++;

            foreach (var behaviour in Behaviours())
            {
                if (behaviour.IsOn && !behaviour.Started)
                {
                    behaviour.Started = true;
                    Call(behaviour, "Start");
                }
            }

            // Fixed steps follow scaled time, so none runs while the game is frozen.
            _fixedTimeOwed += FrameTime * Time.timeScale;
            while (_fixedTimeOwed >= Time.fixedDeltaTime)
            {
                _fixedTimeOwed -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                // Moving each Rigidbody by its velocity is the whole physics step here; unlike
                // Unity, there is no gravity, drag or collision.
                foreach (var body in Object.FindObjectsOfType<Rigidbody>())
                    body.transform.position += body.velocity * Time.fixedDeltaTime;
                Resume(c => c.Wait is WaitForFixedUpdate);
            }

            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Broadcast("Update");
            Resume(c => (c.Wait == null && c.Frame < Time.frameCount)
                || (c.Wait is WaitForSeconds && Time.time >= c.WakeTime));
            Broadcast("LateUpdate");
            Resume(c => c.Wait is WaitForEndOfFrame);
            _inFrame = false;

            if (_loadPending)
            {
                _loadPending = false;
                LoadScene();
            }
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return Objects.SelectMany(g => g.Components.OfType<MonoBehaviour>()).ToList();
        }

        private static void Broadcast(string message)
        {
            foreach (var behaviour in Behaviours())
            {
                if (behaviour.IsOn && behaviour.Started)
                    Call(behaviour, message);
            }
        }

        #endregion

        #region Messages

        /// <summary>
        /// Calls the message on the most derived type that declares it, whatever its access.
        /// </summary>
        internal static void Call(MonoBehaviour behaviour, string message)
        {
            var type = behaviour.GetType();
            var key = type.FullName + "." + message;
            MethodInfo method;
            if (!_messages.TryGetValue(key, out method))
            {
                for (var t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                }
                _messages[key] = method;
            }

            if (method == null)
                return;

            try
            {
                // The return value is dropped, so a message written as an IEnumerator, such as a
                // coroutine Start, never runs its body here, whereas Unity starts it as a
                // coroutine.
                method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                // The script's own exception is rethrown and ends the whole frame here, whereas
                // Unity logs it and goes on with the other scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>
        /// Brings every script in line with its object's activeInHierarchy, object by object in
        /// creation order: Awake once, then OnEnable; OnDisable when it goes inactive, which stops
        /// its coroutines.
        /// </summary>
        internal static void Sync()
        {
            if (_building)
                return;

            for (int i = 0; i < Objects.Count; i++)
            {
                var gameObject = Objects[i];
                foreach (var behaviour in gameObject.Components.OfType<MonoBehaviour>().ToList())
                {
                    bool active = gameObject.activeInHierarchy;
                    if (active && !behaviour.IsOn)
                    {
                        if (!behaviour.Awoken)
                        {
                            behaviour.Awoken = true;
                            Call(behaviour, "Awake");
                            if (behaviour.IsOn || !gameObject.activeInHierarchy)
                                continue;
                        }
                        behaviour.IsOn = true;
                        Call(behaviour, "OnEnable");
                    }
                    else if (!active && behaviour.IsOn)
                    {
                        behaviour.IsOn = false;
                        StopCoroutines(c => c.Owner == behaviour);
                        Call(behaviour, "OnDisable");
                    }
                }
            }
        }

        #endregion

        #region Coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }

            var coroutine = new Coroutine(owner, routine);
            _routines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(Predicate<Coroutine> match)
        {
            foreach (var coroutine in _routines.Where(c => match(c)))
                coroutine.Done = true;
        }

        private static void Resume(Predicate<Coroutine> isDue)
        {
            foreach (var coroutine in _routines.Where(c => !c.Done && isDue(c)).ToList())
            {
                if (!coroutine.Done)
                    Advance(coroutine);
            }
            _routines.RemoveAll(c => c.Done);
        }

        /// <summary>
        /// Runs the routine to its next yield; a yielded IEnumerator runs nested to its end first.
        /// </summary>
        private static void Advance(Coroutine coroutine)
        {
            while (!coroutine.Done)
            {
                var top = coroutine.Stack.Peek();
                if (!top.MoveNext())
                {
                    coroutine.Stack.Pop();
                    coroutine.Done = coroutine.Stack.Count == 0;
                    continue;
                }

                var yielded = top.Current;
                if (yielded is IEnumerator)
                {
                    coroutine.Stack.Push((IEnumerator)yielded);
                    continue;
                }

                coroutine.Wait = yielded;
                coroutine.Frame = Time.frameCount;
                if (yielded is WaitForSeconds)
                    coroutine.WakeTime = Time.time + ((WaitForSeconds)yielded).Seconds;
                return;
            }
        }

        #endregion

        #region Scenes

        /// <summary>
        /// Loads at once between frames, and at the end of the current frame within one.
        /// </summary>
        internal static void LoadScene()
        {
            if (_inFrame)
            {
                _loadPending = true;
                return;
            }

            UnloadScene();
            _building = true;
            try
            {
                SceneManagement.SceneManager.Builder();
            }
            finally
            {
                _building = false;
            }
            Sync();
        }

        /// <summary>
        /// Destroys every object of the scene: OnDisable, then OnDestroy.
        /// </summary>
        public static void UnloadScene()
        {
            var behaviours = Behaviours();
            _building = true;
            try
            {
                _routines.Clear();
                foreach (var behaviour in behaviours.Where(b => b.IsOn))
                {
                    behaviour.IsOn = false;
                    Call(behaviour, "OnDisable");
                }
                foreach (var behaviour in behaviours.Where(b => b.Awoken))
                    Call(behaviour, "OnDestroy");
            }
            finally
            {
                _building = false;
                Objects.ForEach(g => g.Destroyed = true);
                Objects.Clear();
            }
        }

        #endregion
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour Owner;
        internal readonly IEnumerator Root;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal object Wait;
        internal int Frame;
        internal float WakeTime;
        internal bool Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            Root = routine;
            Stack.Push(routine);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
