/*
 * Drives the country-fight panel. Awake asks the server for fight info, and HandEvent binds
 * Refresh to the reply event. Refresh resets every object through SetDefault, then shows the group
 * for FightState 1–5. Each state's timer re-requests fight info when it runs out, so the next
 * reply triggers the next Refresh and the panel keeps moving between states. The welfare panel
 * lists the fortress config table and which camp owns it, and FlyToScene and WalkToScene send the
 * player to the fight scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class CountryBaseWnd : SubWnd
{

    public GameObject firstObj, afterFirstObj;
    public UILabel tripeNum, unionNum;
    public UITimer firstTimer;
    public GameObject beginingObj;
    public UITimer leftTimer;
    public UISlider slider;
    public UILabel sliderNum;

    public GameObject tripeFight, unionWinFight;
    public GameObject beforeNextObj;
    public UITimer beforeNextTimer;
    public GameObject beforeFirstObj;
    public GameObject tripeWinFirst, unionWinFirst;

    public GameObject afterFightObj;
    public GameObject otherTripeWin, otherUnionWin;

    public GameObject resultObj;
    public GameObject tripeWinResult, unionWinResult;

    public UIButton fightBtn;
    public UIButton flyBtn;
    public UIButton welfareBtn;
    public UIButton goToSceneBtn;

    public GameObject welfareObj;
    public UIGrid uiFather;

    public GameObject OwnerObj, tripeOwn, unionOwn;
    
    /// <summary>
    /// The snapshot from the last Refresh; ShowWelfCotent reads it as well.
    /// </summary>
    protected CampInfo myInfo;
    private Dictionary<int, CountryWelfareItem> allItems = new Dictionary<int, CountryWelfareItem>();

    void Awake()
    {
        GameCenter.campMng.C2S_AskCountryFightInfo();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
			GameCenter.campMng.OnGetCountryEvent += Refresh;
        }
        else
        {
			GameCenter.campMng.OnGetCountryEvent -= Refresh;
        }
    }

	void Refresh(){
		SetDefault();
		myInfo = GameCenter.campMng.MyCampInfo;
		// Any other state, such as 6, leaves only the defaults from SetDefault.
		switch(myInfo.FightState)
		{ 
			case 1:
				SetFirst();
				break;
			case 2:
				BeforeFirstFight();
				break;
			case 3:
				BeforeOtherFight();
				break;
			case 4:
				SetFighting();
				break;
			case 5:
				AfterFihgting();
				break;
		}
	}
    private void SetFirst()
    {
       
		firstObj.SetActive(true);
		afterFirstObj.SetActive(false);
        tripeNum.text = "[b]" + myInfo.TripeHonor;
        unionNum.text = "[b]" + myInfo.UnionHonor;
		firstTimer.timeShowMode = UITimer.TimeShowMode.ChineseForHour;
        // StartTimer is given an end time in realtime seconds. With 120 seconds left at realtime
        // 1000, it ends at 1120.
        firstTimer.StartTimer(myInfo.NextStateLeftime + (int)Time.realtimeSinceStartup);

        firstTimer.onTimeOut = (GameObject x) => 
        {
            GameCenter.campMng.C2S_AskCountryFightInfo();
        };
    }

    private void BeforeFirstFight()
    {
       
        beforeFirstObj.SetActive(true);
        beforeNextObj.SetActive(true);
        beforeNextTimer.timeShowMode = UITimer.TimeShowMode.ChineseForHour;
        beforeNextTimer.StartTimer(myInfo.NextStateLeftime + (int)Time.realtimeSinceStartup);
        beforeNextTimer.onTimeOut = (GameObject x) =>
        {
            GameCenter.campMng.C2S_AskCountryFightInfo();

        };
        // DefCamp 3 selects the tripe objects; any other value selects the union ones.
        if (myInfo.DefCamp == 3)
        {
            tripeWinFirst.SetActive(true);
            unionWinFirst.SetActive(false);
        }
        else
        {
            tripeWinFirst.SetActive(false);
            unionWinFirst.SetActive(true);
        }
    }

    private void BeforeOtherFight()
    {
        afterFightObj.SetActive(true);
        beforeNextObj.SetActive(true);
        // Members of the winning camp get the fly button; everyone else gets the go-to-scene
        // button.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.Camp == myInfo.FightWinCamp)
        {
            flyBtn.gameObject.SetActive(true);
        }
        else
        {
            goToSceneBtn.gameObject.SetActive(true);
            flyBtn.gameObject.SetActive(false);
        }
        beforeNextTimer.timeShowMode = UITimer.TimeShowMode.ChineseForHour;
        beforeNextTimer.StartTimer(myInfo.NextStateLeftime + (int)Time.realtimeSinceStartup);
        beforeNextTimer.onTimeOut = (GameObject x) => 
        {
            GameCenter.campMng.C2S_AskCountryFightInfo();

        };
        if (myInfo.DefCamp == 3)
        {
            otherTripeWin.SetActive(true);
        }
        else
        {
            otherUnionWin.SetActive(true);
        }
    }

    private void SetFighting()
    {
        beginingObj.SetActive(true);
        fightBtn.gameObject.SetActive(true);
        leftTimer.timeShowMode = UITimer.TimeShowMode.ChineseForHour;
        leftTimer.StartTimer(myInfo.NextStateLeftime + (int)Time.realtimeSinceStartup);
        leftTimer.onTimeOut = (GameObject x) =>
        {
            GameCenter.campMng.C2S_AskCountryFightInfo();

        };
        // The division is guarded against a zero maximum, which falls back to a full bar. For
        // example, 2500 of 10000 gives 0.25 and "25%". The int cast truncates, so 999 of 1000
        // shows "99%".
        if (myInfo.MaxBossHp != 0)
        {
            slider.value = (float)myInfo.CurBossHp / (float)myInfo.MaxBossHp;
            sliderNum.text = "[b]" + (int) ((float) myInfo.CurBossHp/myInfo.MaxBossHp*100) + "%";
        }
        else
        {
            slider.value = 1;
            sliderNum.text = "[b]100%";
        }
        if (myInfo.DefCamp == 3)
        {
            tripeFight.SetActive(true);
            unionWinFight.SetActive(false);
        }
        else
        {
            tripeFight.SetActive(false);
            unionWinFight.SetActive(true);
        }
    }

    private void AfterFihgting()
    {
        resultObj.SetActive(true);
        if (GameCenter.mainPlayerMng.MainPlayerInfo.Camp == myInfo.FightWinCamp)
        {
            flyBtn.gameObject.SetActive(true);
        }
        else
        {
            goToSceneBtn.gameObject.SetActive(true);
            flyBtn.gameObject.SetActive(false);
        }
        if (myInfo.FightWinCamp == 3)
        {
            tripeWinResult.SetActive(true);
        }
        else
        {
            unionWinResult.SetActive(true);
        }
    }

    private void SetDefault()
    {
		afterFirstObj.SetActive(true);
        firstObj.SetActive(false);
		beforeFirstObj.SetActive(false);
		afterFightObj.SetActive(false);
		beforeNextObj.SetActive(false);

        otherUnionWin.SetActive(false);
        otherTripeWin.SetActive(false);
        beginingObj.SetActive(false);
        resultObj.SetActive(false);
        unionWinResult.SetActive(false);
        tripeWinResult.SetActive(false);
        goToSceneBtn.gameObject.SetActive(false);

        welfareBtn.gameObject.SetActive(true);
		flyBtn.gameObject.SetActive(false);
		fightBtn.gameObject.SetActive(false);
    }

   

    void ShowWelfCotent()
    {
        FDictionary fDic = ConfigMng.Instance.GetFortressRefTable();
        for (int i = 1; i < allItems.Count; ++i )
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }
        // Items are created only for fortress keys not yet cached; existing ones are refilled and
        // all current keys are shown.
        foreach (int key in fDic.Keys)
        {
            FortressRef fortRef = fDic[key] as FortressRef;
            if (!allItems.ContainsKey(key))
            {
                var cItem = CountryWelfareItem.CreateNew(uiFather.transform);
                cItem.SetData(fortRef);
                allItems[key] = cItem;
            }
            else
            {
                allItems[key].SetData(fortRef);
            }
            allItems[key].gameObject.SetActive(true);
        }
        uiFather.Reposition();
        // Ownership is shown for every state except 1.
        if (myInfo.FightState != 1)
        {
            OwnerObj.SetActive(true);
            if (myInfo.DefCamp == 3)
            {
                tripeOwn.SetActive(true);
                unionOwn.SetActive(false);
            }
            else
            {
                tripeOwn.SetActive(false);
                unionOwn.SetActive(true);
            }
                
        }
        else
        {
            OwnerObj.SetActive(false);
        }
    }

    public void CheckWelfare(){
        welfareObj.SetActive(true);
        ShowWelfCotent();
    }

	public void FlyToScene(){
        // Below level 55, client message 13 is shown and no fly request is sent.
        if(GameCenter.mainPlayerMng.MainPlayerInfo.Level < 55) {
            GameCenter.messageMng.AddClientMsg(13);
            return;
        }
		GameCenter.campMng.C2S_AskToFly();
	}
	
	public void CloseWelfare(){
		welfareObj.SetActive(false);
	}

	public void WalkToScene(){
        // The integer value of parameter 853 is used as the target scene id for path tracing.
        ParaConfigRef paraRef = ConfigMng.Instance.GetParaRef(853);
        if (paraRef != null)
        {
            
            PathFindUtility.TraceToScene((int)paraRef.val);
            GameCenter.curMainPlayer.GoTrace();
        }
	}
}
