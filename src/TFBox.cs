/*
 * Models the royal boxes. TFBoxServerData copies one network entry, TFBoxInfo turns it into a
 * state plus config data, remaining time and fees, and TFBoxUI draws one box slot. UpdateData or
 * the constructor maps the raw server state through the CurState setter, which raises
 * CurStateChangeEvent. TFBoxUI subscribes to that event in Refresh so the slot redraws on each
 * change. For a processing box, TFBoxUI also starts a countdown and sets the state to Open itself
 * when it ends. Selecting a slot reports its TFBoxInfo through SelectToggleEvent to the listening
 * window.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 天狐宝箱具体信息
/// </summary>
public class TFBoxInfo {

    /// <summary>
    /// 每开启时间缩减消耗钻石数量
    /// </summary>
    public static int diamondEveryMinite = 10;
    public TFBoxServerData serverData;        //服务器给的信息
    public RoyalBoxRef localData;             //读出来的本地信息
    public RoyalBoxRef curRef;
    /// <summary>
    /// Loads the config row for serverData.type on first read and caches it. On a miss it logs and
    /// returns null, and the next read tries again.
    /// </summary>
    public RoyalBoxRef CurRef {
        get {
            if(curRef == null) {
                curRef = ConfigMng.Instance.GetRoyalBoxRef((int)serverData.type);
            }
            if(curRef == null) {
                UnityEngine.Debug.LogError("找不到类型为" + (int)serverData.type + "的静态数据");
            }
            return curRef;
        }
    }                     //当前实际使用的信息
    public System.Action<TFBoxInfo> CurStateChangeEvent;    //当状态被修改时触发
    public void UpdateData(TFBoxServerData _data) {
        serverData = _data;
        // Assigning through CurState fires CurStateChangeEvent, so listeners redraw after every
        // server update.
        CurState = SetState(_data);
    }
    /// <summary>
    /// 当前状态
    /// </summary>
    public enum State {

        /// <summary>
        /// 正在开启中
        /// </summary>
        Processing ,

        /// <summary>
        /// 正在锁定中
        /// </summary>
        Lock ,

        /// <summary>
        /// 可以开启
        /// </summary>
        Open ,
    }
    protected State curState;
    public State CurState {
        get { return curState; }
        // The event is raised on every assignment, even when the value is unchanged.
        set {
            curState = value;
            if(CurStateChangeEvent != null) {
                CurStateChangeEvent(this);
            }

        }
    }
    /// <summary>
    /// 宝箱品质
    /// </summary>
    public enum Type {
        Commone = 1,      //普通的	白色
        Sliver = 2,       //银	绿色
        Gold = 3,          //金	蓝
        Super = 4,        //超级极品
    }
    protected Type curType;
    public Type CurType {
        get { return curType; }
    }

    public TFBoxInfo() {
    }

    /// <summary>
    /// 通过服务器信息转换成当前信息
    /// </summary>
    /// <param name="_data"></param>
    public TFBoxInfo(TFBoxServerData _data) {
        serverData = _data;
        CurState = SetState(_data);
    }

    /// <summary>
    /// Server codes differ from the enum order. 0 maps to Lock (enum value 1), 1 maps to Processing
    /// (0), 2 maps to Open (2), and any other code falls back to Lock.
    /// </summary>
    protected State SetState(TFBoxServerData _data) {
        //state 0为锁定；1为开启中；2为已开启可解锁；
        switch(_data.state) {
            case 0:
                return State.Lock;
            case 1:
                return State.Processing;
            case 2:
                return State.Open;
            default:
                return State.Lock;
        }
    }
    /// <summary>
    /// 剩余开启时间
    /// </summary>
    public int RemainTime {
        get {
            int curTime = GameCenter.mainPlayerMng.CurTime;
            int remainTime = 0;
            // Two extra seconds are taken off before clamping. For example, getTime 1000 and
            // CurTime 900 give 98. Any negative result is lifted to 0, so a box whose time has
            // passed reports 0.
            remainTime = (int)serverData.getTime - curTime - 2;//实际开启-当前时间=剩余时间；
            remainTime = Mathf.Clamp(remainTime , 0 , (int)serverData.getTime - curTime);
            return remainTime;
        }
    }

    /// <summary>
    /// 快速解锁需要消耗的时间
    /// </summary>
    public string LockTime {
        get {
            // Adds needtime multiplied by 3600 to the current time and formats the sum as a clock
            // string, which TFboxWnd passes to the unlock notification.
            return TimeStamp.TimeToElectronicString(GameCenter.mainPlayerMng.CurTime + CurRef.needtime * 3600);
        }
    }
    /// <summary>
    /// 快速解锁费用
    /// </summary>
    public int QuicklyFee
    {
        get {
            if(CurState == State.Processing) {
                // While processing, the fee is the remaining minutes rounded up, so 98 seconds
                // costs 2. Otherwise it is needtime*60, one unit per minute of the full duration.
                return Mathf.CeilToInt(RemainTime / 60f);
            }
            return CurRef.needtime * 60;
        }
    }
    public List<EquipmentInfo> Reward {
        get {
            // Rewards are resolved from rewardID for the main player's profession.
            List<EquipmentInfo> ls = GameCenter.mainPlayerMng.MainPlayerInfo.GetRewardListAlongProf(CurRef.rewardID);
            return ls;
        }
    }
}
/// <summary>
/// 服务器数据
/// </summary>
public class TFBoxServerData {
    public uint id;                 //宝箱ID
    public uint type;               //宝箱类型	对应quality
    public uint getTime;            //如果只能为0是开启状态
    public uint state;              //0为锁定；1为开启中；2为已开启可解锁；
    /// <summary>
    /// Copies the four fields of one royal_box_list message.
    /// </summary>
    public TFBoxServerData(st.net.NetBase.royal_box_list _data) {
        id = _data.royal_box_id;
        type = _data.royal_box_type;
        getTime = _data.royal_box_final_time;
        state = _data.royal_box_state;
    }
}
/// <summary>
/// 天狐宝箱单个
/// </summary>
public class TFBoxUI : MonoBehaviour {
    /// <summary>
    /// Indexed by State value: element 0 is for Processing, 1 for Lock and 2 for Open.
    /// </summary>
    public GameObject[] curState;                             //每种状态下的对应物体
    public UISprite icon;                                     //单个icon
    public UILabel nameLabel;                             //宝箱名字
    public UITimer timer;                                 //倒计时
    public UILabel remainTime;
    public GameObject haveObj;                            //有数据时显示
    public GameObject noneObj;                            //没有数据的时候显示
    public GameObject effectObj;                          //选中后的特效

    protected TFBoxInfo curInfo;
    public TFBoxInfo CurInfo {
        protected get { return curInfo; }
        // Every assignment redraws the slot, including null, which shows the empty look.
        set {
            curInfo = value;
            Refresh();
        }
    }

    public System.Action<TFBoxInfo> SelectToggleEvent;

    /// <summary>
    /// 设置toggle选中
    /// </summary>
    /// <param name="_index">准备被选中第几个宝箱</param>
    public void SetToggleSelect(int _index) {
        // Only index 0 acts, so a window refresh with no selection preselects the first slot and
        // lights its effect.
        if(_index == 0) {
            if(this != null && gameObject.activeSelf) {
                UIToggle toggle = GetComponent<UIToggle>();
                if(toggle != null) {
                    toggle.value = true;
                }
                if(effectObj != null) {
                    effectObj.SetActive(true);
                }
            }
            else {
                if(effectObj != null) {
                    effectObj.SetActive(false);
                }
            }
        }
    }

    void OnEnable() {
    }

    void OnDisable() {
        
        if(CurInfo != null) {
            // Unsubscribing here stops a hidden slot from reacting to state changes of its info.
            CurInfo.CurStateChangeEvent -= RefreshState;
        }
    }

    void Refresh() {
        if(CurInfo == null) {
            if(haveObj != null) {
                haveObj.SetActive(false);
            }
            if(noneObj != null) {
                noneObj.SetActive(true);
            }
            return;
        }
        else {
            if(haveObj != null) {
                haveObj.SetActive(true);
            }
            if(noneObj != null) {
                noneObj.SetActive(false);
            }
        }

        if(icon!=null)
        icon.spriteName = CurInfo.CurRef.icon;             //更新宝箱图标
        if(nameLabel!=null)
        nameLabel.text = CurInfo.CurRef.boxname;           //更新宝箱名字
        // SetTime may start the countdown and report the selection before the state objects are
        // switched.
        SetTime();
        SetState(CurInfo.CurState);
        if(remainTime!=null)
            remainTime.text = CurInfo.CurRef.needtime.ToString();
        // Removing before adding keeps exactly one RefreshState subscription, even when Refresh
        // runs repeatedly with the same info.
        CurInfo.CurStateChangeEvent -= RefreshState;
        CurInfo.CurStateChangeEvent += RefreshState;
    }

    void SetState(TFBoxInfo.State _state) {
        for(int i = 0;i < curState.Length;i++) {
            if(curState[i] != null) {
                curState[i].gameObject.SetActive((int)_state == i);
            }
        }
    }

    void SetTime() {
        if(CurInfo != null) {
            if(CurInfo.CurState == TFBoxInfo.State.Processing && CurInfo.RemainTime >= 0 && timer != null) {
                // The timer gets an end point on the realtimeSinceStartup clock: the remaining
                // seconds plus the current reading. On timeout the state becomes Open, which
                // raises CurStateChangeEvent and reaches RefreshState.
                timer.StartTimer(CurInfo.RemainTime + (int)Time.realtimeSinceStartup);
                timer.onTimeOut = (x) => {
                    CurInfo.CurState = TFBoxInfo.State.Open;
                };
            }
            SetToggle();

        }
    }

    void SetToggle() {
        // this != null uses Unity's destroyed-object comparison, so a destroyed slot does nothing.
        if(this != null && gameObject.activeSelf) {
            UIToggle toggle = GetComponent<UIToggle>();
            if(toggle != null) {
                SelectToggle(toggle);
            }
        }
    }

    void RefreshState(TFBoxInfo _info) {
        if(CurInfo == null) {
            Debug.LogError("CurInfo = null");
            return;
        }
        SetState(CurInfo.CurState);
        SetToggle();
    }
    /// <summary>
    /// 选中/取消选中聪消息
    /// </summary>
    /// <param name="_toggle"></param>
    public void SelectToggle(UIToggle _toggle) {
        // Only a toggle that is on with data behind it lights the effect and reports the info.
        // Every other case clears the effect.
        if(_toggle != null && _toggle.value && CurInfo != null) {
            if(effectObj != null) {
                effectObj.SetActive(true);
            }
            SelectToggleEvent(CurInfo);
        }
        else {
            if(effectObj != null) {
                effectObj.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 打开这个宝库
    /// </summary>
    public void OpenThisBox() {
        if(CurInfo != null && CurInfo.CurState == TFBoxInfo.State.Open) {
            // Only Open boxes send the reward request, using the server id.
            GameCenter.inventoryMng.C2S_AskTFBoxReward((int)CurInfo.serverData.id);
        }
    }
}
