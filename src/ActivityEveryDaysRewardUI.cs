/*
 * Shows one reward box: its required activity value, an open or closed lid, and an effect and red
 * dot when it can be claimed. Refresh stores the box data and sets the visuals from its state, and
 * a click hands that same data to the treasure book manager.
 */
using UnityEngine;

public class ActivityEveryDaysRewardUI : MonoBehaviour
{
    /// <summary>
    /// 活跃值
    /// </summary>
    public UILabel activityDot;
    /// <summary>
    /// 开
    /// </summary>
    public GameObject openObj;
    /// <summary>
    /// 关
    /// </summary>
    public GameObject closeObj;
    /// <summary>
    /// 特效
    /// </summary>
    public GameObject effect;
    /// <summary>
    /// 红点
    /// </summary>
    public GameObject pointGo;


    protected ActivityEveryDaysRewardData curData;


    private void Awake()
    {
        UIEventListener.Get(this.gameObject).onClick = ClickeBox;
    }
	void OnEnable () 
    { 
	}
	void OnDisable()
    { 
	}
    public void Refresh(ActivityEveryDaysRewardData _data)
    {
        if (_data == null)
        {
            Debug.LogError("_data为Null");
            return;
        }
        // Kept for the click handler. Below, only Got shows the open lid, CannotGet and CanGet
        // show the closed one, and None shows neither.
        curData = _data;
        // 需要的活跃度
        if (activityDot != null) activityDot.text = _data.NeedActiviyDot.ToString();
        // 开盖
        if (openObj != null)
            openObj.gameObject.SetActive(_data.CurState == ActivityEveryDaysRewardData.State.Got);
        // 关盖
        if (closeObj != null)
            closeObj.gameObject.SetActive(_data.CurState == ActivityEveryDaysRewardData.State.CannotGet||_data.CurState == ActivityEveryDaysRewardData.State.CanGet);
        // 可以领取时的特效功能
        if (effect != null) effect.gameObject.SetActive(_data.CurState == ActivityEveryDaysRewardData.State.CanGet);
        // 红点
        if (pointGo != null) pointGo.SetActive(_data.CurState == ActivityEveryDaysRewardData.State.CanGet);
    }

    protected void ClickeBox(GameObject _obj)
    {
        // Before the first Refresh curData is null and is passed on as null.
        GameCenter.treasureBookMng.ClickRewardBox(curData);
    }
}
