/*
 * Holds the scene's time scales, option flag, system UI and UI controller, all read on demand, and
 * scales the frame time: at 1/60 s and a player scale of 0.5, GetPlayerDeltaTime gives 1/120 s.
 */
using UnityEngine;

/// <summary>
/// On the object tagged "SceneManager": the scene's time scales, its UI and the player's owner.
/// </summary>
public class SceneManager : MonoBehaviour
{
    public float g_fWorldTimeScale = 1;             // 世界時間倍率
    public float g_fPlayerTimeScale = 1;            // 玩家時間倍率
    public bool g_bIsOpenSystemOption = false;      // 系統選單是否開啟
    /// <summary>
    /// These are made along with the manager, so both getters return them even before Start.
    /// </summary>
    private SystemUI g_SystemUI = new SystemUI();
    private UIController g_UIController = new UIController();
    private WizardGirlManage g_PlayerManage = null;

    public void Start()
    {
        // Needs an active object tagged Player to exist already; with none, the lookup gives null
        // and GetComponent throws.
        g_PlayerManage = GameObject.FindGameObjectWithTag("Player").GetComponent<WizardGirlManage>();
    }

    public float GetDeltaTime()
    {
        return Time.deltaTime;
    }
    public float GetWorldDeltaTime()
    {
        return Time.deltaTime * g_fWorldTimeScale;
    }
    public float GetPlayerDeltaTime()
    {
        return Time.deltaTime * g_fPlayerTimeScale;
    }
    public float GetPlayerTimeScale()
    {
        return g_fPlayerTimeScale;
    }
    public bool GetIsOpenSystemOption()
    {
        return g_bIsOpenSystemOption;
    }
    public SystemUI GetSystemUI()
    {
        return g_SystemUI;
    }
    public UIController GetUIController()
    {
        return g_UIController;
    }
    public WizardGirlManage GetPlayerManage()
    {
        return g_PlayerManage;
    }
}
