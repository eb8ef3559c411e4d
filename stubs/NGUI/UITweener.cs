// Stand-in for the NGUI toolkit: tweens (UITweener, TweenPosition, TweenScale, TweenRotation, TweenAlpha, TweenFill),
// their players (UIPlayTween, UIPlayAnimation, ActiveAnimation) and the frame effects TypewriterEffect and UISpriteAnimation.
// A tween moves its value from `from` to `to` over its duration in the engine's frame loop and then calls onFinished.
using System;
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

/// <summary>
/// Tweens move a value between two ends in the engine's frame loop: Play, Begin or ResetToBeginning
/// set the direction and progress, Update steps a shared factor between 0 and 1 after the delay,
/// and each subclass maps that factor onto its own property; the players start tweens or animations
/// and report when they end.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public Style style = Style.Once;
    public float delay, duration = 1;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float factor, dir = 1, startAt;
    bool started;

    public void Play(bool forward)
    {
        dir = forward ? 1 : -1;
        started = false;
        enabled = true;
    }

    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }

    // Plays the other way once it has left the beginning, else forward.
    public void Toggle() { Play(factor > 0 ? dir < 0 : true); }

    // Back to the start of the direction it plays in.
    public void ResetToBeginning()
    {
        started = false;
        factor = dir < 0 ? 1 : 0;
        OnUpdate(factor);
    }

    void Update()
    {
        if (!started) { started = true; startAt = Time.time + delay; }
        if (Time.time < startAt) return;
        // Progress uses Time.deltaTime, so it follows the time scale, unlike NGUI, whose tweens
        // ignore the time scale by default.
        factor += duration > 0 ? dir * Time.deltaTime / duration : dir;
        bool end = false;
        if (style == Style.Loop) factor -= Mathf.Floor(factor);
        else if (style == Style.PingPong && (factor > 1 || factor < 0)) { factor = factor > 1 ? 2 - factor : -factor; dir = -dir; }
        else if (factor >= 1 || factor <= 0) { factor = Mathf.Clamp01(factor); end = true; }
        OnUpdate(factor);
        if (end) { enabled = false; EventDelegate.Execute(onFinished); }
    }

    protected abstract void OnUpdate(float f);

    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tw = go.GetComponent<T>();
        if (tw == null) tw = go.AddComponent<T>();
        tw.duration = duration;
        tw.dir = 1;
        tw.factor = 0;
        tw.started = false;
        tw.enabled = true;
        return tw;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }
    protected override void OnUpdate(float f) { value = from + (to - from) * f; }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }
    protected override void OnUpdate(float f) { value = from + (to - from) * f; }
}

// Turns through the angles between from and to (so a turn past 360 degrees spins on).
public class TweenRotation : UITweener
{
    public Vector3 from, to;
    public Quaternion value { get { return transform.localRotation; } set { transform.localRotation = value; } }
    protected override void OnUpdate(float f) { value = Quaternion.Euler(from + (to - from) * f); }
}

public class TweenAlpha : UITweener
{
    public float from = 1, to = 1;

    public float value
    {
        get { UIRect r = GetComponent<UIRect>(); return r != null ? r.alpha : 1; }
        set { UIRect r = GetComponent<UIRect>(); if (r != null) r.alpha = value; }
    }

    protected override void OnUpdate(float f) { value = Mathf.Lerp(from, to, f); }
}

public class TweenFill : UITweener
{
    public float from = 1, to = 1;

    public float value
    {
        get { UIBasicSprite s = GetComponent<UIBasicSprite>(); return s != null ? s.fillAmount : 1; }
        set { UIBasicSprite s = GetComponent<UIBasicSprite>(); if (s != null) s.fillAmount = value; }
    }

    protected override void OnUpdate(float f) { value = Mathf.Lerp(from, to, f); }

    public static TweenFill Begin(GameObject go, float duration, float from, float to)
    {
        TweenFill tw = Begin<TweenFill>(go, duration);
        tw.from = from;
        tw.to = to;
        tw.value = from;
        return tw;
    }
}

// Plays the tweens of tweenTarget (its own object when unset), and those under it with includeChildren.
public class UIPlayTween : MonoBehaviour
{
    public GameObject tweenTarget;
    public bool includeChildren;

    public void Play(bool forward)
    {
        GameObject go = tweenTarget != null ? tweenTarget : gameObject;
        foreach (UITweener tw in includeChildren ? go.GetComponentsInChildren<UITweener>(true) : go.GetComponents<UITweener>()) tw.Play(forward);
    }
}

public class UIPlayAnimation : MonoBehaviour
{
    public Animation target;
    public string clipName;
    public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
    public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    public void Play(bool forward)
    {
        Animation anim = target != null ? target : GetComponentInChildren<Animation>();
        ActiveAnimation aa = ActiveAnimation.Play(anim, clipName, forward ? Direction.Forward : Direction.Reverse, ifDisabledOnPlay, disableWhenFinished);
        if (aa != null) foreach (EventDelegate d in onFinished) aa.onFinished.Add(d);
    }
}

// Watches an animation it started and, when it stops playing, calls onFinished and disables its object if told to.
public class ActiveAnimation : MonoBehaviour
{
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    Animation mAnim;
    Direction mDir;
    DisableCondition mDisable;

    public static ActiveAnimation Play(Animation anim, string clipName, Direction playDirection, EnableCondition enableBeforePlay, DisableCondition disableCondition)
    {
        if (anim == null) return null;
        GameObject go = anim.gameObject;
        if (!go.activeInHierarchy)
        {
            if (enableBeforePlay != EnableCondition.EnableThenPlay) return null;
            go.SetActive(true);
        }
        // The clip plays forward whatever playDirection is; the direction only decides whether the
        // object is disabled at the end, unlike NGUI, which plays a reverse clip backward.
        if (!(string.IsNullOrEmpty(clipName) ? anim.Play() : anim.Play(clipName))) return null;
        ActiveAnimation aa = go.GetComponent<ActiveAnimation>();
        if (aa == null) aa = go.AddComponent<ActiveAnimation>();
        aa.mAnim = anim;
        aa.mDir = playDirection;
        aa.mDisable = disableCondition;
        aa.onFinished.Clear();
        aa.enabled = true;
        return aa;
    }

    void Update()
    {
        if (mAnim == null || mAnim.isPlaying) return;
        enabled = false;
        EventDelegate.Execute(onFinished);
        if ((int)mDisable != 0 && (int)mDisable == (int)mDir) gameObject.SetActive(false);
    }
}

// Shows a label's text a few characters a frame; shown counts the characters on view.
public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;
    public bool isActive;
    public float shown;

    public void ResetToBeginning()
    {
        shown = 0;
        isActive = true;
        enabled = true;
    }

    void Update()
    {
        if (!isActive) return;
        UILabel l = GetComponent<UILabel>();
        // Only the count advances; the label's text is never cut, so it shows in full at once,
        // unlike NGUI, which writes the visible part into the label each frame.
        shown += charsPerSecond * Time.deltaTime;
        if (l == null || l.text == null || shown >= l.text.Length) isActive = false;
    }
}

// Shows the sprite names of frames one after another, framesPerSecond of them a second.
public class UISpriteAnimation : MonoBehaviour
{
    public List<string> frames = new List<string>();
    public int framesPerSecond = 30;
    public bool loop = true, isPlaying;
    float time;

    public void Play()
    {
        isPlaying = true;
        time = 0;
        enabled = true;
    }

    void Update()
    {
        UISprite s = GetComponent<UISprite>();
        if (!isPlaying || s == null || frames.Count == 0 || framesPerSecond <= 0) return;
        time += Time.deltaTime;
        int i = (int)(time * framesPerSecond);
        if (i >= frames.Count && !loop) { i = frames.Count - 1; isPlaying = false; }
        s.spriteName = frames[i % frames.Count];
    }
}
