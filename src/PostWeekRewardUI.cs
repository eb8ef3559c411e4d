/*
 * Shows one weekly post reward box, identified by the id set on the component, which is looked up
 * in the config on each access. Clicking claims the reward from the server once the weekly count
 * reaches its condition; otherwise it raises ShowPostRewardEvent to preview the items. FillInfo
 * redraws the box on enable and on each week reward state event.
 */
using UnityEngine;

public class PostWeekRewardUI : MonoBehaviour
{
    public int id;
    public UISprite closed;
    public UISprite opened;
    public UILabel activeNum;
    public GameObject effectObj;
    protected PostWeekRewardRef CurInfo { get { return ConfigMng.Instance.GetPostWeekRewardRef(id); } }

    void Awake()
    {
        UIEventListener.Get(gameObject).onClick = GetReward;
    }

    void GetReward(GameObject _obj)
    {
        int curCount = GameCenter.taskMng.postWeekCount;
        // With condition 5, for example, a count of 5 or more sends the claim request and a count
        // of 4 only previews.
        if (curCount >= CurInfo.condition)
        {
            GameCenter.taskMng.C2S_AskPostWeekReward(CurInfo.id);
        }
        else
        {
            GameCenter.taskMng.ShowPostRewardEvent(CurInfo);
        }
    }

    void OnEnable()
    {
        FillInfo();
        // Removing the handler before adding it keeps at most one subscription.
        GameCenter.taskMng.GetPostWeekRewardStateEvent -= FillInfo;
        GameCenter.taskMng.GetPostWeekRewardStateEvent += FillInfo;
    }

    void OnDisable()
    {
        GameCenter.taskMng.GetPostWeekRewardStateEvent -= FillInfo;
    }

    private void FillInfo()
    {
        if (CurInfo == null)
        {
            return;
        }
        System.Collections.Generic.Dictionary<int, bool> isGotDic = GameCenter.taskMng.postWeekRewardIsGotDic;
        int maxActive = CurInfo.condition;
        int curActive = GameCenter.taskMng.postWeekCount;
        if (effectObj != null)
        {
            // The effect marks a box that can be claimed: its id is not yet in the got dictionary
            // and the count is at least the condition. The closed sprite is not changed here.
            effectObj.SetActive(!isGotDic.ContainsKey(id) && maxActive <= curActive);
        }
        if (opened != null)
        {
            opened.gameObject.SetActive(isGotDic.ContainsKey(id));
        }
        if (activeNum != null)
        {
            activeNum.text = CurInfo.condition.ToString();
        }
    }
}
