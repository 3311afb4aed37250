using UnityEngine;

/// <summary>
/// Shows or hides the player's renderers, as when the camera is pressed against her.
/// </summary>
public class DisplayController
{
    private Renderer[] g_Renderers = null;          // 玩家所有的Renderer

    public void Start(Transform Player)
    {
        g_Renderers = Player.GetComponentsInChildren<Renderer>();
    }
    public void SetAllEnable(bool bEnable)
    {
        foreach (Renderer Rend in g_Renderers) Rend.enabled = bEnable;
    }
}
