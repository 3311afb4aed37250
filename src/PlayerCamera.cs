/*
 * Drives a third-person camera rig that an owner must tick by hand. Start finds the player's
 * look-point children, the tagged camera pivot and the effect children under the camera, and must
 * run first because every Transform field starts null. Each Update reads the player delta time,
 * lets the method for g_Mode place and rotate the pivot g_CameraLookAt, and slides the child
 * g_Camera along its local z axis. It then resolves wall hits, eases the field of view and
 * advances the flash, script-light, magic-array and aim-frame effects. SetMode switches modes and
 * SetAimReady swaps the look point, distance and follow speed, while the yaw g_fX and pitch g_fY
 * carry over between modes.
 */
using UnityEngine;

/// <summary>
/// Plain class with no Unity base type, so Unity never calls Start and Update itself; the owning
/// component has to call them, Start once and Update every frame.
/// </summary>
public class PlayerCamera
{
    // -------------------玩家攝影機類別---------------------
    public enum CameraMode
    {
        Normal = 0, // 一般狀態
        Script,     // 劇情使用(Lerp)
        Dead,       // 死亡時使用(Lerp)
        PlayerFace, // 玩家特殊攝影機
        ScriptNoLerp,// 劇情使用(Robot)
        LerpNormal,// Lerp回Normal模式
        /// <summary>
        /// SetMode never stores ReplyNormal: it resets the distance and then saves the mode as
        /// Normal, which is why Update's switch has no case for it.
        /// </summary>
        ReplyNormal,// 回Normal模式
    }
    
    // 其他設定
    private SceneManager g_SM = null;
    private Transform g_Player = null;                  // 玩家本體
    // 攝影機覺得要看的地方和旋轉
    private Transform g_PlayerLookHereRot = null;          // 玩家看的地方的旋轉點
    private Transform g_PlayerLookHere = null;        // 攝影機覺的玩家正在看的方向
    private Transform g_AimLookHere = null;           // 攝影機覺的瞄準時正在看的方向
    /// <summary>
    /// Pivot of the rig: its position follows a look point and its rotation holds Euler(g_fY, g_fX,
    /// 0); the camera hangs off it along local z.
    /// </summary>
    private Transform g_CameraLookAt = null;            // 重要，攝影機本體的位置和角度
    private Transform g_Camera = null;                  // 攝影機本體位置
    private Transform g_AimTarget = null;               // 瞄準目標的位置
    
    // 註準框和暫時看的方向變更
    private Transform g_AimLookHereRot = null;          // 瞬瞄準看的地方的旋轉點
    /// <summary>
    /// Reference to either g_PlayerLookHere or g_AimLookHere; SetAimReady swaps it, and Normal and
    /// LerpNormal follow whichever it holds.
    /// </summary>
    private Transform g_LookHere = null;               // 現在要看的方向，有可能是PlayerLookHere和AimLookHere
    private Transform g_AimFrame = null;                // 瞬瞄準框
    private Transform g_AimFrameL = null;               // 瞬瞄準框(左)
    private Transform g_AimFrameR = null;               // 瞬瞄準框(右)
    private SpriteRenderer g_AimFrameSpriteL = null;    // 瞬瞄準框貼圖(左)
    private SpriteRenderer g_AimFrameSpriteR = null;    // 瞬瞄準框貼圖(右)
    private float g_fAimFrameSize = 0.3f;               // 瞬瞄準框大小
    private Color g_CAimFrameColor = Color.white;       // 瞬瞄準框顏色
    private float g_fAimFrameAlpha = 0;                 // 瞬瞄準框透明度
    /// <summary>
    /// Half-spread of the aim frame: the L half sits at -x and the R half at +x, easing out to 3.5
    /// while aiming.
    /// </summary>
    private float g_fAimFrameX = 0;                     // 瞬瞄準框位置
    
    // 玩家特殊攝影機
    private Transform g_FaceCamera = null;              // 玩家特殊攝影機
    /// <summary>
    /// Phase in radians of the PlayerFace yaw sway, reset to 0 each time SetMode enters that mode.
    /// </summary>
    private float g_fXSin = 0;                          // 特殊攝影機正弦用

    // PlayerLookHere和AimLookHere的X方向
    private float g_fPlayerLookHereDisX = 0;            // 玩家看的地方的正x坐標
    private float g_fAimLookHereDisX = 0;
    
    // 攝影機切換物件
    private Transform g_AimMode = null;                 // 註準攝影機模式轉移點
    private Transform g_LightningMode = null;           // 雷電註準攝影機模式轉移點
    /// <summary>
    /// Also used as the aim ray's fallback length: with no usable hit, the aim target sits 50 units
    /// ahead of the camera.
    /// </summary>
    private const float g_fAimMoveLeap = 50f;           // 攝像機偏移量設定
    private const float g_fNormalMoveLeap = 12f;        // 攝像機偏移量設定
    /// <summary>
    /// Scales the follow lerp in Normal and Dead modes; SetAimReady sets it to 50 when aiming and
    /// 12 otherwise, and it holds 10 until the first such call.
    /// </summary>
    private float g_fMoveLeap = 10f;                    // 移動所需的影格數
    private const float g_fRotationLeap = 12f;          //攝影機旋轉量修正
    private bool g_bLightningMode = false;              // 雷電模式
    
    // 攝影機基本設定
    private Camera g_CameraSet = null;                  // 攝影機設定值
    /// <summary>
    /// Yaw in degrees, never wrapped, driven by mouse input, breathing and the mode setters.
    /// </summary>
    private float g_fX = 0;                             // 現在攝影機視角的X方向
    /// <summary>
    /// Pitch in degrees, kept within g_fYMinLimit..g_fYMaxLimit by ClampAngle in the modes that
    /// clamp it.
    /// </summary>
    private float g_fY = 0;                             // 現在攝影機視角的Y方向
    private bool g_bShakeEnable = true;                 // 是否打開搖晃
    // 瞄準時
    private float g_fFOV = 60;                          // 攝影機FOV(角度)
    private float g_fFOVNormal = 60;                    // 正常攝影機FOV(角度)
    /// <summary>
    /// Target FOV while aiming; SetAimFOV, SetNormalAimFOV and SetLightningAimFOV write it and
    /// Update eases g_fFOV toward it.
    /// </summary>
    private float g_fFOVAim = 60;                       // 瞄準時攝影機FOV(角度)
    
    // 呼吸
    private bool g_bRespiration = false;                // 呼吸是否開啟
    private bool g_bRespiratoryX = true;                // 水平是否是正方向
    private bool g_bRespiratoryY = true;                // 鉛直是否是正方向
    private float g_fRespiratoryRateX = 0.02f;          // 水平Max值
    private float g_fRespiratoryRateY = 0.02f;          // 鉛直Max值
    private float g_fRespiratoryStrengthX = 0.005f;     // 水平值改變强度
    private float g_fRespiratoryStrengthY = 0.01f;      // 鉛直值改變强度
    private float g_fRespiratoryX = 0;                   // 水平呼吸值
    /// <summary>
    /// Breathing offsets swing as triangle waves between ±rate and are added to yaw and pitch every
    /// frame while g_bRespiration is on.
    /// </summary>
    private float g_fRespiratoryY = 0;                   // 鉛直呼吸值

    // 後座力
    private float g_fShakeCos = 0;                      // 後座力震動餘弦用
    /// <summary>
    /// Negative values run the recoil in NormalMode; it climbs back toward 0 and the effect stops
    /// once it is no longer negative.
    /// </summary>
    private float g_fRecoil = 0;                        // 後座力值
    
    // 角度CLAMP值
    private const float g_fYMaxLimit = 60f;             // 鉛直看的最高角度
    private const float g_fYMinLimit = -50f;             // 鉛直看的最低角度
    
    // 攝影機遠近
    private const float g_fAimDistance = -1f;           // 註準時攝影機與玩家的距離
    private const float g_fDeadDistance = -3f;          // 死亡攝影機與玩家的距離
    private const float g_fFaceDistance = -1.3f;        // 玩家特殊攝影機與玩家的距離
    private const float g_fScriptDistance = 0f;         // 劇情攝影機與玩家的距離
    /// <summary>
    /// Target z offset of the camera under the pivot; the collision casts use -g_fDistance as their
    /// length, so it is zero or negative like the distance constants.
    /// </summary>
    private float g_fDistance = 0;                      // 攝影機與角色的距離
    /// <summary>
    /// Smoothed z offset that eases toward g_fDistance at g_fDistanceLeap per second of
    /// Time.deltaTime.
    /// </summary>
    private float g_fDistanceVal = 0;                   // 攝影機與角色的距離變化值
    private float g_fDistanceLeap = 10;                 // 攝影機與角色的距離進位值
    
    // 攝影機震動、閃光等效果
    private Shake g_Shake = null;                       // 攝影機震動
    private GameObject g_FlashObj = null;               // 攝影機閃光物件
    private Material g_mFlash = null;                   // 閃光貼圖
    private Color g_FlashColor = new Color(0,0,0,0);    // 閃光顏色
    /// <summary>
    /// Seconds left before the flash object is deactivated.
    /// </summary>
    private float g_fFlashLife = 0;
    private float g_fFlashSpeed = 1f;  // 閃光速度
    private GameObject g_ScriptLight = null;            // 攝影機暗光物件
    private Material g_mScriptLight = null;             // 暗光貼圖
    private Color g_ScriptLightColorSet = Color.black;  // 暗光設定顏色
    private Color g_ScriptLightColorVal = Color.black;  // 暗光顏色
    private float g_fScriptLightLifeSet = 0;            // 暗光持續設定
    /// <summary>
    /// Counts down from g_fScriptLightLifeSet and keeps going below zero; Update deactivates the
    /// light once it passes -g_fScriptLightLifeSet.
    /// </summary>
    private float g_fScriptLightLifeVal = 0;            // 暗光持續時間
    private float g_fScriptLightSpeed = 1f;  // 暗光速度
    
    // 鏡頭遠近等
    private float g_fMouseX = 0;                                // 攝影機水平方向的滑鼠輸入值
    /// <summary>
    /// Cleared at the top of each Update and filled only by NormalMode, so in every other mode they
    /// stay 0 and the magic array drifts back to centre.
    /// </summary>
    private float g_fMouseY = 0;                                // 攝影機鉛直方向的滑鼠輸入值
    
    // 魔法陣
    private Transform g_MagicArrayObj = null;           // 魔法陣貼圖物件
    private SpriteRenderer g_SpriteIceArray = null;     // 魔法陣貼圖(冰)
    private SpriteRenderer g_SpriteFireArray = null;    // 魔法陣貼圖(火)
    private SpriteRenderer g_SpriteNullArray = null;    // 魔法陣貼圖(無)
    private float g_fArrayAlpha = 0;                    // 魔法陣透明度
    private bool g_bAimMagicEnable = false;             // 魔法陣顯示
    /// <summary>
    /// Seconds left for the magic array; SetAimMagic(true) sets it to 3, and it only drains while
    /// the array is disabled.
    /// </summary>
    private float g_fAimMagicLife = 0;                  // 魔法陣顯示時間

    // 瞄準
    private bool g_bIsAimReady = false;         // 是否是瞄準模式
    
    // 攝影機目標和模式
    public CameraMode g_Mode = CameraMode.Normal;          // 現在攝影機模式
    private Transform g_ScriptTarget = null;     // 運鏡目標位置(劇情動畫等)
    
    private DisplayController g_Display = null;
    private PrismEffects g_PE = null; 
    /// <summary>
    /// Player delta time, refreshed first in every Update; most eases use it, while some use the
    /// scene manager's other delta times or Time.deltaTime.
    /// </summary>
    private float g_fDeltaTime = 0;
    /// <summary>
    /// True until the first NormalMode frame, which snaps the pivot to the look point and rotation
    /// instead of easing from the scene origin.
    /// </summary>
    private bool g_bFirstFree = true;

    /***************
    *   初始化循環  *
    ***************/
    // 遊戲開始初始化
    public void Start(Transform Player)
    {
        #region 搜索與初始值設定
        // 初始設定
        if ((g_Player = Player) == null) Debug.LogError("錯誤");
        // The scene needs an object tagged SceneManager; every delta time, the UI state and the
        // player's magic type are read through it.
        g_SM = GameObject.FindGameObjectWithTag("SceneManager").GetComponent<SceneManager>();
        if (g_SM == null) Debug.LogError("場景管理錯誤");
        
        // 攝影機看的角度(使用Y軸為水平旋轉)
        // AimLookHereRotation
        if ((g_AimLookHereRot = g_Player.FindChild("AimLookHereRotation")) == null) Debug.LogError("錯誤");
        // LookHereRotation
        if ((g_PlayerLookHereRot = g_AimLookHereRot.FindChild("LookHereRotation")) == null) Debug.LogError("錯誤");
        // LookHere
        if ((g_PlayerLookHere = g_PlayerLookHereRot.FindChild("LookHere")) == null) Debug.LogError("錯誤");
        // AimLookHere
        if ((g_AimLookHere = g_AimLookHereRot.FindChild("AimLookHere")) == null) Debug.LogError("錯誤");
        // The camera starts by following the non-aim look point until SetAimReady says otherwise.
        g_LookHere = g_PlayerLookHere;

        // 瞄準目標
        if ((g_AimTarget = g_Player.FindChild("AimTarget")) == null) Debug.LogError("錯誤");
        
        // 攝影機看的角度(使用X軸為垂直旋轉)
        if ((g_CameraLookAt = GameObject.FindGameObjectWithTag("PlayerCamera").transform) == null) Debug.LogError("錯誤");
        // 攝影機本體
        if ((g_Camera = g_CameraLookAt.FindChild("Camera")) == null) Debug.LogError("錯誤");

        // Used directly as a local z position in SetMode, so the config value is the signed offset
        // behind the pivot.
        g_fDistance = Config.GetCameraDistance();      // 攝影機與角色的距離預設值

        // 玩家特殊攝影機
        g_FaceCamera = g_Player.FindChild("FaceCamera");
        
        // 瞄準模式用
        if ((g_AimMode = g_Camera.FindChild("AimMode")) == null) Debug.LogError("Error");
        // 攝影機模式用
        if ((g_LightningMode = g_Camera.FindChild("LightningMode")) == null) Debug.LogError("Error");
        // 攝影機設定值
        if ((g_CameraSet = g_Camera.GetComponent<Camera>()) == null) Debug.LogError("Error");

        // 外部介面
        g_Display = g_Player.GetComponent<WizardGirlManage>().GetDisplayController();
        if(g_Display == null)   Debug.LogError("錯誤");

        // 看的方向
        g_fPlayerLookHereDisX = g_PlayerLookHere.localPosition.x;
        g_fAimLookHereDisX = g_AimLookHere.localPosition.x;
        #endregion

        #region 攝影機特效
        // 攝影機震動
        g_Shake = new Shake();
        // The shake helper is given g_Camera, so shakes move the camera child while the pivot
        // keeps tracking.
        g_Shake.Start(g_Camera, false);

        // 閃光
        g_FlashObj = g_Camera.FindChild("AllFlash").gameObject;
        g_mFlash = g_FlashObj.GetComponent<MeshRenderer>().material;
        // The flash starts as transparent black; SetFlash later sets its colour and Update fades
        // it.
        if (g_mFlash != null) g_mFlash.SetColor("_TintColor", g_FlashColor = new Color(0, 0, 0, 0));
        g_FlashObj.SetActive(false);

        // 暗光
        g_ScriptLight = g_Camera.FindChild("ScriptLight").gameObject;
        g_mScriptLight = g_ScriptLight.GetComponent<MeshRenderer>().material;
        // The chained assignment sets both the target and current script-light colours to black
        // before hiding the object.
        g_mScriptLight.SetColor("_TintColor", g_ScriptLightColorVal = g_ScriptLightColorSet = Color.black);
        g_ScriptLight.SetActive(false);

        // 魔法陣
        g_MagicArrayObj = g_Camera.FindChild("MagicArray");
        g_SpriteIceArray = g_MagicArrayObj.FindChild("IceSprite").GetComponent<SpriteRenderer>();
        g_SpriteFireArray = g_MagicArrayObj.FindChild("FireSprite").GetComponent<SpriteRenderer>();
        g_SpriteNullArray = g_MagicArrayObj.FindChild("NullSprite").GetComponent<SpriteRenderer>();
        // All three magic sprites start fully transparent and hidden; SetAimMagic reveals the
        // array and Update fades it in.
        Color CArrayHidden = new Color(1f, 1f, 1f, g_fArrayAlpha = 0);
        g_SpriteNullArray.color = g_SpriteFireArray.color = g_SpriteIceArray.color = CArrayHidden;
        g_MagicArrayObj.gameObject.SetActive(false);

        // 準心
        g_AimFrame = g_Camera.FindChild("AimFrame");
        g_AimFrameL = g_AimFrame.FindChild("L");
        g_AimFrameR = g_AimFrame.FindChild("R");
        g_AimFrameSpriteL = g_AimFrameL.GetComponent<SpriteRenderer>();
        g_AimFrameSpriteR = g_AimFrameR.GetComponent<SpriteRenderer>();
        // The aim frame starts at zero alpha and zero spread; SetAimReady(true) activates it and
        // Update fades it in.
        Color CFrameHidden = new Color(0.129f, 0.95f, 0.796f, g_fAimFrameAlpha = 0);
        g_AimFrameSpriteL.color = g_AimFrameSpriteR.color = CFrameHidden;
        g_AimFrame.gameObject.SetActive(false);
        g_fAimFrameX = 0;



        // Update switches depth of field on this component every frame according to
        // Config.iSceneDOF.
        g_PE = g_Camera.GetComponent<PrismEffects>();
        #endregion
    }

    // 遊戲循環更新
    public void Update()
    {
        // 使否暫停時時間有凍結
        g_fDeltaTime = g_SM.GetPlayerDeltaTime();

        // 鼠標初始化
        g_fMouseY = g_fMouseX = 0;

        #region 攝影機位置和角度控制
        // Each mode method sets the pivot, the camera offset and the collision for this frame; the
        // effects below run in every mode.
        switch (g_Mode)
        {
            case CameraMode.Normal:
                // 攝影機切換不會有posLerp
                NormalMode();
                break;
            case CameraMode.LerpNormal:
                LerpNormal();
                break;
            case CameraMode.Script:
                ScriptMode();
                break;
            case CameraMode.ScriptNoLerp:
                ScriptNoLerpMode();
                break;
            case CameraMode.Dead:
                DeadMode();
                break;
            case CameraMode.PlayerFace:
                PlayerFaceMode();
                break;
        }
        // Depth of field follows the config every frame, so changing Config.iSceneDOF takes effect
        // on the next Update.
        if (Config.iSceneDOF == 0) g_PE.useDof =false;
        else g_PE.useDof = true;

        if (g_bIsAimReady)
        {
            // Eases toward the aim FOV at rate 6 on the scene delta; from 60 toward 8 at a factor
            // of 0.1 the first frame gives 54.8, then it snaps once Common.Gap reports under 0.01.
            if (g_fFOV != g_fFOVAim)
            {
                g_fFOV = Mathf.Lerp(g_fFOV, g_fFOVAim, g_SM.GetDeltaTime()*6);
                if (Common.Gap(g_fFOV, g_fFOVAim) < 0.01) g_fFOV = g_fFOVAim;
                g_CameraSet.fieldOfView = g_fFOV;
            }
        }
        else
        {
            // Outside aiming the FOV is only pulled back up when it is below normal, snapping
            // within 0.01 of g_fFOVNormal.
            if (g_fFOV < g_fFOVNormal)
            {
                g_fFOV = Mathf.Lerp(g_fFOV, g_fFOVNormal, g_SM.GetDeltaTime()*6);
                if (g_fFOV > g_fFOVNormal - 0.01f) g_fFOV = g_fFOVNormal;
                g_CameraSet.fieldOfView = g_fFOV;    
            }
        }
        #endregion

        #region 攝影機特效更新
        // 震動更新
        g_Shake.Update();

        // 閃光更新
        if (g_FlashObj.activeSelf)
        {
            // The flash colour, alpha included, fades toward opaque black at g_fFlashSpeed. The
            // life is checked before it is decremented, so the object stays on for one frame after
            // life drops below zero.
            g_FlashColor = Color.Lerp(g_FlashColor, Color.black, g_fDeltaTime * g_fFlashSpeed);
            g_mFlash.SetColor("_TintColor", g_FlashColor);
            if (g_fFlashLife < 0) g_FlashObj.SetActive(false);
            g_fFlashLife -= g_fDeltaTime;
        }

        // 暗光更新
        if (g_ScriptLight.activeSelf)
        {
            // The material receives the colour computed in the previous frame, before this frame's
            // ease.
            g_mScriptLight.SetColor("_TintColor", g_ScriptLightColorVal);
            // While life is positive the colour eases toward the set colour, and after that toward
            // black. Example: fLife 2 gives about 2 s rising, 2 s fading, and deactivation once
            // the counter passes -2.
            if (g_fScriptLightLifeVal > 0)
            {
                // LerpUnclamped does not cap the factor, so a delta times speed above 1 overshoots
                // the target colour.
                g_ScriptLightColorVal = Color.LerpUnclamped(g_ScriptLightColorVal, g_ScriptLightColorSet, g_fDeltaTime * g_fScriptLightSpeed);
            }
            else
            {
                g_ScriptLightColorVal = Color.LerpUnclamped(g_ScriptLightColorVal, Color.black, g_fDeltaTime * g_fScriptLightSpeed);
                if(g_fScriptLightLifeVal < -g_fScriptLightLifeSet)g_ScriptLight.SetActive(false);
            }
            g_fScriptLightLifeVal -= g_fDeltaTime;
        }
        #endregion
        
        #region 瞄準功能
        // 現在力量的透明度
        float fSystemAlpha = g_SM.GetSystemUI().GetSystemAlpha();
        // 現在魔法類型
        PlayerEffectPlay.Magic NowMagic = g_SM.GetPlayerManage().GetMagicType();
        
        // 魔法陣透明度
        if (g_fAimMagicLife > 0)
        {
            // The product feeds back into the next frame's lerp, so a system alpha below 1 keeps
            // pulling the array alpha down even while it is enabled.
            if (g_bAimMagicEnable)
            {
                g_fArrayAlpha = Mathf.Lerp(g_fArrayAlpha, 1f, g_fDeltaTime * 2) * fSystemAlpha;
            }
            else
            {
                g_fArrayAlpha = Mathf.Lerp(g_fArrayAlpha, 0f, g_fDeltaTime * 2) * fSystemAlpha;
                g_fAimMagicLife -= g_fDeltaTime;
            }
            // Once the life runs out all three sprites are hidden at once and the array object is
            // turned off, until SetAimMagic enables it again.
            if (g_fAimMagicLife < 0)
            {
                g_SpriteNullArray.color = g_SpriteFireArray.color = g_SpriteIceArray.color = new Color(1f, 1f, 1f, g_fArrayAlpha = 0);
                g_MagicArrayObj.gameObject.SetActive(false);
            }
            else
            {
                // Only the current magic's sprite gets the new alpha and the others keep their
                // last value. Fire is drawn at 75%, and Lightning has no array sprite here.
                switch (NowMagic)
                {
                    case PlayerEffectPlay.Magic.Ice:
                        g_SpriteIceArray.color = new Color(1f, 1f, 1f, g_fArrayAlpha);
                        break;
                    case PlayerEffectPlay.Magic.Fire:
                        g_SpriteFireArray.color = new Color(1f, 1f, 1f, g_fArrayAlpha * 0.75f);
                        break;
                    case PlayerEffectPlay.Magic.Null:
                        g_SpriteNullArray.color = new Color(1f, 1f, 1f, g_fArrayAlpha);
                        break;
                }
            }
        }
        
        // Offsets the array against the camera input, clamped to ±0.1, 1.5 units ahead. Example:
        // mouse X of 3 gives 0.3, clamped to 0.1, so x becomes -0.1.
        Vector3 posArrayTarget = new Vector3(-Mathf.Clamp(g_fMouseX * 0.1f, -0.1f, 0.1f), -Mathf.Clamp(g_fMouseY * 0.1f, -0.1f, 0.1f), 1.5f);
        // A factor of 4 per second of player time lets the array lag behind the target and settle
        // into it.
        g_MagicArrayObj.localPosition = Vector3.Lerp(g_MagicArrayObj.localPosition, posArrayTarget, g_fDeltaTime * 4f);
        
        // 瞄準框
        if (g_AimFrame.gameObject.activeSelf)
        {
            // 狀態改變
            switch (NowMagic)
            {
                case PlayerEffectPlay.Magic.Null:
                    float fLerpNull = g_fDeltaTime * 4f;
                    g_fAimFrameSize = Mathf.Lerp(g_fAimFrameSize, 0.3f, fLerpNull);
                    g_CAimFrameColor = Color.Lerp(g_CAimFrameColor, new Color(0.695f, 0.683f, 0.824f), fLerpNull);
                    break;
                case PlayerEffectPlay.Magic.Ice:
                    float fLerpIce = g_fDeltaTime * 4f;
                    g_fAimFrameSize = Mathf.Lerp(g_fAimFrameSize, 0.2f, fLerpIce);
                    g_CAimFrameColor = Color.Lerp(g_CAimFrameColor, new Color(0.32f, 0.945f, 0.996f), fLerpIce);
                    break;
                case PlayerEffectPlay.Magic.Fire:
                    float fLerpFire = g_fDeltaTime * 4f;
                    g_fAimFrameSize = Mathf.Lerp(g_fAimFrameSize, 0.3f, fLerpFire);
                    g_CAimFrameColor = Color.Lerp(g_CAimFrameColor, new Color(1f, 0.215f, 0.215f), fLerpFire);
                    break;
                // For Lightning the frame shrinks to 0.04 unless g_bLightningMode is on, which
                // keeps it at 0.3, and it eases faster at rate 5.
                case PlayerEffectPlay.Magic.Lightning:
                    float fLerpLit = g_fDeltaTime * 5f;
                    if (g_bLightningMode)
                    {
                        g_fAimFrameSize = Mathf.Lerp(g_fAimFrameSize, 0.3f, fLerpLit);
                    }
                    else
                    {
                        g_fAimFrameSize = Mathf.Lerp(g_fAimFrameSize, 0.04f, fLerpLit);
                    }
                    g_CAimFrameColor = Color.Lerp(g_CAimFrameColor, new Color(0.953f,0.808f,0.183f), fLerpLit);
                    break;
            }
            // Multiplying the colour by alpha scales all four channels, so the frame darkens as
            // well as turning transparent.
            g_AimFrameSpriteL.color = g_AimFrameSpriteR.color = g_CAimFrameColor * g_fAimFrameAlpha;
            g_AimFrameL.localPosition = new Vector3(-g_fAimFrameX, 0f, 0f);
            g_AimFrameR.localPosition = new Vector3(g_fAimFrameX, 0f, 0f);
            g_AimFrame.localScale = new Vector3(g_fAimFrameSize, g_fAimFrameSize, g_fAimFrameSize);

            // 透明度改變
            if (g_bIsAimReady)
            {
                // While aiming, alpha eases to 1 and the halves spread toward ±3.5.
                g_fAimFrameAlpha = Mathf.Lerp(g_fAimFrameAlpha, 1f, g_fDeltaTime * 2);
                g_fAimFrameX = Mathf.Lerp(g_fAimFrameX, 3.5f, g_fDeltaTime * 4f);
            }
            else
            {
                // When aiming ends, alpha drops linearly at one unit per second; once below zero,
                // the spread resets to 0 and the frame is hidden.
                g_fAimFrameAlpha -= g_fDeltaTime;
                if (g_fAimFrameAlpha < 0)
                {
                    g_fAimFrameX = 0;
                    g_AimFrame.gameObject.SetActive(false);
                }
            }
        }
        #endregion
    }
    /***************
    *   狀態設定   *
    ***************/
    // 模式設定
    public void SetMode(CameraMode Mode, Transform Target = null)
    {
        // Normal and any unlisted mode snap the camera to the config distance, the pivot to the
        // current look point, and its rotation to the stored yaw and pitch.
        switch (Mode)
        {
            // 正常模式
            case CameraMode.Normal:
            default:
                g_Camera.localPosition = new Vector3(0, 0, g_fDistanceVal = g_fDistance = Config.GetCameraDistance());// 攝影機與角色的距離預設值
                g_CameraLookAt.position = g_LookHere.position;
                g_CameraLookAt.rotation = Quaternion.Euler(g_fY, g_fX, 0);
                break;
            case CameraMode.ReplyNormal:
                // Resets only the distance and leaves the pivot where it is, so Normal mode eases
                // it back from there on the next frames.
                g_Camera.localPosition = new Vector3(0, 0, g_fDistanceVal = g_fDistance = Config.GetCameraDistance());// 攝影機與角色的距離預設值
                Mode = CameraMode.Normal;
                break;
                
            case CameraMode.LerpNormal:
                // Starting the smoothed distance at the camera's current z lets LerpNormal ease
                // from where the previous mode left it.
                g_fDistanceVal = g_Camera.localPosition.z;
                g_fDistance = Config.GetCameraDistance();
                break;
            
            // 劇情模式
            case CameraMode.Script:
                // Vector3.Angle gives an unsigned 0–180 angle. When the target's right vector is
                // within 90° of world forward the yaw is negated; for a target facing -X, forward
                // is 90° away and right is (0,0,1) at 0°, so the yaw becomes -90.
                if ((g_ScriptTarget = Target) == null) Debug.LogError("沒有設定運鏡目標");
                float fAngle = Vector3.Angle(Vector3.forward, Target.forward);
                float fRightAngle = Vector3.Angle(Vector3.forward, Target.right);
                if (fRightAngle < 90f)fAngle = -fAngle;

                // ScriptMode copies the target's rotation; these values are what Normal or
                // LerpNormal start from afterwards.
                g_fX = fAngle;
                g_fY = 20f;     // 偏移
                // A distance of 0 makes the camera ease into the pivot itself while the mode runs.
                g_fDistance = 0;
                break;
            case CameraMode.ScriptNoLerp:
                if ((g_ScriptTarget = Target) == null) Debug.LogError("沒有設定運鏡目標");
                // ScriptNoLerp snaps the distance straight to the script distance instead of
                // easing it.
                g_Camera.localPosition = new Vector3(0, 0, g_fDistanceVal = g_fDistance = g_fScriptDistance);// 攝影機與角色的距離預設值
                break;
            
            // 死亡模式
            case CameraMode.Dead:
                if ((g_ScriptTarget = Target) == null) Debug.LogError("沒有設定運鏡目標");

                // The dead distance is not applied here; DeadMode's collision pass eases the
                // camera out to it.
                g_fDistance = g_fDeadDistance;
                break;
            // 特殊攝影機
            case CameraMode.PlayerFace:
                g_Camera.localRotation = new Quaternion();
                // Restarts the sway so PlayerFace always begins at its centre heading.
                g_fXSin = 0;
            
                // The face camera transform becomes the target that PlayerFaceMode and its
                // collision cast follow.
                g_ScriptTarget = g_FaceCamera;
                g_Camera.localPosition = new Vector3(0, 0, g_fDistanceVal = g_fDistance = g_fFaceDistance);// 攝影機與角色的距離預設值
                break;
        }
        // Stored last, after ReplyNormal has already been rewritten to Normal.
        g_Mode = Mode;
    }
    // 特殊攝影機控制
    private void PlayerFaceMode()
    {
        // Uses the player's reversed forward and right, so the yaw turns the camera to face the
        // player's front.
        float fAngle = Vector3.Angle(Vector3.forward, -g_Player.forward);
        float fRightAngle = Vector3.Angle(Vector3.forward, -g_Player.right);
        if (fRightAngle < 90f)fAngle = -fAngle;
        g_fX = fAngle;

        g_fXSin += g_fDeltaTime * 0.2f;
        // Adds a ±10° sine sway whose period is about 31 s of player time (2π / 0.2).
        g_fX += Mathf.Sin(g_fXSin) * 10f;

        g_fY = 0f;     // 偏移
        g_fY = ClampAngle(g_fY, g_fYMinLimit, g_fYMaxLimit);

        // The pivot is snapped to the target each frame, with no easing.
        g_CameraLookAt.position = g_ScriptTarget.position;
        g_CameraLookAt.rotation = Quaternion.Euler(g_fY, g_fX, 0);

        ScriptCameraCollision();
    }
    // 死亡模式
    private void DeadMode()
    {
        // 水平旋轉
        g_fX -= g_fDeltaTime * 10f;     // 偏移
        g_fY = Mathf.Lerp(g_fY,40f,g_fDeltaTime);     // 偏移
        g_fY = ClampAngle(g_fY, g_fYMinLimit, g_fYMaxLimit);

        // The follow factor blends 80% scene delta with 20% player delta. Example: leap 12, both
        // deltas 1/60 and config 1 give 0.2 per frame.
        g_CameraLookAt.position = Vector3.Lerp(g_CameraLookAt.position, g_ScriptTarget.position, g_fMoveLeap * (g_SM.GetDeltaTime() * 0.8f + g_fDeltaTime * 0.2f) * Config.GetCameraMoveLerp());
        Quaternion nowRot = Quaternion.Euler(g_fY, g_fX, 0);
        // Rotation uses Time.deltaTime, so it does not follow the scene manager's time scaling.
        g_CameraLookAt.rotation = Quaternion.Lerp(g_CameraLookAt.rotation, nowRot, g_fRotationLeap * Time.deltaTime);
        ScriptCameraCollision();
    }
    // 劇情模式
    private void ScriptMode()
    {
        // Position eases at twice the player delta and rotation at one times it, toward the script
        // target's pose.
        g_CameraLookAt.position = Vector3.Lerp(g_CameraLookAt.position, g_ScriptTarget.position, g_fDeltaTime * 2);
        g_CameraLookAt.rotation = Quaternion.Lerp(g_CameraLookAt.rotation, g_ScriptTarget.rotation, g_fDeltaTime);

        // ScriptCameraCollision eases g_fDistanceVal again and rewrites localPosition, so this
        // step takes part in the approach too.
        g_fDistanceVal = Mathf.Lerp(g_fDistanceVal, g_fDistance, g_fDistanceLeap * Time.deltaTime);
        g_Camera.localPosition = new Vector3(0, 0, g_fDistanceVal);
        ScriptCameraCollision();
    }
    // 劇情模式(不會LERP的精彩模式)
    private void ScriptNoLerpMode()
    {
        // Copies the target pose exactly each frame, so animation on the target drives the camera
        // directly.
        g_CameraLookAt.position = g_ScriptTarget.position;
        g_CameraLookAt.rotation = g_ScriptTarget.rotation;

        g_fDistanceVal = Mathf.Lerp(g_fDistanceVal, g_fDistance, g_fDistanceLeap * Time.deltaTime);
        g_Camera.localPosition = new Vector3(0, 0, g_fDistanceVal);
        ScriptCameraCollision();
    }
    // 回到一般模式過渡值
    private void LerpNormal()
    {
        // Eases toward the look point with the world delta as factor; nothing in this class leaves
        // LerpNormal on its own, so a caller must set Normal later.
        g_CameraLookAt.position = Vector3.Lerp(g_CameraLookAt.position, g_LookHere.position, g_SM.GetWorldDeltaTime());

        Quaternion nowRot = Quaternion.Euler(g_fY, g_fX, 0);
        g_CameraLookAt.rotation = Quaternion.Lerp(g_CameraLookAt.rotation, nowRot, g_SM.GetWorldDeltaTime());

        g_fDistanceVal = Mathf.Lerp(g_fDistanceVal, g_fDistance, g_fDistanceLeap * Time.deltaTime);
        g_Camera.localPosition = new Vector3(0, 0, g_fDistanceVal);
        ScriptCameraCollision();
    }
    // 一般狀態攝影機
    private void NormalMode()
    {
        // Eases any local rotation left on the camera back to identity at player-delta speed.
        g_Camera.localRotation = Quaternion.Lerp(g_Camera.localRotation, new Quaternion(0, 0, 0, 1), g_fDeltaTime);

        // 水平軸和鉛直軸
        if (!g_SM.GetUIController().GetMagicSelectEnable() && !g_SM.GetIsOpenSystemOption())
        {
            float fMouseX = g_fMouseX = GameInput.GetCameraX();
            float fMouseY = g_fMouseY = GameInput.GetCameraY();
            // Aiming with Lightning scales look input to 40% for finer control.
            if (g_bIsAimReady && g_SM.GetPlayerManage().GetEffect().GetMagicType() == PlayerEffectPlay.Magic.Lightning)
            {
                fMouseX *= 0.4f;
                fMouseY *= 0.4f;
            }
            g_fX += fMouseX;
            // Subtracting vertical input keeps the pitch direction consistent with the Euler X
            // rotation used below.
            g_fY -= fMouseY;
        }
        // 呼吸
        Respiration(g_fDeltaTime);

        // 後座力(冰擊槍上下震動)
        if (g_fRecoil < 0)
        {
            // Cosine recoil on pitch. Example: fRecoil -1 at dt 1/60 moves pitch by -0.67° on the
            // first frame. It lasts 0.5 s as the recoil rises 2 per second, and the phase advances
            // 4 rad in that time, so the motion swings back.
            g_fY += Mathf.Cos(g_fShakeCos) * g_fRecoil * g_fDeltaTime * 40f;
            g_fRecoil += g_fDeltaTime * 2f;
            g_fShakeCos += g_fDeltaTime * 8f;
        }

        // Applied after input, breathing and recoil so that all of them share the pitch limits.
        g_fY = ClampAngle(g_fY, g_fYMinLimit, g_fYMaxLimit);

        // 轉向玩家初始剛看的地方
        // Only yaw turns the look-point rig. Pitch stays on the camera pivot, so the look points
        // stay level.
        g_AimLookHereRot.rotation = Quaternion.Euler(0, g_fX, 0);

        // The first frame snaps position and rotation, and later frames ease them.
        if (g_bFirstFree)
        {
            g_CameraLookAt.position = g_LookHere.position;
        }
        else
        {
            g_CameraLookAt.position = Vector3.Lerp(g_CameraLookAt.position, g_LookHere.position, g_fMoveLeap * (g_SM.GetDeltaTime() * 0.8f + g_fDeltaTime * 0.2f) * Config.GetCameraMoveLerp());
        }
        Quaternion nowRot = Quaternion.Euler(g_fY, g_fX, 0);
        if (g_bFirstFree)
        {
            g_CameraLookAt.rotation = nowRot;
        }
        else
        {
            g_CameraLookAt.rotation = Quaternion.Lerp(g_CameraLookAt.rotation, nowRot, g_fRotationLeap * g_SM.GetDeltaTime());
        }

        // Runs after the pivot is placed so the casts start from this frame's pose.
        CameraCollision();

        if (g_bFirstFree)
        {
            g_bFirstFree = false;
        }

        // 設定瞄準位置
        Ray AimRay = new Ray(g_Camera.position, g_Camera.forward);
        RaycastHit AimHit;
        // The aim ray only hits the Default, Floor, Character and SpecialObject layers, out to 200
        // units.
        int layerMask = (1 << LayerMask.NameToLayer("Default") | 1 << LayerMask.NameToLayer("Floor") | 1 << LayerMask.NameToLayer("Character") | 1 << LayerMask.NameToLayer("SpecialObject"));
        bool bAimHit = Physics.Raycast(AimRay, out AimHit, 200.0f, layerMask);
        // A miss, a hit on the Player tag, or a hit closer than 0.5 puts the aim target 50 units
        // ahead; otherwise it sits at the hit point.
        if (!bAimHit || (bAimHit && AimHit.collider.tag == "Player"))
        {
            g_AimTarget.position = AimRay.GetPoint(g_fAimMoveLeap);
        }
        else if (AimHit.distance > 0.5f)
        {
            g_AimTarget.position = AimRay.GetPoint(AimHit.distance);
        }
        else
        {
            g_AimTarget.position = AimRay.GetPoint(g_fAimMoveLeap);
        }
    }
    // 呼吸
    private void Respiration(float fPlayerDeltaTime)
    {
        // Each axis climbs at its strength per second until it reaches +rate, then falls to -rate
        // and turns again. X takes 4 s per leg (0.02 / 0.005) and Y takes 2 s.
        if (g_bRespiration)
        {
            // 水平補正
            if (g_bRespiratoryX)
            {
                if (g_fRespiratoryX < g_fRespiratoryRateX)
                {
                    g_fRespiratoryX += fPlayerDeltaTime * g_fRespiratoryStrengthX;
                }
                else
                {
                    g_bRespiratoryX = false;
                }
            }
            else
            {
                if (g_fRespiratoryX > -g_fRespiratoryRateX)
                {
                    g_fRespiratoryX -= fPlayerDeltaTime * g_fRespiratoryStrengthX;
                }
                else
                {
                    g_bRespiratoryX = true;
                }
            }
            // The offset is added to yaw every frame rather than scaled by time, so its total
            // effect grows with frame rate.
            g_fX += g_fRespiratoryX * g_SM.GetPlayerTimeScale();

            // 鉛直補正
            if (g_bRespiratoryY)
            {
                if (g_fRespiratoryY < g_fRespiratoryRateY)
                {
                    g_fRespiratoryY += fPlayerDeltaTime * g_fRespiratoryStrengthY;
                }
                else
                {
                    g_bRespiratoryY = false;
                }
            }
            else
            {
                if (g_fRespiratoryY > -g_fRespiratoryRateY)
                {
                    g_fRespiratoryY -= fPlayerDeltaTime * g_fRespiratoryStrengthY;
                }
                else
                {
                    g_bRespiratoryY = true;
                }
            }
            g_fY += g_fRespiratoryY * g_SM.GetPlayerTimeScale();
        }
    }
    // 設定呼吸開啟
    public void SetRespiration(bool bRespiration)
    {
        g_bRespiration = bRespiration;
    }
    // 劇情動畫攝影機碰撞
    private void ScriptCameraCollision()
    {
        // Eases the smoothed distance here as well as in the calling mode method.
        g_fDistanceVal = Mathf.Lerp(g_fDistanceVal, g_fDistance, g_fDistanceLeap * Time.deltaTime);
        RaycastHit CameraHit;
        // The direction runs from the script target toward the camera's current position and is
        // normalised before the ray is built.
        Vector3 direction = g_Camera.position - g_ScriptTarget.position;
        int layerMask = (1 << LayerMask.NameToLayer("Default") | 1 << LayerMask.NameToLayer("Floor"));
        direction.Normalize();
        Ray CameraRay = new Ray(g_ScriptTarget.position, direction);
        // Sphere of radius 0.15 cast out to -g_fDistance; with g_fDistance 0 the cast has no
        // length.
        bool bCameraHit = Physics.SphereCast(CameraRay, 0.15f, out CameraHit, -g_fDistance, layerMask);
        if (bCameraHit && CameraHit.transform.tag != "Player" )
        {
            // A hit on anything not tagged Player pulls the camera in to the hit distance. Outside
            // aiming, a hit under 0.6 also hides the display controller.
            g_Camera.localPosition = new Vector3(0, 0, -CameraHit.distance);
            if (!g_bIsAimReady && CameraHit.distance < 0.6f)
            {
                g_Display.SetAllEnable(false);
            }
            else
            {
                g_Display.SetAllEnable(true);
            }
        }
        else
        {
            // With nothing in the way the camera returns to the smoothed distance and the display
            // is shown.
            g_Camera.localPosition = new Vector3(0, 0, g_fDistanceVal);
            g_Display.SetAllEnable(true);
        }
    }
    // 一般攝影機碰撞
    private void CameraCollision()
    {
        RaycastHit LookHit;

        int layerMask = (1 << LayerMask.NameToLayer("Default") | 1 << LayerMask.NameToLayer("Floor"));
        // 一般補正器
        if (g_bIsAimReady)
        {
            // When aiming, casts from the rotation pivot toward the aim look point, out to its
            // rest offset plus 0.2.
            Vector3 lookDirection = g_AimLookHere.position - g_AimLookHereRot.position;
            Ray LookRay = new Ray(g_AimLookHereRot.position, lookDirection);
            bool bLookHit = Physics.SphereCast(LookRay, 0.1f, out LookHit, g_fAimLookHereDisX + 0.2f, layerMask);
            if (bLookHit)
            {
                // Keeps 0.2 between the look point and the wall. Example: rest 0.5 and a hit at
                // 0.4 put the look point at 0.2.
                g_AimLookHere.localPosition = new Vector3(LookHit.distance - 0.2f, 0f, 0f);
            }
            else
            {
                g_AimLookHere.localPosition = new Vector3(g_fAimLookHereDisX, 0f, 0f);
            }
        }
        else
        {
            Vector3 lookDirection = g_PlayerLookHere.position - g_PlayerLookHereRot.position;
            Ray LookRay = new Ray(g_PlayerLookHereRot.position, lookDirection);
            bool bLookHit = Physics.SphereCast(LookRay, 0.1f, out LookHit, g_fPlayerLookHereDisX + 0.2f, layerMask);
            if (bLookHit)
            {

                g_PlayerLookHere.localPosition = new Vector3(LookHit.distance - 0.2f, 0f, 0f);
            }
            else
            {
                g_PlayerLookHere.localPosition = new Vector3(g_fPlayerLookHereDisX, 0f, 0f);
            }
        }

        // 額外補正器
        g_fDistanceVal = Mathf.Lerp(g_fDistanceVal, g_fDistance, g_fDistanceLeap * Time.deltaTime);
        RaycastHit CameraHit;
        Vector3 direction = g_Camera.position - g_CameraLookAt.position;
        direction.Normalize();
        // This cast starts at g_PlayerLookHere in both states, along the pivot-to-camera
        // direction.
        Ray CameraRay = new Ray(g_PlayerLookHere.position, direction);
        bool bCameraHit = Physics.SphereCast(CameraRay, 0.15f, out CameraHit, -g_fDistance, layerMask);
        // Same pull-in and display hiding rule as in ScriptCameraCollision, using the 0.6
        // threshold.
        if (bCameraHit && CameraHit.transform.tag != "Player" )
        {
            g_Camera.localPosition = new Vector3(0, 0, -CameraHit.distance);
            if (!g_bIsAimReady && CameraHit.distance < 0.6f)
            {
                g_Display.SetAllEnable(false);
            }
            else
            {
                g_Display.SetAllEnable(true);
            }
        }
        else
        {
            g_Camera.localPosition = new Vector3(0, 0, g_fDistanceVal);
            g_Display.SetAllEnable(true);
        } 
    }
    // 瞄準準備
    public void SetAimReady(bool bIsAim)
    {
        // Changes the targets only; the distance, look point and follow speed ease over the
        // following frames.
        g_bIsAimReady = bIsAim;

        if (g_bIsAimReady)
        {
            g_bRespiration = true;
            g_fDistance = g_fAimDistance;
            g_LookHere = g_AimLookHere;
            g_fMoveLeap = g_fAimMoveLeap;
            // With lightning mode on, AimMode stays at z -5 and LightningMode remains the active
            // transition point.
            if (!g_bLightningMode) g_AimMode.localPosition = new Vector3(0, 0, 0);
            if (!g_AimFrame.gameObject.activeSelf) g_AimFrame.gameObject.SetActive(true);
        }
        else
        {
            g_bRespiration = false;
            g_fDistance = Config.GetCameraDistance();      // 攝影機與角色的距離預設值
            g_LookHere = g_PlayerLookHere;
            g_fMoveLeap = g_fNormalMoveLeap;

            // -5 moves the aim transition point back out.
            g_AimMode.localPosition = new Vector3(0, 0, -5);
        }
    }
    // 雷電瞄準
    public void SetLightningMode(bool bEnable)
    {
        g_bLightningMode = bEnable;
        if (g_bLightningMode)
        {
            // Enabling lightning also moves AimMode out to -5, so only one of the two points sits
            // at 0.
            g_LightningMode.localPosition = new Vector3(0, 0, 0);
            g_AimMode.localPosition = new Vector3(0, 0, -5);
        }
        else
        {
            g_LightningMode.localPosition = new Vector3(0, 0, -5);
        }
    }

    // 瞄準FOV設定(力量獨立設定)
    public void SetAimFOV(float fFOV)
    {
        g_fFOVAim = fFOV;
    }
    // 瞄準FOV設定(一般)
    public void SetNormalAimFOV()
    {
        // Aim FOV goes back to the normal FOV.
        g_fFOVAim = g_fFOVNormal;
    }
    // 瞄準FOV設定(閃電)
    public void SetLightningAimFOV()
    {
        // A narrow 8° FOV for Lightning aiming; Update eases toward it while aiming.
        g_fFOVAim = 8f;
    }

    // 震動
    public void SetShake(Vector3 posInf, float fMagnitude, float fRoughness, float fFadeOutTime, float fFadeInTime = 0, bool bLoop = false)
    {
        if (g_bShakeEnable)
        {
            // Magnitude is scaled by the attack-shake config, and the call is dropped while
            // shaking is disabled.
            g_Shake.SetShake(posInf, fMagnitude * Config.GetGameAttackShake(), fRoughness, fFadeOutTime, fFadeInTime, bLoop);
        }
    }
    // 隨機震動
    public void SetRandomShake(float fMagnitude, float fRoughness, float fFadeOutTime, float fFadeInTime = 0, bool bLoop = false)
    {
        if (g_bShakeEnable)
        {
            g_Shake.SetRandomShake(fMagnitude * Config.GetGameAttackShake(), fRoughness, fFadeOutTime, fFadeInTime, bLoop);
        }
    }
    // 震動停止(不指定關閉)
    public void SetShakeLoopStop()
    {
        // Called whether or not shaking is enabled, so a running loop can still be stopped.
        g_Shake.SetStopLoop();
    }
    
    // 閃光
    public void SetFlash(Color col, float fSpeed = 5f, float fLife = 2f)
    {
        // The flash starts at this colour and fades toward black; SetFlash called again restarts
        // the colour and life.
        g_FlashColor = col;
        g_fFlashSpeed = fSpeed;
        g_FlashObj.SetActive(true);
        g_fFlashLife = fLife;
    }

    // 暗光
    public void SetScriptLight(Color col, float fSpeed, float fLife)
    {
        g_ScriptLightColorSet = col;
        g_fScriptLightSpeed = fSpeed;
        // Life is copied into both fields: Update fades in for this long and then fades out for
        // the same time.
        g_fScriptLightLifeSet =  g_fScriptLightLifeVal = fLife;
        g_ScriptLight.SetActive(true);
    }
    // 瞄準魔法陣
    public void SetAimMagic(bool bEnable)
    {
        g_bAimMagicEnable = bEnable;
        // Disabling only clears the flag; Update then fades the array and drains its 3 s life
        // before hiding it.
        if (g_bAimMagicEnable)
        {
            g_fAimMagicLife = 3;
            if (!g_MagicArrayObj.gameObject.activeSelf) g_MagicArrayObj.gameObject.SetActive(true);
        }
    }
    /**************
     * 各種功能設定 *
     **************/

    // 後座力設定
    public void SetRecoil(float fRecoil = -1f)
    {
        g_fShakeCos = 0;
        // The cosine phase restarts at 0 so each kick begins with its full strength; a value of 0
        // or above does nothing in NormalMode.
        g_fRecoil = fRecoil;
    }
    // 設定震動開啟
    public void SetShakeEnable(bool bEnable)
    {
        g_bShakeEnable = bEnable;
    }
    // 取得震動
    public bool GetShakeEnable()
    {
        return g_bShakeEnable;
    }
    /*******************
    * 輔助 & GET 方法  *
    *******************/
    // Clamp方法的改良版本
    private float ClampAngle(float angle, float min, float max)
    {
        // Wraps the angle by one turn at most, then clamps it. Example: 370 becomes 10 and is then
        // limited to the range.
        if (angle < -360F)
            angle += 360;
        if (angle > 360f)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }
    // 設定攝影機垂直方向
    public void CameraReset()
    {
        // Same signed-yaw rule as Script mode, here taken from the player's forward, so the camera
        // looks from behind at a 10° pitch.
        float fAngle = Vector3.Angle(Vector3.forward, g_Player.forward);
        float fRightAngle = Vector3.Angle(Vector3.forward, g_Player.right);
        if (fRightAngle < 90f)fAngle = -fAngle;

        g_fX = fAngle;
        g_fY = 10f;     // 偏移
    }
    // 設定復活攝影機方向
    public void SetResurrection()
    {
        // Uses the reversed forward so the camera faces the player's front, with a -10° pitch.
        float fAngle = Vector3.Angle(Vector3.forward, -g_Player.forward);
        float fRightAngle = Vector3.Angle(Vector3.forward, -g_Player.right);
        if (fRightAngle < 90f)fAngle = -fAngle;

        g_fX = fAngle;
        g_fY = -10f;     // 偏移
    }
    // 取得攝影機Transform
    public Transform GetCameraTrans()
    {
        return g_Camera;
    }
    // 設定運鏡目標的動態跟著時間變化
    public void SetTimeScale(float fTimeScale)
    {
        // Sets the Animator speed on the current script target, if it has one, so camera animation
        // follows the time scale.
        if (g_ScriptTarget == null) return;
        Animator Anim = g_ScriptTarget.GetComponent<Animator>();
        if (Anim != null) Anim.speed = fTimeScale;
    }

    public void ResetCameraNormalDistance()
    {
        // Only changes the target distance outside aiming and outside the script, dead and face
        // modes; the camera then eases to it through g_fDistanceVal.
        if (g_bIsAimReady) return;
        if (g_Mode == CameraMode.PlayerFace ||
            g_Mode == CameraMode.Dead ||
            g_Mode == CameraMode.Script ||
            g_Mode == CameraMode.ScriptNoLerp) return;

        g_fDistance = Config.GetCameraDistance();      // 攝影機與角色的距離預設值
    }
}
