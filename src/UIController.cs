/// <summary>
/// Holds whether the magic selection menu is open, false until written.
/// </summary>
public class UIController
{
    public bool g_bMagicSelectEnable = false;       // 魔法選單是否開啟

    public bool GetMagicSelectEnable()
    {
        return g_bMagicSelectEnable;
    }
}
