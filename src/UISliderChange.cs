/*
 * Animates an NGUI progress bar toward a new value over MoveTime seconds, with an optional virtual
 * sprite that previews the change. BeginSlider records the start value and startTime, then picks a
 * direction. On a rise, the virtual sprite jumps to the target width and the slider lerps up. On a
 * fall, the slider jumps down and the virtual sprite shrinks toward the foreground width. Update
 * advances both animations from the shared startTime.
 */
using UnityEngine;
using System;

public class UISliderChange : MonoBehaviour 
{
    /// <summary>
    /// 实际显示的经验条
    /// </summary>
    public UISlider slider;
    /// <summary>
    /// 背景条
    /// </summary>
    public UISprite background;
    /// <summary>
    /// 前景条
    /// </summary>
    public UISprite forceground;
    /// <summary>
    /// 虚拟显示的sprite
    /// </summary>
    public UISprite virtualSprite;
    /// <summary>
    /// 单个经验条减少时是否会产生预测效果
    /// </summary>
    public bool isPreviewAlong = false;
    /// <summary>
    /// slider结束的时候执行
    /// </summary>
    public Action SliderChangeFinishedEvent = null;
    /// <summary>
    /// 当前预显示位置的大小，预测显示
    /// </summary>
    protected Vector3 curVirtualScale = Vector3.zero;
    /// <summary>
    /// 显示下个预显示位置大小
    /// </summary>
    protected Vector3 nextVirtualScale = Vector3.zero;
    /// <summary>
    /// 背景长度
    /// </summary>
    protected Vector3 backgroundScale = Vector3.zero;
    /// <summary>
    /// 是否开始预显示
    /// </summary>
    protected bool realSkipFlag = false;
    /// <summary>
    /// 是否预显示完成
    /// </summary>
    protected bool virtualSkipFlag = false;
    /// <summary>
    /// 预显示的开始时间
    /// </summary>
    protected float startTime = 0;
    /// <summary>
    /// 下个经验条大小
    /// </summary>
    protected float nextSliderValue = 0;
    /// <summary>
    /// 当前经验条大小
    /// </summary>
    protected float curSliderValue = 0;
    protected float scale = 0;
    public float moveTime = 0.5f;
    public float MoveTime
    {
        // Both the getter and the setter floor the value at 0.01, so the lerp fractions in Update
        // never divide by zero. The getter also stores the floored value back.
        get { return moveTime = (moveTime <= 0.01f) ? 0.01f : moveTime; }
        set { moveTime =  (value <= 0.01f) ? 0.01f : value; }
    }

    void Awake()
    {
        if(background != null)
        {
            backgroundScale = background.transform.localScale;
        }
    }

    void AddNum(GameObject _obj)
    {
        // Steps by 50 against the background's x scale: with scale 100 and a width of 200, the
        // target becomes 0.5.
        scale += 50;
        SetSliderValue(scale, background.transform.localScale.x);
    }

    void DecreaseNum(GameObject _obj) 
    {
        scale -= 50;
        SetSliderValue(scale, background.transform.localScale.x);
    }
    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    void Update()
    {
        RealSlider();
        if(virtualSprite != null)
            VirtualSlider();
    }

    private void RealSlider()
    {
        if (slider != null && realSkipFlag)
        {
            float spendTime = Time.time - startTime;
            // Lerp clamps its fraction. Going from 0.2 to 0.8 with MoveTime 0.5, the value is 0.5
            // after 0.25 s and holds at 0.8 until the flag clears. SliderChangeFinishedEvent fires
            // once, on the first frame past moveTime.
            slider.value = Mathf.Lerp(curSliderValue, nextSliderValue, spendTime / (MoveTime));

            if (spendTime > moveTime)
            {
                realSkipFlag = false;
                if(SliderChangeFinishedEvent != null)
                {
                    SliderChangeFinishedEvent();
                }
            }
        }
    }

    private void VirtualSlider()
    {
        if (virtualSprite != null && virtualSkipFlag)
        {
            float spendTime = Time.time - startTime;
            if (nextVirtualScale.x <= 0.001 && spendTime == moveTime)
            {
                virtualSprite.gameObject.SetActive(false);
            }
            else
            {
                virtualSprite.gameObject.SetActive(true);
                // Scale moves from the size recorded at BeginSlider toward the foreground width.
                // For example, halfway from x 200 toward 100 it is 150.
                virtualSprite.transform.localScale = Vector3.Lerp(curVirtualScale, nextVirtualScale, spendTime / (MoveTime));
            }

            if (spendTime > moveTime)
            {
                virtualSkipFlag = false;
            }
        }
    }

    /// <summary>
    /// 设置经验值，_nextValue下个经验值大小，_maxValue最大经验值为多少,_isPreview是否预显示
    /// </summary>
    public void SetSliderValue(float _nextValue, float _maxValue, bool _isPreview = false)
    {
        // The value is a share of _maxValue clamped to 0..1: 30 of 120 gives 0.25, and 150 of 120
        // gives 1.
        float nextValue = Mathf.Clamp01(_nextValue / _maxValue);
        BeginSlider(_isPreview, nextValue);
    }

    /// <summary>
    /// 设置经验值，_sliderValue为下个显示经验大小，不是经验值的value
    /// </summary>
    public void SetSliderValue(float _sliderValue, bool _isPreview = false)
    {
        float nextValue = Mathf.Clamp01(_sliderValue);
        BeginSlider(_isPreview, nextValue);
    }

    private void BeginSlider(bool _isPreview, float _nextValue)
    {
        curSliderValue = slider.value;
        nextSliderValue = Mathf.Min(1, _nextValue);
        startTime = Time.time;
        // An unchanged value takes the rising path.
        if (nextSliderValue >= curSliderValue)
        {
            AddSliderValue(_isPreview);
        }
        else
        {
            DecreaseSliderValue(_isPreview);
        }
    }

    private void AddSliderValue(bool _isPreview)
    {
        Vector3 value = backgroundScale;
        // The target width is the background's x scale times the value, minus 5 when the bar is
        // full. With a width of 200, a value of 0.5 gives 100 and a value of 1 gives 195.
        float width = value.x * nextSliderValue >= value.x ? value.x * nextSliderValue - 5 : value.x * nextSliderValue;
        if (virtualSprite != null)
        {
            curVirtualScale = virtualSprite.transform.localScale;
            virtualSprite.gameObject.SetActive(isPreviewAlong);
            virtualSprite.transform.localScale = new Vector3(width, curVirtualScale.y, curVirtualScale.z);
        }

        if(nextSliderValue > 0.001f)
        {
            forceground.gameObject.SetActive(true);
            // In preview mode the slider stays still and only the virtual sprite's new width marks
            // the target. A target of 0.001 or less leaves realSkipFlag unchanged.
            realSkipFlag = !_isPreview;
        }
    }

    private void DecreaseSliderValue(bool _isPreview)
    {
        if (virtualSprite != null)
        {
            curVirtualScale = virtualSprite.transform.localScale;
            virtualSprite.gameObject.SetActive(isPreviewAlong);  
        }
        // On a fall the slider drops at once. The virtual sprite then shrinks from its old scale
        // over MoveTime.
        slider.value = nextSliderValue;
        nextVirtualScale = new Vector3(forceground.transform.localScale.x, curVirtualScale.y, curVirtualScale.z);
        startTime = Time.time;
        virtualSkipFlag = !_isPreview;
    }
}
