// Stand-in for the Unity engine's static helpers (Mathf, Debug, Time, Input, Random): only the members
// the project calls. The host sets Time.deltaTime and the Input axes each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp(t, 0f, 1f);
        }
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }
        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }
        public static float Cos(float f)
        {
            return (float)Math.Cos(f);
        }
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }

    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float deltaTime = 0;      // seconds of the current frame, set by the host
    }

    public static class Input
    {
        private static Dictionary<string, float> g_Axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            float fValue;
            g_Axes.TryGetValue(axisName, out fValue);
            return fValue;
        }
        // Host side: what GetAxis hands out until it is set again.
        public static void SetAxis(string axisName, float value)
        {
            g_Axes[axisName] = value;
        }
    }

    public static class Random
    {
        private static System.Random g_Random = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)g_Random.NextDouble() * (max - min);
        }
    }
}
