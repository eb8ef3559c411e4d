/*
 * Replays a UI effect by switching its object off and on, and hides it again through Invoke.
 */
using UnityEngine;

/// <summary>
/// 界面特效：ReShowFx 重新激活物体让特效从头播放，showTime 秒后自动隐藏并回调(showTime 不大于 0 则一直显示)。
/// </summary>
public class UIFxAutoActive : MonoBehaviour
{
    public float showTime = 1f;
    protected System.Action onFinish;

    public void ReShowFx(System.Action _onFinish = null)
    {
        onFinish = _onFinish;
        // Cancels any earlier pending hide so that the replay is not cut short.
        CancelInvoke("HideFx");
        gameObject.SetActive(false);
        gameObject.SetActive(true);
        if (showTime > 0f)
        {
            Invoke("HideFx", showTime);
        }
    }

    void HideFx()
    {
        gameObject.SetActive(false);
        if (onFinish != null)
        {
            System.Action callback = onFinish;
            // Cleared before the call, so a callback that calls ReShowFx keeps the new callback it
            // sets.
            onFinish = null;
            callback();
        }
    }
}
