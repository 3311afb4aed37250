/*
 * Builds the player and camera hierarchies, tags the objects that are looked up by tag, then
 * starts the scene manager and the player. Start must run before any Update. Update fixes the
 * frame time and then drives the player, which moves the camera. The local offsets set here, such
 * as LookHere 0.5 and AimLookHere 0.8 to the side, are the numbers the tests' expected positions
 * rest on.
 */
using UnityEngine;

/// <summary>
/// The engine's part: builds in code the scene that PlayerCamera.Start looks up, starts it as the
/// engine would, and steps frames of 1/60 s.
/// </summary>
public class ExampleScene
{
    /// <summary>
    /// Null until Start, so an Update before Start throws.
    /// </summary>
    public WizardGirlManage g_Player = null;        // 玩家(起點)

    public void Start()
    {
        // Clears the loaded objects so that a tag lookup cannot find the objects of an earlier
        // scene, as happens when each test builds its own.
        GameObject.NewScene();

        // 玩家
        GameObject Player = new GameObject("Player");
        Player.tag = "Player";
        g_Player = Player.AddComponent<WizardGirlManage>();
        Add("Body", Player.transform, new Vector3(0, 1f, 0)).gameObject.AddComponent<MeshRenderer>();
        Transform AimLookHereRot = Add("AimLookHereRotation", Player.transform, new Vector3(0, 1.5f, 0));
        Add("LookHere", Add("LookHereRotation", AimLookHereRot, new Vector3(0, 0, 0)), new Vector3(0.5f, 0, 0));
        Add("AimLookHere", AimLookHereRot, new Vector3(0.8f, 0, 0));
        Add("AimTarget", Player.transform, new Vector3(0, 0, 0));
        Add("FaceCamera", Player.transform, new Vector3(0, 1.5f, 1f));

        // 攝影機
        Transform Pivot = Add("PlayerCamera", null, new Vector3(0, 0, 0));
        Pivot.gameObject.tag = "PlayerCamera";
        Transform Cam = Add("Camera", Pivot, new Vector3(0, 0, 0));
        Cam.gameObject.AddComponent<Camera>();
        Cam.gameObject.AddComponent<PrismEffects>();
        Add("AimMode", Cam, new Vector3(0, 0, -5f));
        Add("LightningMode", Cam, new Vector3(0, 0, -5f));
        // Both materials are assigned here because a renderer's material starts null, and the
        // flash and light colors are read back from them.
        Add("AllFlash", Cam, new Vector3(0, 0, 0.5f)).gameObject.AddComponent<MeshRenderer>().material = new Material();
        Add("ScriptLight", Cam, new Vector3(0, 0, 0.5f)).gameObject.AddComponent<MeshRenderer>().material = new Material();
        Transform MagicArray = Add("MagicArray", Cam, new Vector3(0, 0, 1.5f));
        foreach (string sSprite in new string[] { "IceSprite", "FireSprite", "NullSprite" })
        {
            Add(sSprite, MagicArray, new Vector3(0, 0, 0)).gameObject.AddComponent<SpriteRenderer>();
        }
        Transform AimFrame = Add("AimFrame", Cam, new Vector3(0, 0, 1f));
        Add("L", AimFrame, new Vector3(0, 0, 0)).gameObject.AddComponent<SpriteRenderer>();
        Add("R", AimFrame, new Vector3(0, 0, 0)).gameObject.AddComponent<SpriteRenderer>();

        // 場景管理
        GameObject Manager = new GameObject("SceneManager");
        Manager.tag = "SceneManager";

        // Start runs in the engine's order: the scene manager, then the player.
        Manager.AddComponent<SceneManager>().Start();
        g_Player.Start();
    }

    public void Update()
    {
        Time.deltaTime = 1f / 60f;
        g_Player.Update();
    }

    /// <summary>
    /// Sets the parent before the local position, so pos is measured from the parent; with a null
    /// parent, pos is the world position.
    /// </summary>
    private static Transform Add(string sName, Transform Parent, Vector3 pos)
    {
        Transform Trans = new GameObject(sName).transform;
        Trans.parent = Parent;
        Trans.localPosition = pos;
        return Trans;
    }
}
