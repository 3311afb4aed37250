using UnityEngine;

/// <summary>
/// On the player object (tag "Player"): the owner that starts the player's parts and the camera, and
/// drives the camera every frame.
/// </summary>
public class WizardGirlManage : MonoBehaviour
{
    private PlayerEffectPlay g_Effect = null;       // 魔法效果
    private DisplayController g_Display = null;     // 玩家顯示
    private PlayerCamera g_PlayerCamera = null;     // 玩家攝影機

    public void Start()
    {
        g_Effect = new PlayerEffectPlay();
        g_Display = new DisplayController();
        g_Display.Start(transform);
        g_PlayerCamera = new PlayerCamera();
        g_PlayerCamera.Start(transform);
    }
    public void Update()
    {
        g_PlayerCamera.Update();
    }

    public DisplayController GetDisplayController()
    {
        return g_Display;
    }
    public PlayerEffectPlay GetEffect()
    {
        return g_Effect;
    }
    public PlayerEffectPlay.Magic GetMagicType()
    {
        return g_Effect.GetMagicType();
    }
    public PlayerCamera GetPlayerCamera()
    {
        return g_PlayerCamera;
    }
}
