/*
 * Renders one battlefield entry in a list from a BattleFieldInfo record. CreateNew instantiates
 * the prefab under a parent and calls SetData, which first hides the type-dependent parts through
 * SetAllFalse and then turns on only those that fit the battle's type, open state, level gate and
 * opening mode. Fixed-time battles show a weekday or time-slot label and a countdown to the start
 * hour. Rolling-time battles show a countdown built from the server's remaining seconds, corrected
 * by the passTime snapshot. When either timer expires it asks the battle field manager for fresh
 * use counts, and clicking the entry fires the supplied callback with the info record as the
 * listener's parameter.
 */
using UnityEngine;
using System;

/// <summary>
/// 单个战场
/// </summary>
public class BattleItemUI : MonoBehaviour
{
    //{
    //"name":"战场名字"  , 				  <battleName>^<label>battleName</label>
    //"openTimeObj":当天开启时间投放父体    <openTimeObj>
    //"weeksLab":"每周六、日开启",		       <weeksLab>^<Label>weeksLab</Label>
    //"timeSlotLab":"",                     <timeSlotLab>^<Label>timeSlotLab</Label>
    //"openTimer":开启时间",		            <openTimer>^<UITimer_JJYTimeOpenFinishTipTimerTwo>
    //"rollTimeObj":滚动时间投放父体         <rollTimeObj>
    //"timeToStartLab":"开战倒计时",		    <timeToStartLab>
    //"timeToEndLab":"战场剩余时间",		    <timeToEndLab>
    //"battleTimer":计时器",		            <battleTimer>^<UITimer_JJYTimeOpenFinishTipTimer>
    //"openState":"开放",	                <openState>
    //"closeState":"未开放",	            <closeState>
    //"matching":"匹配中", 				   <matching>
    //"openLevel": "9",					openLevel
    //"playerNum": "30/30",				<playerNum>^<Label>playerState</Label>
    //"pvpPlayObj":"天",				     <pvpPlayObj>
    //"pvpRedNum":"10",				     <pvpRedNum>
    //"pvpblueNum":"10",				   <pvpblueNum>
    //"freeNum": "1/5 次",				    <freeNum>
    //"battleObj":""          			    <battleObj>
    //"battleTypeObjs":战场类型父体        <battleTypeObjs>
    //"pvpPeopleObj":"pvp人数父体",          <pvpPeopleObj>
    //"pvePeopleObj":"pve人数父体"           <pvePeopleObj>
    //"additionalObj":"附属状态"             <additionalObj>
    //"rewardDoubelObj":"奖励翻倍图标"       <rewardDoubelObj>
    //}
    public UILabel battleName;            //战场名字
    /// <summary>
    /// Indexed by battle type in SetData: 0 for Brawling, 1 for Camp, 2 for Cooperation;
    /// SetAllFalse hides all three before one of them is shown.
    /// </summary>
    public GameObject[] battleTypeObjs = new GameObject[3];        //战场类型
    public GameObject openTimeObj;      //开启时间投放体
    public UILabel weeksObj;
    public UILabel timeSlotLab;
    public UITimer openTimer;           //开启时间
    public GameObject rollTimeObj;      //滚动时间投放体
    public GameObject timeToStartLab;   //开战倒计时
    public GameObject timeToEndLab;     //战场剩余时间
    public UITimer battleTimer;         //战场倒计时
    public GameObject openState;        //开启状态
    public GameObject closeState;       //结束状态
    public GameObject matching;         //匹配中
    public UILabel openLevel;           //开启等级
    public UILabel playerNum;           //战场人数
    public GameObject pvpPlayObj;           //战场阵营投放体
    public UILabel pvpRedNum;               
    public UILabel pvpblueNum;
    /// <summary>
    /// Receives a SetGray component, added on demand in SetData, which greys this subtree while the
    /// battle is not open.
    /// </summary>
    public GameObject grayFatherObj;    //控制灰度父体
    public UILabel freeNum;             //免费次数
    public GameObject battleObj;        //战场
    public GameObject pvpPeopleObj;     //pvp人数投放体
    public GameObject pvePeopleObj;     //pve人数投放体
    public GameObject additionalObj;    //附加状态（非主场，继续战斗）
    public GameObject rewardDoubelObj;  //奖励翻倍

    /// <summary>
    /// Remaining free entries, total times minus used times; it can be zero or negative, and it is
    /// coloured red whenever it is not positive.
    /// </summary>
    protected int freetimes;            //免费次数
    /// <summary>
    /// Time.time snapshot in whole seconds, taken in Awake and reset after each timeout request
    /// and whenever a new remaining time arrives;
    /// the rolling countdown subtracts the seconds elapsed since then from the server's remaining
    /// time.
    /// </summary>
    protected int passTime;             //时间差
    /// <summary>
    /// Counts the refresh requests fired by the rolling countdown. It is capped at three and reset
    /// only in Awake, so an item stops asking after three timeouts in its lifetime.
    /// </summary>
    protected int askInfoTimes;         //请求数据的次数
    /// <summary>
    /// Last info object shown in rolling mode, compared by reference to decide whether passTime
    /// should restart.
    /// </summary>
    private BattleFieldInfo lastRollingInfo;

    /// <summary>
    /// Logs each missing prefab reference but carries on; SetData checks most of these fields for
    /// null again before use. The passTime snapshot taken here is the one the first rolling-mode
    /// SetData uses, because lastRollingInfo is still null then.
    /// </summary>
    private void Awake()
    {
        if (battleName == null)
        {
            Debug.LogError("单个的战场battleName预制引用丢失");
        }
        if (openTimeObj == null)
        {
            Debug.LogError("单个的战场openTimeObj预制引用丢失");
        }
        if (rollTimeObj == null)
        {
            Debug.LogError("单个的战场rollTimeObj预制引用丢失");
        }
        if (matching == null)
        {
            Debug.LogError("单个的战场matching预制引用丢失");
        }
        if (openLevel == null)
        {
            Debug.LogError("单个的战场openLevel预制引用丢失");
        }
        if (playerNum == null)
        {
            Debug.LogError("单个的战场playerNum预制引用丢失");
        }
        if (freeNum == null)
        {
            Debug.LogError("单个的战场freeNum预制引用丢失");
        }
        if (battleObj == null)
        {
            Debug.LogError("单个的战场battleObj预制引用丢失");
        }
        passTime = (int)Time.time;
        askInfoTimes = 0;
    }

    /// <summary>
    /// 填充数据  
    /// </summary>
    public void SetData(BattleFieldInfo _info, UIEventListener.VoidDelegate _callback)
    {
        // A null info leaves the item untouched, including its old callback and running timers.
        if (_info != null)
        {
            // Hides the type-specific parts first, so reusing the item for another battle type
            // leaves none of the previous type's elements visible.
            SetAllFalse();

            if (battleName != null)
            {
                battleName.text = _info.BattleName;
            }

            if (additionalObj != null)
            {
                additionalObj.SetActive(_info.HasAdditional);
            }

            // Example: Times 5 with BattleUseTimes 2 gives 3, shown as a green 3 over a green 5;
            // with all 5 used the left number turns red. The bracketed codes are NGUI colour tags,
            // and [-] restores the previous colour.
            freetimes = _info.Times-_info.BattleUseTimes;
            if (freeNum != null)
            {
                if (freetimes > 0)
                {
                    freeNum.text = "[33ef1f]" + freetimes + "[-] / [33ef1f]" + _info.Times;
                }
                else
                {
                    freeNum.text = "[ef331f]" + freetimes + "[-] / [33ef1f]" + _info.Times;
                }
            }

            // BattleState true means open: the grey overlay is applied only to closed battles, and
            // openState and closeState are always set opposite to each other.
            SetGray set_gray = grayFatherObj.GetComponent<SetGray>();
            if (set_gray == null)
            {
                set_gray = grayFatherObj.AddComponent<SetGray>();
            }
            set_gray.SetUIGray(!_info.BattleState);

            if (openState != null)
            {
                openState.SetActive(_info.BattleState);
            }
            if (closeState != null)
            {
                closeState.SetActive(!_info.BattleState);
            }

            switch (_info.BattleType)
            {
                case BattleFieldType.Brawling:
                    if (battleTypeObjs[0] != null)
                    {
                        battleTypeObjs[0].SetActive(true);
                    }

                    if (playerNum != null)
                    {
                        playerNum.gameObject.SetActive(true);
                        playerNum.text = _info.PlayerNum + string.Empty;
                    }

                    if (pvpPeopleObj != null)
                    {
                        pvpPeopleObj.SetActive(true);
                    }
                    break;
                case BattleFieldType.Camp:
                    if (battleTypeObjs[1] != null)
                    {
                        battleTypeObjs[1].SetActive(true);
                    }

                    if (pvpPlayObj != null)
                    {
                        pvpPlayObj.SetActive(true);

                        if (pvpRedNum != null)
                        {
                            // Camp splits the player count between the two sides by integer
                            // division, so 30 gives 15 and 15, and an odd 31 also gives 15 on each
                            // side.
                            pvpRedNum.text = "[EE0000]" + _info.PlayerNum/2;
                        }
                        if (pvpblueNum != null)
                        {
                            pvpblueNum.text = "[00B2EE]" + _info.PlayerNum/2;
                        }
                    }
                    if (pvpPeopleObj != null)
                    {
                        pvpPeopleObj.SetActive(true);
                    }
                    break;
                case BattleFieldType.Cooperation:
                    if (battleTypeObjs[2] != null)
                    {
                        battleTypeObjs[2].SetActive(true);
                    }

                    if (playerNum != null)
                    {
                        playerNum.gameObject.SetActive(true);
                        playerNum.text = _info.PlayerNum + string.Empty;
                    }
                    if (pvePeopleObj != null)
                    {
                        pvePeopleObj.SetActive(true);
                    }
                    break;
                default:
                    break;
            }


            // Matching is hidden by default and turned back on further down only when the player
            // meets the level and this battle's ID is in the match list.
            if (matching != null)
            {
                matching.SetActive(false);
            }
            // Players below the required level skip all timer and matching logic and see only the
            // red level requirement in the else branch.
            if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= _info.Level)
            {
                if (openLevel != null)
                {
                    // Once the level is met the label is hidden, although its text is still
                    // updated.
                    openLevel.gameObject.SetActive(false);
                    openLevel.text = "[7CFC00]" + _info.Level;
                }

                //开启时间
                if (_info.OpenType == (int)BattleOpenType.FixedTime)
                {
                    if (openTimeObj != null)
                    {
                        openTimeObj.SetActive(true);
                    }

                    bool isToday = false;
                    // DayOfWeek counts Sunday as 0; remapping it to 7 gives Monday 1 to Sunday 7,
                    // the scale that Days is compared against.
                    int weekday = (int)DateTime.Now.DayOfWeek;
                    if (weekday == 0)
                    {
                        weekday = 7;
                    }

                    for (int i = 0; i < _info.Days.Count;i++ )
                    {
                        if (_info.Days[i] == weekday)
                        {
                            isToday = true;
                        }
                    }
                    // The weekday text shows on other days and the start-end slot shows on a
                    // listed day, so exactly one of the two labels is visible.
                    if (weeksObj != null)
                    {
                        weeksObj.gameObject.SetActive(!isToday);
                        weeksObj.text = _info.DaysText;
                    }
                    if (timeSlotLab != null)
                    {
                        timeSlotLab.gameObject.SetActive(isToday);
                        timeSlotLab.text = _info.StartTime + "-" +_info.EndTime;
                    }
                    if (openTimer != null)
                    {
                        // Only the part before the first colon is parsed, so the start minutes are
                        // ignored and the countdown runs to the top of the start hour.
                        string[] numbers = _info.StartTime.Split(new Char[] { ':' });//将数值和单位分开,分别读取
                        int _hour = int.Parse(numbers[0]);
                        int nowHour = GameCenter.mainPlayerMng.TimeDate.Hour;
                        // No countdown is started once the start hour has been reached or passed.
                        if (nowHour < _hour)
                        {
                            // Seconds left until the start hour. Example: now 13:20:15 with start
                            // hour 15 gives 1*3600 + 39*60 + 45 = 5985, which is exactly 1h39m45s.
                            int time_s = (_hour - nowHour - 1) * 3600 + (59 - GameCenter.mainPlayerMng.TimeDate.Minute) * 60 + (60 - GameCenter.mainPlayerMng.TimeDate.Second);
                            // StartTimer takes an end point on the realtimeSinceStartup clock
                            // rather than a duration, which is why the current clock value is
                            // added.
                            openTimer.StartTimer(time_s + (int)Time.realtimeSinceStartup + 10);//默认增加10秒的时间,防止时间没有刷新
                            openTimer.onTimeOut = (x) =>
                            {
                                GameCenter.battleFieldMng.C2S_RequestBattleUseNum();
                            };
                        }
                    }
                }

                if (_info.OpenType == (int)BattleOpenType.RollingTime)
                {
                    //战场时间
                    if (rollTimeObj != null)
                    {
                        rollTimeObj.SetActive(true);
                    }
                    if (timeToStartLab != null)
                    {
                        timeToStartLab.SetActive(!_info.BattleState);
                    }

                    if (timeToEndLab != null)
                    {
                        timeToEndLab.SetActive(_info.BattleState);
                    }

                    // A different info object means fresh server data, so elapsed time restarts
                    // from now. When the same object is shown again, the older snapshot is kept so
                    // that its remaining time is not counted down twice.
                    if (lastRollingInfo != null && lastRollingInfo != _info)
                    {
                        passTime = (int)Time.time;
                    }
                    lastRollingInfo = _info;
                    // Example: BattleTimeLeft 120, with the same object redrawn 30 seconds after
                    // the snapshot, gives passDalta 30, so the timer ends 90 seconds from now.
                    int passDalta = (int)Time.time - passTime;

                    battleTimer.StartTimer(_info.BattleTimeLeft + (int)Time.realtimeSinceStartup - passDalta); 
                    // Each expiry asks for new data and restarts the snapshot, but only for the
                    // first three expiries of this item.
                    battleTimer.onTimeOut = (x) =>
                    {
                        if (askInfoTimes < 3)
                        {
                            GameCenter.battleFieldMng.C2S_RequestBattleUseNum();
                            passTime = (int)Time.time;
                            askInfoTimes++;
                        }
                    };
                }

                //战场报名中
                if (GameCenter.dungeonMng.MatchBattleIDList.Count != 0)
                {
                    // A battle in the match list shows the matching mark. If that battle has
                    // closed in the meantime, the mark is removed again and a cancel request for
                    // its ID is sent.
                    if (GameCenter.dungeonMng.MatchBattleIDList.Contains(_info.ID) && matching != null)
                    {
                        matching.SetActive(true);
                    }

                    if (_info.BattleState == false && GameCenter.dungeonMng.MatchBattleIDList.Contains(_info.ID))
                    {
                        if (matching != null)
                        {
                            matching.SetActive(false);
                        }

                        GameCenter.battleFieldMng.C2S_CancleBattleMatch((ulong)_info.ID);
                    }
                }
            }
            else
            {
                // Level not reached: the requirement is shown in red, and all time and matching
                // parts stay hidden.
                if (openLevel != null)
                {
                    openLevel.gameObject.SetActive(true);
                    openLevel.text = "[EE5B5BFF]" + _info.Level;
                }
            }


            if (rewardDoubelObj != null)
            {
                // Shown whenever the activity manager reports a current reward-double activity,
                // whatever this battle's type or state.
                rewardDoubelObj.SetActive(GameCenter.gmActivityMng.CurHasRewardDoubleAct());
            }
            if (battleObj != null)
            {
                //中转
                UIEventListener.Get(battleObj).onClick -= _callback;
                // Together with the removal just above, this keeps a single subscription of the
                // callback when SetData runs again on the same item. The info becomes the
                // listener's parameter for the click handler.
                UIEventListener.Get(battleObj).onClick += _callback;
                UIEventListener.Get(battleObj).parameter = _info;
            }
        }
    }

    /// <summary>
    /// Hides playerNum, the three type markers, the weekday label, the camp counts and the time and
    /// people containers, so SetData can then show only those that apply.
    /// </summary>
    protected void SetAllFalse()
    {
        if (playerNum != null)
        {
            playerNum.gameObject.SetActive(false);
        }
        for (int i = 0; i < battleTypeObjs.Length;i++)
        {
            if (battleTypeObjs[i] != null)
            {
                battleTypeObjs[i].SetActive(false);
            }
        }
        if (weeksObj != null)
        {
            weeksObj.gameObject.SetActive(false);
        }
        if (pvpPlayObj != null)
        {
            pvpPlayObj.SetActive(false);
        }
        if (openTimeObj != null)
        {
            openTimeObj.SetActive(false);
        }
        if (rollTimeObj != null)
        {
            rollTimeObj.SetActive(false);
        }
        if (pvpPeopleObj != null)
        {
            pvpPeopleObj.SetActive(false);
        }
        if (pvePeopleObj != null)
        {
            pvePeopleObj.SetActive(false);
        }
    }






    /// <summary>
    /// 开启方式
    /// </summary>
    public enum BattleOpenType
    {
        /// <summary>
        /// Matched against the integer OpenType of BattleFieldInfo; any other value shows neither
        /// time block.
        /// </summary>
        FixedTime = 1,
        RollingTime = 2,
    }


    /// <summary>
    /// 创建战场UI
    /// </summary>
    public static BattleItemUI CreateNew(BattleFieldInfo _refData, Transform _parent, UIEventListener.VoidDelegate _callback)
    {
        GameObject obj = null;

        // Loads the item prefab from the GUI resources, parents it and resets its local position
        // and scale. It adds BattleItemUI if the prefab lacks one and fills the item at once
        // through SetData.
        UnityEngine.Object prefab = exResources.GetResource(ResourceType.GUI, "BattleField/Single_Battlefield_p11");
        obj = Instantiate(prefab) as GameObject;
        prefab = null;

        obj.transform.parent = _parent;
        obj.SetActive(true);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;

        BattleItemUI script = obj.GetComponent<BattleItemUI>();
        if (script == null)
        {
            script = obj.AddComponent<BattleItemUI>();
        }
        script.SetData(_refData,_callback);

        return script;
    }
}
