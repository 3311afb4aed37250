/*
 * Pins the camera's behavior by expected numbers: every test gets a fresh instance whose
 * constructor builds a new scene, steps frames through Step, and reads the camera's pose through
 * Yaw and Pitch of its forward vector. Obstacles are sphere colliders made by Sphere. Tests that
 * change static settings put them back in a finally block, because the next test sees the same
 * statics.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds the example scene and steps it as the example does, 1/60 s a frame. The engine's
/// state is static, so every test stands in this one class and they run one after another.
/// </summary>
public class PlayerCameraTests
{
    /// <summary>
    /// A new scene for each instance; its Start clears the objects that earlier tests made.
    /// </summary>
    private ExampleScene g_Scene = new ExampleScene();
    private PlayerCamera g_Camera = null;
    /// <summary>
    /// The child "Camera" under the pivot tagged PlayerCamera, so its localPosition.z is the
    /// camera's distance along the view.
    /// </summary>
    private Transform g_Cam = null;                 // the camera's transform
    private Transform g_Player = null;

    public PlayerCameraTests()
    {
        g_Scene.Start();
        g_Camera = g_Scene.g_Player.GetPlayerCamera();
        g_Cam = g_Camera.GetCameraTrans();
        g_Player = g_Scene.g_Player.transform;
    }

    [Fact]
    public void StartTurnsWithMouseAndSettlesAtConfigDistance()
    {
        // One still frame before turning, then 30 frames at Mouse X 2: the expected yaw of 60
        // means one axis unit turns the view one degree per frame.
        Step(1);
        Step(30, 2f);
        Step(120);
        Assert.Equal(60f, Yaw(g_Cam), 0.01f);
        // After two seconds the camera sits 2.5 behind LookHere along its own forward, which
        // matches Config.fCameraDistance of -2.5.
        Near(LookHere().position - g_Cam.forward * 2.5f, g_Cam.position);
    }

    [Fact]
    public void WallPullsCameraInAndHidesPlayerWhenClose()
    {
        Step(120);
        Renderer Body = g_Player.FindChild("Body").GetComponent<MeshRenderer>();
        // A radius of 0.3 at 1.5 behind LookHere puts the wall's near surface 1.2 back; the camera
        // is expected at -1.05, which is 0.15 short of that surface.
        GameObject Wall = Sphere(LookHere().position + new Vector3(0, 0, -1.5f), 0.3f);
        Step(2);
        Assert.Equal(-1.05f, g_Cam.localPosition.z, 0.01f);
        Assert.True(Body.enabled);

        // Now the surface is only 0.6 back, close enough that the player's renderers are expected
        // to be hidden.
        Wall.transform.position = LookHere().position + new Vector3(0, 0, -0.9f);
        Step(2);
        Assert.False(Body.enabled);
        // The stub's casts skip inactive objects, so the wall is gone; within two frames the body
        // shows again and the distance is back at -2.5.
        Wall.SetActive(false);
        Step(2);
        Assert.True(Body.enabled);
        Assert.Equal(-2.5f, g_Cam.localPosition.z, 0.01f);
    }

    [Fact]
    public void AimTargetFollowsViewRayAndIgnoresPlayer()
    {
        Step(120);
        Transform AimTarget = g_Player.FindChild("AimTarget");
        // With nothing hit, the aim target rests 50 along the view ray.
        Near(g_Cam.position + g_Cam.forward * 50f, AimTarget.position);

        // A sphere of radius 1 centred 10 ahead is hit on its near surface, at 9.
        GameObject Rock = Sphere(g_Cam.position + g_Cam.forward * 10f, 1f);
        Step(1);
        Near(g_Cam.position + g_Cam.forward * 9f, AimTarget.position);
        // With the same geometry but the Player tag, the hit is expected to be passed over and the
        // target returns to 50.
        Rock.tag = "Player";
        Step(1);
        Near(g_Cam.position + g_Cam.forward * 50f, AimTarget.position);
    }

    [Fact]
    public void AimEasesInAndOut()
    {
        Transform AimMode = g_Cam.FindChild("AimMode");
        Transform AimFrame = g_Cam.FindChild("AimFrame");
        Camera CamSet = g_Cam.GetComponent<Camera>();
        Step(60);
        // An aim FOV of 30 replaces the default 60 while aiming.
        g_Camera.SetAimFOV(30f);
        g_Camera.SetAimReady(true);
        Step(1);
        // On the first aimed frame AimMode jumps to 0 and the frame shows at once, but the FOV is
        // expected strictly between 30 and 60, so it eases rather than snaps.
        Assert.Equal(0f, AimMode.localPosition.z);
        Assert.True(AimFrame.gameObject.activeSelf);
        Assert.InRange(CamSet.fieldOfView, 30.01f, 59.99f);
        Step(180);
        Assert.Equal(30f, CamSet.fieldOfView);
        // After three seconds the camera is one unit behind AimLookHere, which sits 0.8 to the
        // side, along its forward.
        Near(g_Player.FindChild("AimLookHereRotation").FindChild("AimLookHere").position - g_Cam.forward, g_Cam.position, 0.02f);

        g_Camera.SetAimReady(false);
        Step(180);
        // Three seconds after release everything is back: AimMode at -5, FOV 60 and distance 2.5.
        Assert.Equal(-5f, AimMode.localPosition.z);
        Assert.Equal(60f, CamSet.fieldOfView);
        Assert.Equal(-2.5f, g_Cam.localPosition.z, 0.01f);
    }

    [Fact]
    public void LightningAimNarrowsViewAndSlowsLook()
    {
        Transform AimMode = g_Cam.FindChild("AimMode");
        Camera CamSet = g_Cam.GetComponent<Camera>();
        g_Scene.g_Player.GetEffect().g_MagicType = PlayerEffectPlay.Magic.Lightning;
        g_Camera.SetLightningMode(true);
        // Lightning mode moves the LightningMode marker to 0 at once but leaves AimMode at -5,
        // both before and after aiming.
        Assert.Equal(0f, g_Cam.FindChild("LightningMode").localPosition.z);
        Assert.Equal(-5f, AimMode.localPosition.z);
        g_Camera.SetLightningAimFOV();
        g_Camera.SetAimReady(true);
        // Breathing is turned off so that sway does not disturb the yaw compared below.
        g_Camera.SetRespiration(false);
        Step(240);
        Assert.Equal(-5f, AimMode.localPosition.z);
        Assert.Equal(8f, CamSet.fieldOfView);

        float fYaw = Yaw(g_Cam);
        // 10 frames at Mouse X 5 would turn 50 degrees unaimed; the expected 20 means lightning
        // aim scales the look by 0.4.
        Step(10, 5f);
        Step(120);
        Assert.Equal(fYaw + 20f, Yaw(g_Cam), 0.01f);
        // Aim is still held here, so the expected 60 means the normal aim FOV set here equals the
        // unaimed view.
        g_Camera.SetNormalAimFOV();
        Step(240);
        Assert.Equal(60f, CamSet.fieldOfView);
    }

    [Fact]
    public void AimFrameTakesMagicLookAndFadesOnRelease()
    {
        Transform AimFrame = g_Cam.FindChild("AimFrame");
        SpriteRenderer Left = AimFrame.FindChild("L").GetComponent<SpriteRenderer>();
        g_Scene.g_Player.GetEffect().g_MagicType = PlayerEffectPlay.Magic.Ice;
        g_Camera.SetAimReady(true);
        Step(180);
        // For Ice the aim frame is expected at scale 0.2 and tinted with red 0.32 and green 0.945.
        Assert.Equal(0.2f, AimFrame.localScale.x, 0.001f);
        Assert.Equal(0.32f, Left.color.r, 0.01f);
        Assert.Equal(0.945f, Left.color.g, 0.01f);

        g_Scene.g_Player.GetEffect().g_MagicType = PlayerEffectPlay.Magic.Lightning;
        Step(120);
        // Switching the magic to Lightning while aiming narrows the frame to 0.04.
        Assert.Equal(0.04f, AimFrame.localScale.x, 0.001f);
        g_Camera.SetAimReady(false);
        Step(30);
        // Half a second after release the frame is still shown and half faded; by 70 frames it is
        // hidden.
        Assert.True(AimFrame.gameObject.activeSelf);
        Assert.InRange(Left.color.a, 0.3f, 0.7f);
        Step(40);
        Assert.False(AimFrame.gameObject.activeSelf);
    }

    [Fact]
    public void MagicCircleShowsCurrentMagicAndHidesAfterRelease()
    {
        Transform MagicArray = g_Cam.FindChild("MagicArray");
        SpriteRenderer Fire = MagicArray.FindChild("FireSprite").GetComponent<SpriteRenderer>();
        SystemUI System = GameObject.FindGameObjectWithTag("SceneManager").GetComponent<SceneManager>().GetSystemUI();
        g_Scene.g_Player.GetEffect().g_MagicType = PlayerEffectPlay.Magic.Fire;
        g_Camera.SetAimMagic(true);
        Step(240);
        Assert.True(MagicArray.gameObject.activeSelf);
        // With Fire held for four seconds, the fire sprite's alpha settles at 0.75.
        Assert.Equal(0.75f, Fire.color.a, 0.01f);
        System.g_fSystemAlpha = 0.5f;
        Step(60);
        // With the system alpha at 0.5, the sprite is expected near 0, not at half of 0.75, within
        // a second.
        Assert.InRange(Fire.color.a, 0f, 0.1f);

        System.g_fSystemAlpha = 1f;
        g_Camera.SetAimMagic(false);
        // 190 frames after release the circle is hidden and every sprite's alpha is exactly 0.
        Step(190);
        Assert.False(MagicArray.gameObject.activeSelf);
        foreach (string sSprite in new string[] { "IceSprite", "FireSprite", "NullSprite" })
        {
            Assert.Equal(0f, MagicArray.FindChild(sSprite).GetComponent<SpriteRenderer>().color.a);
        }
    }

    [Fact]
    public void ScriptModeEasesToTargetAndLerpNormalReturnsFromItsAngle()
    {
        Transform Pivot = g_Cam.parent;
        Transform Target = new GameObject("ScriptTarget").transform;
        // The target is placed 5 along x and z, 2 up, and turned to yaw -90.
        Target.position = new Vector3(5f, 2f, 5f);
        Target.rotation = Quaternion.Euler(0, -90f, 0);
        Step(60);
        g_Camera.SetMode(PlayerCamera.CameraMode.Script, Target);
        Step(600);
        // After ten seconds of Script mode, the pivot is expected to sit on the target and share
        // its yaw.
        Near(Target.position, Pivot.position);
        Assert.Equal(-90f, Yaw(Pivot), 0.1f);

        // LerpNormal is expected to keep the yaw it left Script mode with, settle at a pitch of 20
        // and return to the 2.5 distance.
        g_Camera.SetMode(PlayerCamera.CameraMode.LerpNormal);
        Step(600);
        Assert.Equal(-90f, Yaw(g_Cam), 0.1f);
        Assert.Equal(20f, Pitch(g_Cam), 0.1f);
        Assert.Equal(-2.5f, g_Cam.localPosition.z, 0.01f);
    }

    [Fact]
    public void SnapDeadFaceAndReplyModesPlaceTheCamera()
    {
        Transform Pivot = g_Cam.parent;
        Transform Target = new GameObject("ScriptTarget").transform;
        Target.position = new Vector3(3f, 1f, -2f);
        Target.rotation = Quaternion.Euler(0, 45f, 0);
        Step(60);
        g_Camera.SetMode(PlayerCamera.CameraMode.ScriptNoLerp, Target);
        // ScriptNoLerp places the pivot on the target within one frame, to 1e-4.
        Step(1);
        Near(Target.position, Pivot.position, 0.0001f);
        Assert.Equal(45f, Yaw(Pivot), 0.01f);

        g_Camera.SetMode(PlayerCamera.CameraMode.Dead, Target);
        // In Dead mode the camera is expected to hold 3 units from the target at a pitch of 40.
        Step(600);
        Assert.Equal(3f, Distance(Target.position, g_Cam.position), 0.01f);
        Assert.Equal(40f, Pitch(g_Cam), 0.1f);
        float fYaw = Yaw(g_Cam);
        Step(60);
        // The yaw drops 10 degrees over 60 frames, an orbit of 10 degrees a second.
        Assert.Equal(fYaw - 10f, Yaw(g_Cam), 0.1f);

        // A roll of 30 is set first, so the next check shows that PlayerFace clears the camera's
        // local rotation (w of 1).
        g_Cam.localRotation = Quaternion.Euler(0, 0, 30f);
        g_Camera.SetMode(PlayerCamera.CameraMode.PlayerFace);
        Step(1);
        // PlayerFace puts the pivot on FaceCamera, which is 1.5 up and 1 ahead of the player, with
        // the camera 1.3 back.
        Near(g_Player.FindChild("FaceCamera").position, Pivot.position, 0.0001f);
        Assert.Equal(-1.3f, g_Cam.localPosition.z, 0.0001f);
        Assert.Equal(1f, g_Cam.localRotation.w, 0.0001f);

        g_Camera.SetMode(PlayerCamera.CameraMode.ReplyNormal);
        // ReplyNormal takes effect without any frame being stepped: the mode reads Normal and the
        // distance is 2.5 at once.
        Assert.Equal(PlayerCamera.CameraMode.Normal, g_Camera.g_Mode);
        Assert.Equal(-2.5f, g_Cam.localPosition.z);
    }

    [Fact]
    public void TimeScaleSetsScriptTargetAnimatorSpeed()
    {
        // The first call comes before any script target is set, so the test passes only if that
        // call does not throw.
        g_Camera.SetTimeScale(0.5f);
        GameObject Actor = new GameObject("Actor");
        Animator Anim = Actor.AddComponent<Animator>();
        g_Camera.SetMode(PlayerCamera.CameraMode.Script, Actor.transform);
        g_Camera.SetTimeScale(0.5f);
        // Once the Actor with an Animator is the script target, the time scale is expected to
        // become the animator's speed.
        Assert.Equal(0.5f, Anim.speed);
    }

    [Fact]
    public void ShakeMovesCameraWhileItLasts()
    {
        // Two still seconds let the camera settle, so posRest is its unshaken local place.
        Step(120);
        Vector3 posRest = g_Cam.localPosition;
        g_Camera.SetShake(new Vector3(1f, 1f, 0), 0.3f, 10f, 0.5f);
        Assert.InRange(MaxShake(posRest, 30), 0.05f, 1f);
        // With no fade-in, the fade jumps to 1 and then loses (1/60)/0.5 = 1/30 a frame, reaching
        // 0 after the 30 frames above; the next ten frames must be still.
        Assert.Equal(0f, MaxShake(posRest, 10), 0.0001f);

        // A looping shake holds its fade for the 120 frames below, and fades out only after
        // SetShakeLoopStop; 40 frames covers the 30-frame fade-out.
        g_Camera.SetShake(new Vector3(1f, 1f, 0), 0.3f, 10f, 0.5f, 0, true);
        Step(120);
        Assert.InRange(MaxShake(posRest, 30), 0.05f, 1f);
        g_Camera.SetShakeLoopStop();
        Step(40);
        Assert.Equal(0f, MaxShake(posRest, 10), 0.0001f);

        g_Camera.SetShakeEnable(false);
        Assert.False(g_Camera.GetShakeEnable());
        g_Camera.SetShake(new Vector3(1f, 1f, 0), 0.3f, 10f, 0.5f);
        g_Camera.SetRandomShake(1f, 10f, 0.5f);
        // While shaking is disabled, neither kind of shake moves the camera over 30 frames.
        Assert.Equal(0f, MaxShake(posRest, 30), 0.0001f);
        g_Camera.SetShakeEnable(true);
        g_Camera.SetRandomShake(1f, 10f, 0.5f);
        // A random shake of magnitude 1 with each axis weight in -1..1 is expected to stray
        // between 0.01 and 2.
        Assert.InRange(MaxShake(posRest, 30), 0.01f, 2f);
    }

    [Fact]
    public void FlashFadesTowardBlackAndHides()
    {
        Transform Flash = g_Cam.FindChild("AllFlash");
        Material mFlash = Flash.GetComponent<MeshRenderer>().material;
        g_Camera.SetFlash(new Color(1f, 0, 0, 1f), 5f, 1f);
        Step(1);
        Assert.True(Flash.gameObject.activeSelf);
        Color ColFirst = mFlash.GetColor("_TintColor");
        // After one frame the red tint is already below 1 but above 0.5, and the green stays 0.
        Assert.InRange(ColFirst.r, 0.5f, 0.99f);
        Assert.Equal(0f, ColFirst.g);
        Step(30);
        Assert.InRange(mFlash.GetColor("_TintColor").r, 0f, ColFirst.r - 0.1f);
        Step(35);
        // After 66 frames in all, the flash object is hidden.
        Assert.False(Flash.gameObject.activeSelf);
    }

    [Fact]
    public void ScriptLightRisesThenFadesAndHidesAfterTwiceItsLife()
    {
        Transform Light = g_Cam.FindChild("ScriptLight");
        Material mLight = Light.GetComponent<MeshRenderer>().material;
        g_Camera.SetScriptLight(new Color(0, 1f, 0, 1f), 2f, 1f);
        Step(55);
        // After 55 frames the green tint is near its peak.
        float fPeak = mLight.GetColor("_TintColor").g;
        Assert.InRange(fPeak, 0.5f, 1f);
        Step(60);
        Assert.True(Light.gameObject.activeSelf);
        Assert.InRange(mLight.GetColor("_TintColor").g, 0f, fPeak - 0.3f);
        Step(10);
        // The light is still shown at 115 frames (about 1.92 s) and hidden by 125 (about 2.08 s),
        // so it hides near 2 s.
        Assert.False(Light.gameObject.activeSelf);
    }

    [Fact]
    public void RecoilKicksForHalfASecondAndBreathingSways()
    {
        Step(120);
        g_Camera.SetRecoil();
        Step(10);
        // Ten frames after a recoil the pitch is expected to be kicked between 1 and 20 degrees.
        Assert.InRange(Math.Abs(Pitch(g_Cam)), 1f, 20f);
        Step(170);
        float fPitch = Pitch(g_Cam);
        Step(60);
        // By 180 frames the kick is over: the pitch holds over the next second.
        Assert.Equal(fPitch, Pitch(g_Cam), 0.001f);

        float fYaw = Yaw(g_Cam);
        g_Camera.SetRespiration(true);
        Step(120);
        // Two seconds of breathing sway the yaw by 0.1 to 5 degrees.
        Assert.InRange(Math.Abs(Yaw(g_Cam) - fYaw), 0.1f, 5f);
        g_Camera.SetRespiration(false);
        Step(120);
        fYaw = Yaw(g_Cam);
        Step(120);
        // After breathing is stopped and two seconds pass, the yaw holds still.
        Assert.Equal(fYaw, Yaw(g_Cam), 0.001f);
    }

    [Fact]
    public void ResetAndResurrectionFaceThePlayer()
    {
        Step(60);
        g_Player.rotation = Quaternion.Euler(0, 90f, 0);
        g_Camera.CameraReset();
        Step(120);
        // Reset turns the view to the player's yaw of 90 at a pitch of 10.
        Assert.Equal(90f, Yaw(g_Cam), 0.01f);
        Assert.Equal(10f, Pitch(g_Cam), 0.01f);

        g_Camera.SetResurrection();
        Step(120);
        // Resurrection faces the opposite way, yaw -90, at a pitch of -10 (looking up).
        Assert.Equal(-90f, Yaw(g_Cam), 0.01f);
        Assert.Equal(-10f, Pitch(g_Cam), 0.01f);
    }

    [Fact]
    public void SettingsTakeEffect()
    {
        PrismEffects PE = g_Cam.GetComponent<PrismEffects>();
        // Config is static and shared with the other tests, so its values are restored in finally.
        float fDistance = Config.fCameraDistance;
        try
        {
            Config.iSceneDOF = 0;
            Step(1);
            // The depth-of-field switch follows Config.iSceneDOF within one frame.
            Assert.False(PE.useDof);
            Config.iSceneDOF = 1;
            Step(1);
            Assert.True(PE.useDof);

            Config.fCameraDistance = -4f;
            g_Camera.ResetCameraNormalDistance();
            Step(120);
            Assert.Equal(-4f, g_Cam.localPosition.z, 0.01f);

            g_Camera.SetAimReady(true);
            Config.fCameraDistance = -3f;
            g_Camera.ResetCameraNormalDistance();
            Step(120);
            // While aiming, a normal distance of 3 is expected to give a camera distance of 1.
            Assert.Equal(-1f, g_Cam.localPosition.z, 0.01f);

            g_Camera.SetAimReady(false);
            g_Camera.SetMode(PlayerCamera.CameraMode.Dead, g_Player);
            Config.fCameraDistance = -5f;
            g_Camera.ResetCameraNormalDistance();
            Step(120);
            // In Dead mode the distance stays 3, whatever the normal distance is.
            Assert.Equal(-3f, g_Cam.localPosition.z, 0.01f);
        }
        finally
        {
            Config.iSceneDOF = 1;
            Config.fCameraDistance = fDistance;
        }
    }

    [Fact]
    public void PitchIsClampedAndMenusStopTheLook()
    {
        Step(60, 0, -100f);
        // Mouse Y of -100 drives the view down, and it stops at a pitch of 60.
        Assert.Equal(60f, Pitch(g_Cam), 0.01f);
        Step(60, 0, 100f);
        // Looking up stops at a pitch of -50.
        Assert.Equal(-50f, Pitch(g_Cam), 0.01f);

        SceneManager SM = GameObject.FindGameObjectWithTag("SceneManager").GetComponent<SceneManager>();
        float fYaw = Yaw(g_Cam);
        SM.GetUIController().g_bMagicSelectEnable = true;
        Step(30, 5f);
        // With the magic select menu open, Mouse X 5 for 30 frames must leave the yaw unchanged.
        Assert.Equal(fYaw, Yaw(g_Cam), 0.001f);
        SM.GetUIController().g_bMagicSelectEnable = false;
        SM.g_bIsOpenSystemOption = true;
        Step(30, 5f);
        // The system option flag alone also stops the look.
        Assert.Equal(fYaw, Yaw(g_Cam), 0.001f);
    }

    [Fact]
    public void LookHereIsPulledInByWallsAndNeverPushedOut()
    {
        Transform LookHereRot = LookHere().parent;
        // Offsets 0.5 and 0.8: a surface 1.0 out is hit at 0.9, beyond LookHere's cast of 0.7.
        GameObject Wall = Sphere(LookHereRot.position + new Vector3(1.5f, 0, 0), 0.5f);
        Step(1);
        // The cast keeps LookHere at its rest offset of 0.5; it is never pushed outward.
        Assert.Equal(0.5f, LookHere().localPosition.x, 0.001f);
        // A surface 0.4 out is hit at 0.3 and pulls LookHere in to 0.1.
        Wall.transform.position = LookHereRot.position + new Vector3(0.9f, 0, 0);
        Step(1);
        Assert.Equal(0.1f, LookHere().localPosition.x, 0.001f);
    }

    private void Step(int iFrames, float fMouseX = 0, float fMouseY = 0)
    {
        // The axes are set on every call, so a call without mouse values clears the input left by
        // an earlier one.
        Input.SetAxis("Mouse X", fMouseX);
        Input.SetAxis("Mouse Y", fMouseY);
        for (int i = 0; i < iFrames; i++) g_Scene.Update();
    }
    // The farthest the camera strays from its unshaken place over these frames.
    private float MaxShake(Vector3 posRest, int iFrames)
    {
        // Each frame compares the camera's local position with posRest, which relies on the camera
        // rewriting that position before adding the shake.
        float fMax = 0;
        for (int i = 0; i < iFrames; i++)
        {
            Step(1);
            fMax = Math.Max(fMax, Distance(posRest, g_Cam.localPosition));
        }
        return fMax;
    }
    private Transform LookHere()
    {
        return g_Player.FindChild("AimLookHereRotation").FindChild("LookHereRotation").FindChild("LookHere");
    }
    private static GameObject Sphere(Vector3 pos, float fRadius)
    {
        // Made on layer 0, the stub's Default layer, with the sphere centred on the object.
        GameObject Obj = new GameObject("Wall");
        Obj.AddComponent<SphereCollider>().radius = fRadius;
        Obj.transform.position = pos;
        return Obj;
    }
    private static float Yaw(Transform Trans)
    {
        // Degrees about the vertical: a forward of (0, 0, 1) gives 0, and (1, 0, 0) gives 90.
        return (float)(Math.Atan2(Trans.forward.x, Trans.forward.z) * 180 / Math.PI);
    }
    private static float Pitch(Transform Trans)
    {
        // Positive when looking down: a forward y of -0.5 gives 30.
        return (float)(Math.Asin(-Trans.forward.y) * 180 / Math.PI);
    }
    private static float Distance(Vector3 a, Vector3 b)
    {
        Vector3 d = a - b;
        return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }
    /// <summary>
    /// Checks each axis on its own against the tolerance, not the distance.
    /// </summary>
    private static void Near(Vector3 expected, Vector3 actual, float fTolerance = 0.01f)
    {
        Assert.Equal(expected.x, actual.x, fTolerance);
        Assert.Equal(expected.y, actual.y, fTolerance);
        Assert.Equal(expected.z, actual.z, fTolerance);
    }
}
