/*
 * Unsigned difference of two floats: Gap(2, 5) and Gap(5, 2) both give 3.
 */
using UnityEngine;

public static class Common
{
    // 兩值的差距(絕對值)
    public static float Gap(float a, float b)
    {
        return Mathf.Abs(a - b);
    }
}
