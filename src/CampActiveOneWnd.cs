/*
 * Drives the camp-fight sub-window: OnEnable subscribes Refresh and Record to campMng events, then
 * asks the server for fight info and the record list, so the replies redraw the panel when they
 * arrive. Refresh picks the waiting or fighting panel from MyCampInfo.FightState. Record, Reward
 * and RefreshReward all reuse cached rows the same way: they hide every cached row, then fill and
 * show one row per current entry, creating rows only for keys not yet cached. OnDisable removes
 * both event handlers, and OnDestroy returns the spawned reward items to the spawner.
 */
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CampActiveOneWnd : SubWnd
{
    public WaitItem onWaiting;
    public FightItem onFighting;
    public GameObject recordBtn;
    public GameObject rewardBtn;
    public GameObject fightRecordWnd;
    public GameObject fightRewardWnd;
    public GameObject recordClose;
    public GameObject rewardClose;
    public GameObject walkBtn;
    public UILabel needLv;
    public CountryRecordItem recordItem;
    public UIGrid fightHistoryGrid;
    public UILabel reward;
    public UIGrid bonusGrid;
    private NewCampactivityRef curActive;
    private StringBuilder sb = new StringBuilder();
    /// <summary>
    /// Caches record rows by list index, so repeated Record calls reuse the instances instead of
    /// creating new ones.
    /// </summary>
    private Dictionary<int, CountryRecordItem> recordDic = new Dictionary<int, CountryRecordItem>();
    private Dictionary<int, UILabel> rewardDic = new Dictionary<int, UILabel>();
    
    public UIGrid rewardGrid;
    /// <summary>
    /// Keys are always added as 0, 1, 2… in order by RefreshReward, which lets RefreshReward and
    /// OnDestroy walk the keys with a counting loop.
    /// </summary>
    private Dictionary<int, ItemUI> myRewardDic = new Dictionary<int, ItemUI>();
    void Awake() {
        if (walkBtn != null) {
            // Added in Awake with +=, so the handler is attached once for the object's lifetime.
            // The button handlers below are assigned with = on every enable, which replaces them
            // rather than stacking them.
            UIEventListener.Get(walkBtn).onClick += FlyToScene;
        }
    }
    void Start()
    {
    }

    void OnEnable()
    {
        GameCenter.campMng.OnGetCountryEvent += Refresh;
        GameCenter.campMng.OnGetCountryRecordEvent += Record;
        if (recordBtn != null) {
            UIEventListener.Get(recordBtn).onClick = (GameObject x) =>{
                fightRecordWnd.SetActive(true);
            };
        }
        if (rewardBtn != null) {
            UIEventListener.Get(rewardBtn).onClick = (GameObject x) => {
                Reward();
                fightRewardWnd.SetActive(true);
            };
        }
        if (recordClose != null) {
            UIEventListener.Get(recordClose).onClick = (GameObject x) => {
                fightRecordWnd.SetActive(false);
            };
        }
        if (rewardClose != null) {
            UIEventListener.Get(rewardClose).onClick = (GameObject x) => {
                fightRewardWnd.SetActive(false);
            };
        }
        // Both requests are answered through the events subscribed above, so the subscriptions
        // must come first or the replies would be missed.
        GameCenter.campMng.C2S_AskCountryFightInfo();
        GameCenter.campMng.C2S_AskRecord();
        RefreshReward();
    }

    void OnDisable()
    {
        GameCenter.campMng.OnGetCountryEvent -= Refresh;
        GameCenter.campMng.OnGetCountryRecordEvent -= Record;
    }
	void Refresh()
	{
        // Config entry 2 is reloaded on every refresh, and its level is what the needLv label
        // shows.
        curActive = ConfigMng.Instance.GetNewCampActiveRef(2);  
        if (GameCenter.campMng.MyCampInfo != null)
        {
            int needLevel = curActive.level;
            this.needLv.text = "[b]" + needLevel.ToString();
            // Both panels are hidden first, so a FightState outside 1–6 leaves the window showing
            // neither panel.
            onWaiting.gameObject.SetActive(false);
            onFighting.gameObject.SetActive(false);

		    CampInfo info = GameCenter.campMng.MyCampInfo;
		    // States 1–3 and 6 use the waiting panel. State 1 passes the two honor counts, while 2
		    // and 3 pass the defending camp. State 4 shows the fighting panel with boss HP and the
		    // walk button, and state 5 shows the winner with the walk button hidden.
		    switch (info.FightState)
			{ 
				case 1:
                    onWaiting.gameObject.SetActive(true);
                    onWaiting.UpdateState(false, info.TripeHonor, info.UnionHonor, info.NextStateLeftime, 0);
                    break;
				case 2:
                    onWaiting.gameObject.SetActive(true);
					onWaiting.UpdateState(true, 0, 0, info.NextStateLeftime, info.DefCamp);
					break;
				case 3:
                    onWaiting.gameObject.SetActive(true);
                    onWaiting.UpdateState(true, 0, 0, info.NextStateLeftime, info.DefCamp);
                    break;
				case 4:
                    onFighting.gameObject.SetActive(true);
                    onFighting.UpdateState(info.CurBossHp, info.DefCamp, info.NextStateLeftime, true ,0);
                    walkBtn.SetActive(true);
                    break;
				case 5:
                    onFighting.gameObject.SetActive(true);
                    onFighting.UpdateState(0, 0, 0, false, info.FightWinCamp);
                    walkBtn.SetActive(false);
                    break; 
			    case 6:
                    onWaiting.gameObject.SetActive(true);
                    // With no time left to count, the time is passed as 0 and the countdown label
                    // is hidden below.
                    onWaiting.UpdateState(true, 0, 0, 0, info.DefCamp);
                    if (onWaiting != null &&  onWaiting.fightTime != null) {
                        onWaiting.fightTime.gameObject.SetActive(false);
                    }
				    break;
			}
		}
	}

    /// <summary>
    /// Rows past the new list length stay hidden. For example, if 5 rows existed and the list now
    /// has 3, rows 3 and 4 remain inactive.
    /// </summary>
    private void Record() {
        foreach (int key in recordDic.Keys) {
            if (recordDic[key] != null) {
                recordDic[key].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < GameCenter.campMng.MyCampInfo.RecordList.Count; i++) {
            if (!recordDic.ContainsKey(i)) {
                CountryRecordItem record = (CountryRecordItem)Instantiate(recordItem);
                record.SetData(GameCenter.campMng.MyCampInfo.RecordList[i]);
                record.transform.SetParent(fightHistoryGrid.transform, false);
                record.gameObject.SetActive(true);
                recordDic.Add(i, record);

            } else {
                recordDic[i].SetData(GameCenter.campMng.MyCampInfo.RecordList[i]);
                recordDic[i].gameObject.SetActive(true);
            }
        }
        fightHistoryGrid.Reposition();
    }

    /// <summary>
    /// Rebuilds the reward text rows from the fortress config table. Rows are keyed by table key
    /// rather than by position, so each key keeps the same label across calls.
    /// </summary>
    private void Reward() {
        foreach (int key in rewardDic.Keys) {
            if (rewardDic[key] != null) {
                rewardDic[key].gameObject.SetActive(false);
            }
        }
        foreach (int key in ConfigMng.Instance.GetFortressRefTable().Keys) {
            FortressRef recordData = ConfigMng.Instance.GetFortressRefTable()[key] as FortressRef;
            if (!rewardDic.ContainsKey(key)) {
                UILabel rewardText = (UILabel)Instantiate(reward);
                rewardText.text = recordData.text;
                rewardText.transform.SetParent(bonusGrid.transform, false);
                rewardText.gameObject.SetActive(true);
                rewardDic.Add(key, rewardText);

            } else {
                rewardDic[key].gameObject.SetActive(true);
                rewardDic[key].text = recordData.text;
            }
        }
        bonusGrid.Reposition();
    }

    /// <summary>
    /// Previews the items of one fixed drop list. The loop bound and indices rely on myRewardDic
    /// keys being 0..Count-1.
    /// </summary>
    private void RefreshReward()
    {
        for (int i = 0; i < myRewardDic.Count;++i )
        {
            myRewardDic[i].gameObject.SetActive(false);
        }

        List<DropContentRef> listRef = ConfigMng.Instance.GetDropItemListByDropId(24000564);
        for (int i = 0; i < listRef.Count;++i )
        {
            if (!myRewardDic.ContainsKey(i))
            {
                // These items come from the spawner rather than Instantiate, which is why
                // OnDestroy gives them back with DespawnItemUI.
                ItemUI item = GameCenter.spawner.SpawnItemUI(rewardGrid.transform, Vector3.zero, Vector3.one, true);
                item.FillInfo(new EquipmentInfo(listRef[i].rewardItemId, listRef[i].rewardNum, EquipmentBelongTo.PREVIEW));
                myRewardDic.Add(i, item);
                item.gameObject.SetActive(true);
            }
            else
            {
                myRewardDic[i].FillInfo(new EquipmentInfo(listRef[i].rewardItemId, listRef[i].rewardNum, EquipmentBelongTo.PREVIEW));
                myRewardDic[i].gameObject.SetActive(true);
            }
        }

        if (rewardGrid != null)
        {
            rewardGrid.Reposition();
        }
    }

    /// <summary>
    /// Formats seconds as HH:MM:SS with two-digit padding. For example, 3725 gives h=1 ("01:"),
    /// leaving 125, then m=2 ("02:"), leaving 5 ("05"), for "01:02:05".
    /// </summary>
    protected  string SecondToTimeFormat(int second)
    {
        // The shared builder is emptied first so text from an earlier call does not carry over.
        sb.Length = 0;
        int h = second / 3600;
        sb.Append(h >= 0 && h < 10 ? "0" + h + ":" : h + ":");
        second = second - h * 3600;
        int m = second / 60;
        sb.Append(m >= 0 && m < 10 ? "0" + m + ":" : m + ":");
        second = second - m * 60;
        sb.Append(second < 10 ? "0" + second : second.ToString());
        return sb.ToString();
    }
    void FlyToScene(GameObject gg) 
    { 
        // The server is asked to move the player, and the ANGELTRIAL window is closed right away
        // without waiting for a reply.
        GameCenter.campMng.C2S_AskToFly();
        GameCenter.uIMng.HideGUI(GUIType.ANGELTRIAL);
    }

    private void OnDestroy()
    {
        for (int i = 0; i < myRewardDic.Count; i++)
        {
            if (myRewardDic[i] != null)
            {
                GameCenter.spawner.DespawnItemUI(myRewardDic[i]);
            }
        }
        myRewardDic.Clear();
 	 
    }
}
