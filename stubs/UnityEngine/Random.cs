// Stand-in for the Unity engine (UnityEngine): Random backed by System.Random.
using System;

namespace UnityEngine;

public static class Random
{
    static System.Random s_Rng = new System.Random();

    public static int Range(int minInclusive, int maxExclusive) => minInclusive < maxExclusive ? s_Rng.Next(minInclusive, maxExclusive) : minInclusive;
    public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;
    /// <summary>
    /// NextDouble never returns 1, unlike Unity's value, whose range includes 1.
    /// </summary>
    public static float value => (float)s_Rng.NextDouble();
    public static Quaternion rotation
    {
        get
        {
            double u1 = s_Rng.NextDouble(), u2 = s_Rng.NextDouble() * 2 * Math.PI, u3 = s_Rng.NextDouble() * 2 * Math.PI, a = Math.Sqrt(1 - u1), b = Math.Sqrt(u1);
            return new Quaternion((float)(a * Math.Sin(u2)), (float)(a * Math.Cos(u2)), (float)(b * Math.Sin(u3)), (float)(b * Math.Cos(u3)));
        }
    }
}
