/*
 * One tab of the achievement window, bound to an AchieveTotalInfo.Type. When its UIToggle turns
 * on, it asks AchievementWnd to switch to that type's sub-window. While enabled, it listens to the
 * achievement manager's events and shows a red tip whenever that type has claimable rewards. The
 * None type acts as the total tab: it is selected on enable and also lights its tip when the
 * overall achievement level can go up.
 */
using UnityEngine;

public class AchieveToggle : MonoBehaviour {

    public AchieveTotalInfo.Type type;

    public GameObject redTip;

    public UILabel frontName;
    public UILabel backName;

    public AchievementWnd achievementWnd;


    /// <summary>
    /// Looked up from config on every access, so it is null for a type without a config entry.
    /// </summary>
    protected AchieveTypeRef curTypeRef
    {
        get { return ConfigMng.Instance.GetAchieveTypeRef((int)type); }
    }

    protected UIToggle curtoggle;

    void Awake()
    {
        curtoggle = this.gameObject.GetComponent<UIToggle>();
        if(curtoggle != null)
        {
            EventDelegate.Set(curtoggle.onChange, SwitchToSubWnd);
        }

    }

	void OnEnable () {
        Init();
        //红点刷新delegate
        if (GameCenter.achievementMng == null)
        {
            Debug.LogError("成就管理类有问题找雷纯文");
            return;
        }
        // OnDisable removes new delegates of the same method on this object, which compare equal
        // to these, so the handlers are detached there.
        GameCenter.achievementMng.UpdateCanGetRewardAchieveDicEvent += new System.Action(RefreshRedTip);

        GameCenter.achievementMng.GetAchieveTotalDatEvent += new System.Action(RefreshRedTip);
	}

    void OnDisable()
    {
        if (GameCenter.achievementMng == null)
        {
            Debug.LogError("成就管理类有问题找雷纯文");
            return;
        }
        GameCenter.achievementMng.UpdateCanGetRewardAchieveDicEvent -= new System.Action(RefreshRedTip);

        GameCenter.achievementMng.GetAchieveTotalDatEvent -= new System.Action(RefreshRedTip);
    }

    void Init()
    {
        //隐藏红点
        redTip.SetActive(false);


        TextReplaceConfigRef achieveNameRef = ConfigMng.Instance.GetTextReplaceConfigRef(62);
        TextReplaceConfigRef achievekindNameRef = ConfigMng.Instance.GetTextReplaceConfigRef(63);
        if(achieveNameRef != null && achievekindNameRef != null)
        {
            // Fallback names from text config; Refresh below overwrites them whenever the type has
            // its own config entry.
            frontName.text = type == AchieveTotalInfo.Type.None ? achieveNameRef.textReplace : achievekindNameRef.textReplace;
            backName.text = type == AchieveTotalInfo.Type.None ? achieveNameRef.textReplace : achievekindNameRef.textReplace;
        }

        
        if(type == AchieveTotalInfo.Type.None)
        {
            curtoggle.value = true;
        }
        Refresh();
        RefreshRedTip();
    }

    void Refresh()
    {
        //渲染
        if(curTypeRef != null)
        {
            frontName.text = "[b]" + curTypeRef.achieveTypeName;
            backName.text = "[b]" + curTypeRef.achieveTypeName;
        }
    }

    void RefreshRedTip()
    {
        int num = 0;
        if(GameCenter.achievementMng == null)
        {
            Debug.LogError("成就管理类有问题找雷纯文");
            return;
        }
        if(GameCenter.achievementMng.canGetRewardAchieveDic.ContainsKey(type))
        {
            num = GameCenter.achievementMng.canGetRewardAchieveDic[type];
        }
        //如果居然成就里面有东西或者自己的总成就是可以升级的
        redTip.SetActive(num > 0 || (type == AchieveTotalInfo.Type.None && GameCenter.achievementMng.CurAchieveCanUpLevel));
    }

    protected void SwitchToSubWnd()
    {
        // onChange fires on both checking and unchecking, so only the toggle turning on switches
        // the window.
        if(curtoggle != null && curtoggle.value)
        {
            achievementWnd.SwitchToSubWnd(type);
        }
    }
}
