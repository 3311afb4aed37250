/// <summary>
/// Game settings. The camera reads them each time it needs them, so a change takes effect at once.
/// </summary>
public static class Config
{
    public static int iSceneDOF = 1;                // 景深(0關)
    public static float fCameraDistance = -2.5f;    // 攝影機與角色的距離
    public static float fCameraMoveLerp = 1f;       // 攝影機跟隨速度倍率
    public static float fGameAttackShake = 1f;      // 攻擊震動倍率

    public static float GetCameraDistance()
    {
        return fCameraDistance;
    }
    public static float GetCameraMoveLerp()
    {
        return fCameraMoveLerp;
    }
    public static float GetGameAttackShake()
    {
        return fGameAttackShake;
    }
}
