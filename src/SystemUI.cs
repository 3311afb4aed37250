/// <summary>
/// Holds the system interface's alpha, which is 1 until g_fSystemAlpha is written.
/// </summary>
public class SystemUI
{
    public float g_fSystemAlpha = 1;                // 系統介面透明度

    public float GetSystemAlpha()
    {
        return g_fSystemAlpha;
    }
}
