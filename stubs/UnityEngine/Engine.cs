// Stand-in for the Unity player's loop: the loaded scene, frames of 1/60 s with Start, FixedUpdate,
// Update, coroutines and InvokeRepeating on scaled time, and the messages sent by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// The root objects of the loaded scene.
        /// </summary>
        public static readonly List<GameObject> Scene = new List<GameObject>();

        internal static readonly List<Routine> routines = new List<Routine>();
        static float fixedTime;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string method;
            public float due;
            public float rate;
        }

        /// <summary>
        /// A new run: empty scene, time at 0, nothing saved in PlayerPrefs, no Social platform active.
        /// </summary>
        public static void Reset()
        {
            Clear();
            PlayerPrefs.DeleteAll();
            Time.time = fixedTime = 0;
            Time.timeScale = 1;
            Social.Active = null;
        }

        internal static void Clear()
        {
            Scene.Clear();
            routines.Clear();
        }

        /// <summary>
        /// The active objects of the scene, each parent before its children.
        /// </summary>
        public static IEnumerable<GameObject> Objects()
        {
            return Scene.ToArray().SelectMany(Active);
        }

        static IEnumerable<GameObject> Active(GameObject gameObject)
        {
            return gameObject.activeSelf ? gameObject.transform.children.ToArray().SelectMany(child => Active(child.gameObject)).Prepend(gameObject) : Enumerable.Empty<GameObject>();
        }

        public static void Frame()
        {
            StartAll();
            Time.deltaTime = Time.timeScale / 60;
            float end = Time.time + Time.deltaTime;
            while (fixedTime + 0.02f <= end)
            {
                fixedTime += 0.02f;
                Time.time = fixedTime;
                Send("FixedUpdate");
            }
            Time.time = end;
            Send("Update");
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.due <= Time.time && routine.owner.gameObject.activeInHierarchy)
                {
                    Resume(routine);
                }
            }
            StartAll();
        }

        /// <summary>
        /// Runs a coroutine to its next yield, or an invoke as often as it has fallen due.
        /// </summary>
        internal static void Resume(Routine routine)
        {
            routines.Remove(routine);
            if (routine.body == null)
            {
                for (; routine.due <= Time.time; routine.due += routine.rate)
                {
                    Call(routine.owner, routine.method);
                }
                routines.Add(routine);
            }
            else if (Guard(routine.body.MoveNext))
            {
                routine.due = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
                routines.Add(routine);
            }
        }

        static void StartAll()
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, message);
                }
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Objects().SelectMany(gameObject => gameObject.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>
        /// Calls the method of that name, if the target has one, with value where it takes one.
        /// </summary>
        internal static bool Call(object target, string name, object value = null)
        {
            MethodInfo method = target.GetType().GetMethod(name, Methods);
            if (method == null)
            {
                return false;
            }
            Guard(() => method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value }));
            return true;
        }

        /// <summary>
        /// As in Unity, a script's exception is logged and the frame goes on.
        /// </summary>
        static bool Guard(Func<bool> action)
        {
            try
            {
                return action();
            }
            catch (Exception e)
            {
                Exception cause = e is TargetInvocationException ? e.InnerException : e;
                Debug.LogError(cause.GetType().Name + ": " + cause.Message);
                return false;
            }
        }

        static void Guard(Action action)
        {
            Guard(() => { action(); return true; });
        }
    }
}
