/*
 * Counts a UILabel's number from one value to another over real time: Begin reuses or adds the
 * component and restarts it, and Update redraws each frame until the end, then disables itself.
 */
using UnityEngine;

/// <summary>
/// 数字滚动：在 duration 秒内把物体上 UILabel 的数字从 from 滚动到 to。
/// </summary>
public class TweenerUILabel : MonoBehaviour
{
    public float duration = 1f;
    public int from;
    public int to;
    protected float startTime;
    protected UILabel label;

    public static TweenerUILabel Begin(GameObject _go, float _duration, int _to, int _from)
    {
        TweenerUILabel tween = _go.GetComponent<TweenerUILabel>();
        if (tween == null)
        {
            tween = _go.AddComponent<TweenerUILabel>();
        }
        tween.label = _go.GetComponent<UILabel>();
        tween.duration = _duration;
        tween.to = _to;
        tween.from = _from;
        tween.startTime = Time.realtimeSinceStartup;
        tween.enabled = true;
        // Draws the start value at once, or the end value straight away when the duration is zero
        // or less.
        tween.Show(_duration > 0f ? _from : _to);
        return tween;
    }

    void Update()
    {
        // Uses real time since startup, so a paused timeScale does not stop it; from 0 to 100 over
        // 2 s, after 0.5 s t is 0.25 and the label shows 25.
        float t = duration > 0f ? Mathf.Clamp01((Time.realtimeSinceStartup - startTime) / duration) : 1f;
        Show(Mathf.RoundToInt(Mathf.Lerp(from, to, t)));
        if (t >= 1f)
        {
            enabled = false;
        }
    }

    protected void Show(int _value)
    {
        if (label != null)
        {
            label.text = _value.ToString();
        }
    }
}
