/*
 * Drives a pair of progress bars: SetValue clamps the value to 0..1 and sets the main bar at once,
 * while Update moves the trailing bar toward that value each frame.
 */
using UnityEngine;

/// <summary>
/// 血条/经验条：bar 立即显示新值，tweenBar(跟随条)以 speed 每秒的速度追到新值。
/// </summary>
public class HpTweenUI : MonoBehaviour
{
    public UIProgressBar bar;
    public UIProgressBar tweenBar;
    public float speed = 0.5f;
    protected float target = 1f;

    public virtual void SetValue(float _value)
    {
        target = Mathf.Clamp01(_value);
        if (bar != null)
        {
            bar.value = target;
        }
        // 增加时跟随条直接跟上，只有减少时才缓动
        if (tweenBar != null && tweenBar.value < target)
        {
            tweenBar.value = target;
        }
    }

    void Update()
    {
        if (tweenBar != null && tweenBar.value != target)
        {
            float step = speed * Time.deltaTime;
            // Moves by speed times frame time and snaps when within one step; e.g. speed 0.5 and a
            // 0.02 s frame give a step of 0.01, so 0.8 heading to 0.5 becomes 0.79.
            tweenBar.value = Mathf.Abs(target - tweenBar.value) <= step ? target : tweenBar.value + Mathf.Sign(target - tweenBar.value) * step;
        }
    }
}
