/*
 * Fills one activity bar in the daily activity list from an ActivityEveryDaysData and routes its
 * clicks. CreatNew loads the bar prefab, places a copy in a two-column grid under a parent and
 * returns its script. Init then writes the name, type, point reward, progress text and state
 * markers. Clicking the bar raises the treasure book manager's description event, while ClickAcion
 * runs the activity's own action.
 */
using UnityEngine;

public class ActivityEveryDaysSingleUI : MonoBehaviour
{
    /// <summary>
    /// 活动名称
    /// </summary>
    public UILabel activityName;
    /// <summary>
    /// 活动类型
    /// </summary>
    public UILabel activityType;

    /// <summary>
    /// 活跃度
    /// </summary>
    public UILabel activiyDot;

    /// <summary>
    /// 进行中
    /// </summary>
    public GameObject progressGo;
    /// <summary>
    /// 完成
    /// </summary>
    public GameObject finishGo;
    /// <summary>
    /// 没有有效时间
    /// </summary>
    public GameObject notTimeGo;
    /// <summary>
    /// 图标
    /// </summary>
    public UISprite icon;
    /// <summary>
    /// 通用计数UILabel
    /// </summary>
    public UILabel commonCount;
    /// <summary>
    /// 通用计数红点
    /// </summary>
    public GameObject commonCountRedPoint;
    protected ActivityEveryDaysData curData;
    // 资源
    protected static Object prefab = null;
    private void Awake()
    {
        UIEventListener.Get(this.gameObject).onClick = ClickShowDes;
    }
    public void Init(ActivityEveryDaysData _data)
    {
        if (_data == null)
        {
            Debug.LogError("_data=null");
            return;
        }
        curData = _data;
        //活动名称
        if (activityName != null)
        {
            activityName.text = _data.Name;
        }
        //活动类型
        if(activityType != null)
		{
			activityType.text = _data.TypeName;
		}
        //得多点数
        if (activiyDot != null)
		{
			activiyDot.text = _data.GetActivityCount;
		}
        if(commonCount != null)
		{
			commonCount.text = _data.ActoinNumTest;
		}
        if(commonCountRedPoint != null)
        {
            // The red point follows Process alone, while the progress and finish markers below
            // also require today to be an open weekday.
            commonCountRedPoint.SetActive(_data.CurState == ActivityEveryDaysData.State.Process);
        }
        // 图标
        if (icon != null) icon.spriteName = _data.Icon;
        // 进行中
        if (progressGo != null) progressGo.SetActive(_data.CurState == ActivityEveryDaysData.State.Process && _data.IsInWeek);
        // 完成
        if (finishGo != null) finishGo.SetActive(_data.CurState == ActivityEveryDaysData.State.Finish && _data.IsInWeek);
        // Outside the open weekdays only this marker shows, whatever the state.
        if(notTimeGo != null) notTimeGo.SetActive(!_data.IsInWeek);
    }

	public void ClickShowDes(GameObject _go)
	{
		// Nothing happens when no handler is subscribed to the event.
		if (null != GameCenter.treasureBookMng.ClickDesEvent)
		{
			GameCenter.treasureBookMng.ClickDesEvent(curData);
		}
	}
    // 点击执行
    public void ClickAcion()
    {
        if (curData != null)
        {
            curData.Action();
        }
    }
    // 创建新的对象
    public static ActivityEveryDaysSingleUI CreatNew(GameObject _parent,int _index = 0)
    {
        // 为空时的判断
        if (_parent == null)
        {
            Debug.LogError("父组件为空！如果没有父控件，请使用合适的重载方法！");
            return null;
        }
        // 索引化的判断
        if (_index < 0 )
        {
            Debug.LogError("位置序数不能为负数！");
            return null;
        }
        if (prefab == null)
        {
            prefab = exResources.GetResource(ResourceType.GUI, "Day_sign/Single_activebar_p11");
        }
        if (prefab == null)
        {
            Debug.LogError("找不到预制：Day_sign/Single_activebar_p11");
            return null;
        }
        GameObject obj = Instantiate(prefab) as GameObject;
        // Clearing the cached prefab means the next call loads the resource again.
        prefab = null;

        // 设置位置
        Transform parentTransform = _parent.gameObject.transform;
        // Bars form two columns 450 apart with rows 93 apart: index 3 gives x = 3%2*450 = 450 and
        // y = -(3/2)*93 = -93.
        obj.transform.parent = parentTransform;
        // 设置位置
        obj.transform.localPosition = new Vector3(_index % 2 * 450, -(_index / 2) * 93, 0);
        // 设置大小
        obj.transform.localScale = Vector3.one;
        // 脚本引用
        ActivityEveryDaysSingleUI script = obj.GetComponent<ActivityEveryDaysSingleUI>();
        if (script == null)
        {
            Debug.LogError("预制上找不到组件：<ActivityEveryDaysSingleUI>");
            return null;
        }
        return script;
    }
}
