// Stand-in for Unity's components and device calls that the scripts use: what a person would see
// or hear is printed as one line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public class AudioSource : Component
    {
        public void Play()
        {
            Console.WriteLine("sound: " + gameObject.name);
        }
    }

    public class Collider2D : Component
    {
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Console.WriteLine("the phone vibrates");
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        internal static void LogError(object message)
        {
            Console.WriteLine("error: " + message);
        }
    }
}
