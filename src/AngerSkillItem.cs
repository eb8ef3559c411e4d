/*
 * Drives two NGUI sliders for the special-skill anger bar. SetAngerItemData shows the player's
 * current anger as a fraction of the configured maximum and lights the shine object once the bar
 * is full. SetSlider starts a countdown that Update drains once per second until the using slider
 * empties and hides. Awake has to run before SetSlider, because the countdown rate comes from the
 * maximum and the duration that Awake caches.
 */
using UnityEngine;

/// <summary>
/// 必杀技怒气条
/// </summary>
public class AngerSkillItem : MonoBehaviour
{

    public UISlider angerSlider;
    public UISpriteEx angerIcon;
    public GameObject shineGo;

    public UISlider usingSlider;

    /// <summary>
    /// 进度条控制
    /// </summary>
    #region
    protected bool isUpdate;
    protected float startTime;
    protected float maxTime;             //totalTime
    protected float curSecondsReduce;    //  0/s
    protected float maxAngerPoint;       //   300
    protected float curHaveHowPoint;     //   100
    #endregion
    /// <summary>
    /// Both values come from ConfigMng parameters, and a missing parameter leaves the value at 0.
    /// </summary>
    void Awake()
    {
        ParaConfigRef paraMaxPointRef = ConfigMng.Instance.GetParaRef(1046);
        maxAngerPoint = paraMaxPointRef != null ? paraMaxPointRef.val : 0;

        ParaConfigRef maxTimeRef = ConfigMng.Instance.GetParaRef(1047);
        maxTime = maxTimeRef != null ? maxTimeRef.val : 0;
    }
    public void SetAngerItemData()
    {
        // Re-reads the maximum instead of using the cached field, so the display follows the
        // config as it is at call time.
        ParaConfigRef maxAngerPoint = ConfigMng.Instance.GetParaRef(1046);
        float pointMax = maxAngerPoint != null ? maxAngerPoint.val : 0;
        int curPoint = GameCenter.mainPlayerMng.MainPlayerInfo.AngerPoint;
        if (angerSlider != null)
        {
            // Example: 150 of 300 gives a slider value of 0.5 with the shine hidden, and 300 or
            // more lights the shine.
            angerSlider.value = curPoint / pointMax;
        }
        if (shineGo != null)
        {
            shineGo.SetActive(curPoint >= pointMax);
        }
        
    }

    public void SetSlider()
    {
        // Starts the countdown with a full bar. The drain per tick is the maximum divided by the
        // duration, so 300 points over 10 gives 30 per tick and 10 ticks to empty.
        isUpdate = true;
        //--------计算
        curSecondsReduce = maxAngerPoint / (maxTime);
        curHaveHowPoint = maxAngerPoint;
        startTime = Time.time;
        //显示
        if (usingSlider != null)
        {
            usingSlider.gameObject.SetActive(true);
            usingSlider.value = 1;
        }
    }

    void Update()
    {
        if (isUpdate)
        {
            // Resetting startTime on each tick measures the next second from this tick, so at most
            // one step is taken per frame, whatever the frame rate.
            if (Time.time - startTime >= 1)
            {
                startTime = Time.time;
                //显示刷新
                if (usingSlider != null)
                {                    
                    curHaveHowPoint -= curSecondsReduce;
                    // Example: after the third tick of 30 on a 300 bar, 210/300 sets the slider to
                    // 0.7.
                    usingSlider.value = curHaveHowPoint / maxAngerPoint;
                }
            }
            // Once the points reach zero or below, the countdown stops and the slider stays hidden
            // until SetSlider runs again.
            if (curHaveHowPoint <= 0)
            {
                isUpdate = false;
                if (usingSlider != null)
                {
                    usingSlider.gameObject.SetActive(false);
                }
                
            }
        }
       
    }
}
