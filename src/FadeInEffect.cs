/*
 * Steps an alpha value each frame after BeginStart, toward 0 when IsIn is true and toward 1
 * otherwise, and stops once it reaches that end.
 */
using UnityEngine;

/// <summary>
/// 摄像机淡入淡出:每帧按 Step 推进遮罩的透明度,IsIn 为真时由不透明变透明
/// </summary>
public class FadeInEffect : MonoBehaviour
{
    public Shader shader;
    public Color color = Color.black;
    public float Step = 0.001f;
    public bool IsIn = true;
    protected float alpha;
    protected bool running;

    public void BeginStart()
    {
        alpha = IsIn ? 1f : 0f;
        running = true;
        enabled = true;
    }

    void Update()
    {
        if (!running) return;
        // Clamping keeps alpha in 0..1; with the default Step of 0.001, a full fade takes 1000
        // frames.
        alpha = Mathf.Clamp01(alpha + (IsIn ? -Step : Step));
        if (IsIn ? alpha <= 0f : alpha >= 1f) running = false;
    }
}
