/*
 * Sub-window with the overall achievement summary. Refresh reads the achievement manager's
 * CurAchieveTotalInfo into the dot, count, level and experience widgets, and greys the level-up
 * button until the experience bar is full. It then shows the achievement closest to completion in
 * a lazily created AchieveSingleUI row. While enabled, the window redraws on the manager's
 * total-data and almost-got-achievement events, and AskUpAchieveLevel only sends the level-up
 * request without redrawing itself.
 */
using UnityEngine;

public class AchieveTotalSubWnd : SubWnd
{
    public UILabel totalAchiveDot;

    public UILabel totalAchiveNum;

    public UILabel achieveLevel;

    /// <summary>
    /// Created on first use by RfreshCurGetAchieve and kept afterwards.
    /// </summary>
    protected AchieveSingleUI achieveSingleUI;

    public UISlider slider;

    public UILabel achieveExp;

    public GameObject achiveSingleFather;

    public GameObject achieveBtn;
    private UISpriteEx achievebuttonSprite;
    /// <summary>
    /// Returns null after logging when the manager is missing, and Refresh then shows the blank
    /// state.
    /// </summary>
    protected AchieveTotalInfo CurInfo
    {
        get
        {
            if(GameCenter.achievementMng == null)
            {
                Debug.LogError("成就管理类有问题找雷纯文");
                return null;
            }
            return GameCenter.achievementMng.CurAchieveTotalInfo;
        }
    }

    private void Awake()
    {
        // Needs achieveBtn assigned before Awake, since the grey or normal switch later works on
        // this child sprite.
        achievebuttonSprite = achieveBtn.gameObject.GetComponentInChildren<UISpriteEx>();
    }
	void OnEnable () {
        Refresh();
        if(GameCenter.achievementMng == null)
        {
            Debug.LogError("成就管理类有问题找雷纯文");
            return;
        }
        // Removing before adding keeps a single subscription even if OnEnable runs twice without
        // OnDisable in between.
        GameCenter.achievementMng.UpdateCurAlmostGetedAchieveEvent -= new System.Action(RfreshCurGetAchieve);
        GameCenter.achievementMng.UpdateCurAlmostGetedAchieveEvent += new System.Action(RfreshCurGetAchieve);


        GameCenter.achievementMng.GetAchieveTotalDatEvent -= new System.Action(Refresh);
        GameCenter.achievementMng.GetAchieveTotalDatEvent += new System.Action(Refresh);
	}

    void OnDisable()
    {
        if (GameCenter.achievementMng == null)
        {
            Debug.LogError("成就管理类有问题找雷纯文");
            return;
        }
        GameCenter.achievementMng.UpdateCurAlmostGetedAchieveEvent -= new System.Action(RfreshCurGetAchieve);

        GameCenter.achievementMng.GetAchieveTotalDatEvent -= new System.Action(Refresh);
    }

    /// <summary>
    /// Blank state: labels reduced to the bold prefix, bar at zero and button grey.
    /// </summary>
    void InitWnd()
    {
        if(totalAchiveDot != null)
        {
            totalAchiveDot.text = "[b]";
        }

        if(totalAchiveNum != null)
        {
            totalAchiveNum.text = "[b]";
        }

        if(achieveLevel != null)
        {
            achieveLevel.text = "[b]";
        }

        if(achieveExp != null)
        {
            achieveExp.text = "[b]";
        }

        if(slider != null)
        {
            slider.value = 0;
        }

        if(achieveBtn != null)
        {
            //刷新achieveBtn
            achievebuttonSprite.CurMaterialType = UISpriteEx.MaterialType.Gray;
        }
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
    }

    void Refresh()
    {
        if(CurInfo == null)
        {
            InitWnd();
            return;
        }

        if(totalAchiveDot != null)
        {
            totalAchiveDot.text = "[b]" + CurInfo.curAchieveTotalDot.ToString();
        }

        if(totalAchiveNum != null)
        {
            totalAchiveNum.text = "[b]" + CurInfo.CurAchieveIsFinishNum;
        }

        if(achieveLevel != null)
        {
            achieveLevel.text = "[b]" + CurInfo.AchieveLevel;
        }

        if(achieveExp != null)
        {
            achieveExp.text = "[b]" + CurInfo.CurAchieveLevelExpProcess;
        }

        if(slider != null)
        {
            slider.value = CurInfo.CurAchieveLevelExpProcessRate;
        }

        if(achieveBtn != null)
        {
            //刷新achieveBtn
            if(CurInfo.CurAchieveLevelExpProcessRate >= 1)
            {
                achievebuttonSprite.CurMaterialType = UISpriteEx.MaterialType.normal;
            }
            else
            {
                achievebuttonSprite.CurMaterialType = UISpriteEx.MaterialType.Gray;
            }
        }
        //复制成就页面
        RfreshCurGetAchieve();
    }

    void RfreshCurGetAchieve()
    {
        if(achieveSingleUI == null)
        {
            // Built under achiveSingleFather at index 0; if creation fails this stays null and the
            // next call tries again.
            achieveSingleUI = AchieveSingleUI.CreatNew(achiveSingleFather.gameObject, 0);
        }
        if(GameCenter.achievementMng == null)
        {
            Debug.LogError("成就管理类有问题找雷纯文");
            return;
        }
        AchieveSingleInfo infoTemp = GameCenter.achievementMng.CurAlmostGetedAchieve;
        if(achieveSingleUI != null)
        {
            // The row is hidden when the manager has no nearly finished achievement, and
            // Refresh(null) then resets the hidden row to its blank state.
            achieveSingleUI.gameObject.SetActive(infoTemp == null ? false :true);
            achieveSingleUI.Refresh(infoTemp);
        }

        if(achieveSingleUI != null && infoTemp != null)
        {
            achieveSingleUI.Refresh(infoTemp);
        }
    }

    public void AskUpAchieveLevel()
    {
        if(GameCenter.achievementMng == null)
        {
            Debug.LogError("成就管理类有问题找雷纯文");
            return;
        }
        GameCenter.achievementMng.C2S_AskUpAchieveLevel();
    }
}
