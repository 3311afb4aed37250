using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Camera shake. Each shake is a smooth wave per axis that fades in, then fades out and is dropped
/// (a looping one holds until SetStopLoop). Update adds the summed offset to the target's
/// localPosition, so the owner rewrites that position each frame before calling it.
/// </summary>
public class Shake
{
    private class ShakeWave
    {
        public Vector3 posInf;                      // 各軸影響
        public float fMagnitude;                    // 強度
        public float fRoughness;                    // 頻率
        public float fFadeOutTime;                  // 淡出時間
        public float fFadeInTime;                   // 淡入時間
        public bool bLoop;                          // 是否循環
        public bool bFadeIn = true;                 // 是否淡入中
        public float fFade = 0;                     // 現在強度比例(0~1)
        public Vector3 posPhase;                    // 各軸相位
    }

    private Transform g_Target = null;              // 震動目標
    private bool g_bRotation = false;               // 是否也旋轉
    private List<ShakeWave> g_Waves = new List<ShakeWave>();

    public void Start(Transform Target, bool bRotation)
    {
        g_Target = Target;
        g_bRotation = bRotation;
    }

    public void Update()
    {
        float fDeltaTime = Time.deltaTime;
        Vector3 posOffset = new Vector3(0, 0, 0);
        for (int i = g_Waves.Count - 1; i >= 0; i--)
        {
            ShakeWave Wave = g_Waves[i];
            if (Wave.bFadeIn)
            {
                Wave.fFade = Wave.fFadeInTime > 0 ? Wave.fFade + fDeltaTime / Wave.fFadeInTime : 1;
                if (Wave.fFade >= 1)
                {
                    Wave.fFade = 1;
                    Wave.bFadeIn = false;
                }
            }
            else if (!Wave.bLoop)
            {
                Wave.fFade = Wave.fFadeOutTime > 0 ? Wave.fFade - fDeltaTime / Wave.fFadeOutTime : 0;
                if (Wave.fFade <= 0)
                {
                    g_Waves.RemoveAt(i);
                    continue;
                }
            }
            // The wave speeds up with roughness and slows as it fades.
            float fStep = fDeltaTime * Wave.fRoughness * Wave.fFade;
            Wave.posPhase = Wave.posPhase + new Vector3(fStep, fStep, fStep);
            Vector3 posWave = new Vector3(Wave.posInf.x * Mathf.Sin(Wave.posPhase.x), Wave.posInf.y * Mathf.Sin(Wave.posPhase.y), Wave.posInf.z * Mathf.Sin(Wave.posPhase.z));
            posOffset = posOffset + posWave * (Wave.fMagnitude * Wave.fFade);
        }
        g_Target.localPosition = g_Target.localPosition + posOffset;
        if (g_bRotation) g_Target.localRotation = g_Target.localRotation * Quaternion.Euler(posOffset.x, posOffset.y, posOffset.z);
    }

    // 加入震動
    public void SetShake(Vector3 posInf, float fMagnitude, float fRoughness, float fFadeOutTime, float fFadeInTime = 0, bool bLoop = false)
    {
        ShakeWave Wave = new ShakeWave();
        Wave.posInf = posInf;
        Wave.fMagnitude = fMagnitude;
        Wave.fRoughness = fRoughness;
        Wave.fFadeOutTime = fFadeOutTime;
        Wave.fFadeInTime = fFadeInTime;
        Wave.bLoop = bLoop;
        // Each axis starts at a phase of its own.
        Wave.posPhase = new Vector3(Random.Range(0f, 6.283f), Random.Range(0f, 6.283f), Random.Range(0f, 6.283f));
        g_Waves.Add(Wave);
    }
    // 隨機方向震動
    public void SetRandomShake(float fMagnitude, float fRoughness, float fFadeOutTime, float fFadeInTime = 0, bool bLoop = false)
    {
        Vector3 posInf = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f));
        SetShake(posInf, fMagnitude, fRoughness, fFadeOutTime, fFadeInTime, bLoop);
    }
    // 所有循環震動開始淡出
    public void SetStopLoop()
    {
        foreach (ShakeWave Wave in g_Waves) Wave.bLoop = false;
    }
}
