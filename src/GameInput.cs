/*
 * Passes the Mouse X and Mouse Y axes through as horizontal and vertical look input.
 */
using UnityEngine;

public static class GameInput
{
    // 攝影機水平輸入
    public static float GetCameraX()
    {
        return Input.GetAxis("Mouse X");
    }
    // 攝影機鉛直輸入
    public static float GetCameraY()
    {
        return Input.GetAxis("Mouse Y");
    }
}
