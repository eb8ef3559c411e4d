/*
 * Keeps local client settings in PlayerPrefs and shares constants and cached wait objects. Render
 * quality lives in an instance field mirrored to PlayerPrefs. Init restores it from the saved
 * value, and setting it fires OnUpdateRenderQuality only on an actual change. Sound volume has no
 * field and reads or writes PlayerPrefs on every access.
 */
using System;
using UnityEngine;

/// <summary>
/// 本地设置(存在 PlayerPrefs 里)：画质、音效音量、剧情时隐藏头顶文字；以及各处共用的常量和等待对象。
/// SystemSettingMng 继承它。
/// </summary>
public class SettingsMng
{
    /// <summary>
    /// 画质：低(无影子、无骨骼特效)，中(特效影子)，高(实时影子)
    /// </summary>
    public enum RendererQuality
    {
        LOW,
        MID,
        HIGHT,
    }

    protected const string KEY_RENDERER_QUALITY = "RendererQuality";
    protected const string KEY_SOUND_EFFECT_VOLUME = "SoundEffectVolume";

    #region 共用常量与等待对象
    /// <summary>数量按万显示时的单位</summary>
    public const string TenThousand = "万";
    /// <summary>物品比身上装备好/差时的箭头图片</summary>
    public const string betterItemSpriteName = "Pic_jiantou_shang";
    public const string lowItemSpriteName = "Pic_jiantou_xia";

    /// <summary>
    /// Cached so coroutines can yield them repeatedly without creating a new wait object each time.
    /// </summary>
    public static readonly WaitForSeconds wait_1_Seconds = new WaitForSeconds(1f);
    public static readonly WaitForSeconds wait_01_Seconds = new WaitForSeconds(0.1f);
    /// <summary>等一个物理帧(引擎替身里没有物理步，下一帧继续)</summary>
    public static readonly YieldInstruction waitForFixedUpdate = new YieldInstruction();
    #endregion

    /// <summary>
    /// 剧情动画播放时为真，头顶文字隐藏
    /// </summary>
    public static bool HideHeadText = false;

    /// <summary>
    /// 音效音量(0~1)，写入时保存(按千分之一存为整数)
    /// </summary>
    public static float soundEffectVolume
    {
        // Defaults to 1000 when never saved, so the volume starts at 1.0.
        get { return PlayerPrefs.GetInt(KEY_SOUND_EFFECT_VOLUME, 1000) / 1000f; }
        // Clamped to 0..1 and then rounded; for example, 0.4567 is stored as 457 and reads back as
        // 0.457.
        set { PlayerPrefs.SetInt(KEY_SOUND_EFFECT_VOLUME, Mathf.RoundToInt(Mathf.Clamp01(value) * 1000f)); }
    }

    /// <summary>
    /// 画质改变时通知各角色的渲染
    /// </summary>
    public Action<RendererQuality> OnUpdateRenderQuality;

    protected RendererQuality curRendererQuality = RendererQuality.MID;
    public RendererQuality CurRendererQuality
    {
        get { return curRendererQuality; }
        set
        {
            // Saved even when unchanged, so the stored value always follows the last assignment.
            PlayerPrefs.SetInt(KEY_RENDERER_QUALITY, (int)value);
            if (curRendererQuality != value)
            {
                curRendererQuality = value;
                if (OnUpdateRenderQuality != null) OnUpdateRenderQuality(curRendererQuality);
            }
        }
    }

    protected virtual void Init()
    {
        SetCurRendererQuality();
    }

    /// <summary>
    /// 设置不收服务器消息，没有要注销的
    /// </summary>
    protected virtual void UnRegist()
    {
    }

    /// <summary>
    /// 按保存的画质设置当前画质(没保存过为中)，并返回它
    /// </summary>
    protected RendererQuality SetCurRendererQuality()
    {
        int saved = PlayerPrefs.GetInt(KEY_RENDERER_QUALITY, (int)RendererQuality.MID);
        // Saved numbers outside the enum range, for example 7, fall back to MID.
        if (saved < (int)RendererQuality.LOW || saved > (int)RendererQuality.HIGHT) saved = (int)RendererQuality.MID;
        CurRendererQuality = (RendererQuality)saved;
        return curRendererQuality;
    }
}
