/// <summary>
/// Holds the player's current magic, which is Null until g_MagicType is written; GetMagicType
/// returns it unchanged.
/// </summary>
public class PlayerEffectPlay
{
    public enum Magic
    {
        Null = 0,   // 無
        Ice,        // 冰
        Fire,       // 火
        Lightning,  // 雷
    }

    public Magic g_MagicType = Magic.Null;          // 現在魔法類型

    public Magic GetMagicType()
    {
        return g_MagicType;
    }
}
