/*
 * Records per-bone effect names and scales plus two visibility flags without spawning anything,
 * and offers static helpers that restart, speed-match or stop every Animation under a GameObject,
 * including components on inactive children.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色身上的特效：挂在骨骼上的特效、影子特效；以及重播/停止一个特效物体的工具方法。
/// 没有真实的粒子，只记着状态。
/// </summary>
public class FXCtrl : MonoBehaviour
{
    /// <summary>骨骼名 -> 特效名</summary>
    protected Dictionary<string, string> boneEffects = new Dictionary<string, string>();
    protected Dictionary<string, float> boneEffectScales = new Dictionary<string, float>();
    protected bool showBoneEffect = true;
    protected bool shadowEffect = false;

    /// <summary>
    /// 在骨骼上挂一个特效（同一骨骼只保留最后一个）
    /// </summary>
    public void SetBoneEffect(string _boneName, string _effectName, float _scale)
    {
        // Null or empty bone names are ignored; both dictionaries use the same bone key, so a name
        // and its scale stay paired.
        if (string.IsNullOrEmpty(_boneName)) return;
        boneEffects[_boneName] = _effectName;
        boneEffectScales[_boneName] = _scale;
    }

    public void ClearBoneEffect()
    {
        boneEffects.Clear();
        boneEffectScales.Clear();
    }

    public void ShowBoneEffect(bool _show)
    {
        showBoneEffect = _show;
    }

    public void DoShadowEffect(bool _show)
    {
        shadowEffect = _show;
    }

    /// <summary>
    /// 从 _delay 秒处重播物体上的动画（特效）
    /// </summary>
    public static void RePlay(GameObject _obj, float _delay)
    {
        if (_obj == null) return;
        Animation[] anims = _obj.GetComponentsInChildren<Animation>(true);
        for (int i = 0; i < anims.Length; i++)
        {
            // Enabling first lets an Animation component that was disabled run once it is played.
            anims[i].enabled = true;
            anims[i].Play();
        }
    }

    /// <summary>
    /// 按持续时间缩放播放速度后重播（_duration 秒播完）
    /// </summary>
    public static void RePlayMatchingSpeed(GameObject _obj, float _duration, float _delay)
    {
        if (_obj == null) return;
        Animation[] anims = _obj.GetComponentsInChildren<Animation>(true);
        for (int i = 0; i < anims.Length; i++)
        {
            anims[i].enabled = true;
            // Speed is changed only when Play succeeds, _duration is positive and a default clip
            // exists; the positive check also avoids dividing by zero.
            if (anims[i].Play() && _duration > 0f && anims[i].clip != null)
            {
                AnimationState state = anims[i][anims[i].clip.name];
                // Speed is length divided by duration, e.g. a 2 s clip with _duration 0.5 gets
                // speed 4 and ends in 0.5 s.
                if (state != null && state.length > 0f) state.speed = state.length / _duration;
            }
        }
    }

    public static void Stop(GameObject _obj)
    {
        if (_obj == null) return;
        Animation[] anims = _obj.GetComponentsInChildren<Animation>(true);
        // Stops every Animation found, on active and inactive children alike.
        for (int i = 0; i < anims.Length; i++) anims[i].Stop();
    }
}
