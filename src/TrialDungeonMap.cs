/*
 * Drives the in-dungeon trial HUD: a counter panel chosen by the current scene's dungeon type, an
 * inspire percentage and an experience-buff percentage. Session counters on abilityMng, sceneMng
 * and trialFarmMng are zeroed in Awake, on a successful scene state change and in OnDestroy, so
 * each visit starts counting from zero. OnEnable paints the counter panel and inspire label once
 * and then subscribes the refresh methods to manager events; OnDisable removes those
 * subscriptions. Start paints the buff label and runs the first-entry guide check. The refresh
 * methods read manager state directly instead of using event arguments.
 */
using UnityEngine;

/// <summary>
/// 试炼场使用的活动小地图
/// </summary>

public class TrialDungeonMap : MonoBehaviour
{
    //试炼类型
    //1:经验
    //2：金币
    //3:魔魂值
    //(经验)击怪数，获得经验
    public UILabel valueOne;
    /// <summary>
    /// valueOne and valueTwo are shared by all three dungeon types; RefreshType decides what they
    /// show: kills and experience, damage and coins, or pickups and power.
    /// </summary>
    public UILabel valueTwo;

    //共有
    public GameObject expObj;
    //金币
    public GameObject goldObj;
    //魔魂值
    public GameObject mohunObj;

    //鼓舞
    public GameObject noneBuff;
    /// <summary>
    /// Shows the inspire bonus as a percentage and is visible only while noneBuff is hidden;
    /// RefreshBuff toggles the pair.
    /// </summary>
    public UILabel buffNum;
    public GameObject buffBtn;

    //经验鼓舞
    public GameObject noneExpBuff;
    /// <summary>
    /// Shows the experience bonus and is visible only while noneExpBuff is hidden; RefExpBuff
    /// toggles the pair.
    /// </summary>
    public UILabel expAddNum;
    public GameObject expAddBtn;


    /// <summary>
    /// Cached main-player info, reassigned on every RefExpBuff call before the buffs are read.
    /// </summary>
    protected MainPlayerInfo actorInfo;

    //点击鼓舞
    private void Awake()
    {
        // Counters are zeroed before any panel is drawn, so the first RefreshType in OnEnable
        // shows 0 rather than totals left over on the managers.
        GameCenter.abilityMng.Damage = 0;
        GameCenter.abilityMng.KillNum = 0;
        GameCenter.sceneMng.PickupNum = 0;
        GameCenter.sceneMng.PowerNum = 0;
        GameCenter.trialFarmMng.getExp = 0;
        GameCenter.trialFarmMng.getCoin = 0;
        
        if (buffBtn != null)
        {
            UIEventListener.Get(buffBtn).onClick = x =>
            {
                GameCenter.uIMng.SwitchToUI(GUIType.TRIALINSPIRE, GUIType.NONE);
            };
        }
        // The inspire pair starts in its empty state; RefreshBuff in OnEnable, which runs after
        // Awake, switches it to the percentage if inspires exist.
        if (noneBuff != null)
        {
            noneBuff.SetActive(true);
        }
        if (buffNum != null)
        {
            buffNum.gameObject.SetActive(false);
        }

        if (expAddBtn != null)
        {
            UIEventListener.Get(expAddBtn).onClick = x =>
            {
                GameCenter.uIMng.SwitchToUI(GUIType.TRIALEFFICIENCY, GUIType.NONE);
            };
        }
        // The experience-buff pair starts empty until RefExpBuff runs from Start.
        if (noneExpBuff != null)
        {
            noneExpBuff.SetActive(true);
        }
        if (expAddNum != null)
        {
            expAddNum.gameObject.SetActive(false);
        }
    }

    private void Start()
    {
        // The buff label is painted once here and afterwards only when OnBuffUpdate fires.
        RefExpBuff();
        NewBieGuild();
    }

    //试炼场的地图一打开就有了，，，
    private void OnEnable()
    {
        RefreshType();
        RefreshBuff();
        // For the five subscriptions that follow this remove-then-add pattern, a handler that is
        // already registered is not added a second time.
        GameCenter.trialFarmMng.OnTrialsDateUpdate -= RefreshType;
        GameCenter.trialFarmMng.OnTrialsDateUpdate += RefreshType;
        GameCenter.abilityMng.OnGetTrialDamageUpdate -= RefreshType;
        GameCenter.abilityMng.OnGetTrialDamageUpdate += RefreshType;
        GameCenter.sceneMng.OnGetTrialsItemsUpdate -= RefreshType;
        GameCenter.sceneMng.OnGetTrialsItemsUpdate += RefreshType;
        GameCenter.trialFarmMng.InspireEvent -= RefreshBuff;
        GameCenter.trialFarmMng.InspireEvent += RefreshBuff;
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBuffUpdate -= RefExpBuff;
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBuffUpdate += RefExpBuff;
        GameCenter.sceneMng.SceneStateChange += OnSceneStateChange;
    }

    private void OnDisable()
    {
        GameCenter.trialFarmMng.OnTrialsDateUpdate -= RefreshType;
        GameCenter.abilityMng.OnGetTrialDamageUpdate -= RefreshType;
        GameCenter.sceneMng.OnGetTrialsItemsUpdate -= RefreshType;
        GameCenter.trialFarmMng.InspireEvent -= RefreshBuff;
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBuffUpdate -= RefExpBuff;
        GameCenter.sceneMng.SceneStateChange -= OnSceneStateChange;
    }

    private void OnDestroy()
    {
        // These values live on the managers and outlive this component, so leaving the map clears
        // the in-trials flag and zeroes the counters.
        GameCenter.trialFarmMng.IsInTrials = false;
        GameCenter.abilityMng.Damage = 0;
        GameCenter.abilityMng.KillNum = 0;
        GameCenter.sceneMng.PickupNum = 0;
        GameCenter.sceneMng.PowerNum = 0;
        GameCenter.trialFarmMng.getExp = 0;
        GameCenter.trialFarmMng.getCoin = 0;
    }

    protected void OnSceneStateChange(bool _succeed)
    {
        // Only a successful scene change resets the counters; a failed one leaves the running
        // totals as they were.
        if(_succeed)
        {
            GameCenter.abilityMng.Damage = 0;
            GameCenter.abilityMng.KillNum = 0;
            GameCenter.sceneMng.PickupNum = 0;
            GameCenter.sceneMng.PowerNum = 0;
            GameCenter.trialFarmMng.getExp = 0;
            GameCenter.trialFarmMng.getCoin = 0;
        }
    }

    //隐藏所有的类型
    private void HideType()
    {
        if (expObj != null)
        {
            expObj.SetActive(false);
        }
        if (goldObj != null)
        {
            goldObj.SetActive(false);
        }
        if (mohunObj != null)
        {
            mohunObj.SetActive(false);
        }
    }

    //刷新类型
    private void RefreshType()
    {
        // Hiding all three panels first leaves at most one visible. If the scene has no dungeon
        // config, or its type is none of the three cases, all panels stay hidden and the value
        // labels keep their previous text.
        HideType();

        DungeonRef dungeRef = ConfigMng.Instance.GetDungeonSceneTypeRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);

        if (dungeRef != null)
        {
            switch (dungeRef.dungeonsType)
            {
                case DungeonsType.EXP:
                    if(expObj != null)
                    {
                        expObj.SetActive(true);
                    }
                    if(valueOne != null)
                    {
                        valueOne.text = GameCenter.abilityMng.KillNum.ToString();
                    }
                    if(valueTwo != null)
                    {
                        valueTwo.text = GameCenter.trialFarmMng.getExp.ToString();
                    }
                    break;
                case DungeonsType.GOLD:
                    if (goldObj != null)
                    {
                        goldObj.SetActive(true);
                    }
                    if (valueOne != null)
                    {
                        valueOne.text = GameCenter.abilityMng.Damage.ToString();
                    }
                    if (valueTwo != null)
                    {
                        valueTwo.text = GameCenter.trialFarmMng.getCoin.ToString();
                    }
                    break;
                case DungeonsType.GRASS:
                    if (mohunObj != null)
                    {
                        mohunObj.SetActive(true);
                    }
                    if (valueOne != null)
                    {
                        valueOne.text = GameCenter.sceneMng.PickupNum.ToString();
                    }
                    if (valueTwo != null)
                    {
                        valueTwo.text = GameCenter.sceneMng.PowerNum.ToString();
                    }
                    break;
            }
        }
    }

    //刷新鼓舞
    private void RefreshBuff()
    {
        // The bonus is the combined inspire count times 10 percent: iconNum 2 and diamondNum 1
        // give 3 * 10 = "30%". A sum of 0 or less shows the no-inspire object instead.
        if (GameCenter.trialFarmMng.iconNum + GameCenter.trialFarmMng.diamondNum > 0)
        {
            if (noneBuff != null)
            {
                noneBuff.SetActive(false);
            }
            if (buffNum != null)
            {
                buffNum.gameObject.SetActive(true);
                buffNum.text = (GameCenter.trialFarmMng.iconNum + GameCenter.trialFarmMng.diamondNum) * 10 + "%";
            }
        }
        else
        {
            if (noneBuff != null)
            {
                noneBuff.SetActive(true);
            }
            if (buffNum != null)
            {
                buffNum.gameObject.SetActive(false);
            }
        }
    }

	//刷新经验鼓舞状态
    void RefExpBuff(int ID,bool add)
    {
        // Adapter for the OnBuffUpdate signature; the buff ID and add flag are ignored and the
        // whole buff state is read again.
        RefExpBuff();
    }

    void RefExpBuff()
    {
        actorInfo = GameCenter.mainPlayerMng.MainPlayerInfo;
        BuffInfo ExpBuff40Per = null;
        BuffInfo ExpBuff20Per = null;
        BuffInfo ExpBuff10Per = null;

        // The empty marker is hidden up front and restored at the end only when none of the three
        // buffs is found.
        if (noneExpBuff != null)
        {
            noneExpBuff.SetActive(false);
        }

        // The three buff IDs are checked in this order and each match overwrites the label, so the
        // last match wins: with 20004 and 20002 both active, the label ends as "50%".
        ExpBuff40Per = actorInfo.GetBuffInfo(20004);

        if (ExpBuff40Per != null)
        {
			if (expAddNum != null)
			{
				expAddNum.gameObject.SetActive(true);
				expAddNum.text = "200%";
			}
        }

        ExpBuff20Per = actorInfo.GetBuffInfo(20003);
        if (ExpBuff20Per != null)
        {
			if (expAddNum != null)
			{
				expAddNum.gameObject.SetActive(true);
				expAddNum.text = "100%";
			}
        }

        ExpBuff10Per = actorInfo.GetBuffInfo(20002);
        if (ExpBuff10Per != null)
        {
			if (expAddNum != null)
			{
				expAddNum.gameObject.SetActive(true);
				expAddNum.text = "50%";
			}
        }
        if (ExpBuff40Per == null && ExpBuff20Per == null && ExpBuff10Per == null)
        {
			if (noneExpBuff != null)
			{
				noneExpBuff.SetActive(true);
			}
			if (expAddNum != null)
			{
				expAddNum.gameObject.SetActive(false);
			}
        }
            
    }

    //第一次进入试炼场
    private void NewBieGuild()
    {
        //取得BIT位
        int nWatchGuide = GameCenter.mainPlayerMng.MainPlayerInfo.GuideStep;
        // Isolates bit 10 of GuideStep: a GuideStep of 1024 (0x400) gives 1 and skips the guide,
        // while 1023 gives 0 and starts it.
        nWatchGuide = (nWatchGuide >> 0x0A) & 0x01;

        if (nWatchGuide == 0)
        {
            GameCenter.newbieGuideMng.CurGuildInstanceID = 107;
            GameCenter.trialFarmMng.DoneTrialsGuide();
        }
    }
}
