/*
 * End-of-battle result window. On Start it reads the battle result from the battle field manager,
 * shows the win, fail or end banner, plays the matching sound and starts a 15-second timer after
 * which the player leaves the dungeon automatically. It then lists the settlement rewards as item
 * icons and, for resource battles only, the score text. The quit button leaves at once, and the
 * damage button requests the damage statistics; both hide this window.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 战场结算界面
/// </summary>
public class BattleSettlementWnd : GUIBase
{
    //{
    //"whole": 整体",
    //"battleWin": "战场胜利",
    //"battleFail": "战场失败",
    //"battleEnd": "战场结束",
    //"quitBtn": "退出",
    //}

    protected BattleResult curBattleResult;
    protected BattleReport curBattleFieldType;

    public GameObject whole;
    public GameObject battleWin;
    public GameObject battleFail;
    public GameObject battleEnd;
    public GameObject quitBtn;
    public GameObject checkDamageBtn;       //查看伤害统计按钮
    public UITimer quitWaitTime;

    public UIGrid itemGrid;
    public ItemUI itemui;

    public UILabel scoreLab;  //领地积分

    protected int tmp = 15;         

    private void Awake()
    {
        mutualExclusion = false;
        layer = GUIZLayer.TIP;
        whole.SetActive(false);
        // Stops the background music as soon as the window is created, before the result sound
        // plays from Start.
        GameCenter.soundMng.StopPlayBGM();
        if (quitBtn != null)
        {
            UIEventListener.Get(quitBtn.gameObject).onClick = OnClickQuitDGBtn;
        }
        else
        {
            Debug.LogError("战场结算界面退出按钮预制引用丢失");
        }
        if (checkDamageBtn != null)
        {
            UIEventListener.Get(checkDamageBtn.gameObject).onClick = ClickCheckDamage;
        }

    }

    private void Start()
    {
        Determine();
    }

    void winDelay()
    {
        RefreshTime(); 
        GameCenter.soundMng.DungeonWin();
    }

    void failDelay()
    {
        RefreshTime();
        GameCenter.soundMng.DungeonFail();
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
        }
        else
        {

        }
    }

    /// <summary>
    /// None counts as an ended battle: it shows the end banner but takes the win path for sound and
    /// timer. Any other result value shows no banner and starts no auto-quit timer, while the
    /// rewards are still listed by Settlement.
    /// </summary>
    void Determine()
    {
        curBattleResult = GameCenter.battleFieldMng.BattleResult;
        if (curBattleResult == BattleResult.None)
        {
            if (battleWin != null)
            {
                battleWin.SetActive(false);
            }
            if (battleFail != null)
            {
                battleFail.SetActive(false);
            }
            if (battleEnd != null)
            {
                battleEnd.SetActive(true);
            }
            winDelay();
        }
        else if (curBattleResult == BattleResult.Win)
        {
            if (battleWin != null)
            {
                battleWin.SetActive(true);
            }
            if (battleFail != null)
            {
                battleFail.SetActive(false);
            }
            if (battleEnd != null)
            {
                battleEnd.SetActive(false);
            }
            winDelay();
        }
        else if (curBattleResult == BattleResult.Fail)
        {
            if (battleWin != null)
            {
                battleWin.SetActive(false);
            }
            if (battleFail != null)
            {
                battleFail.SetActive(true);
            }
            if (battleEnd != null)
            {
                battleEnd.SetActive(false);
            }
            failDelay();
        }
        Settlement();
    }

    void Settlement()
    {
        Refresh();
    }

    void SceneStateChange(bool _bool)
    {
        if (_bool == true)
        {
            GameCenter.uIMng.HideGUI(GUIType.DUNGEONSETTLEMENT);
        }
    }

    /// <summary>
    /// The timer's end point lies 15 seconds ahead on the realtimeSinceStartup clock. On timeout it
    /// runs the same quit request and hide as the quit button.
    /// </summary>
    void RefreshTime()
    {
        quitWaitTime.StartTimer((int)Time.realtimeSinceStartup + 15);
        quitWaitTime.onTimeOut = (x) =>
        {
            GameCenter.dungeonMng.C2S_RequestQuitDG();
            GameCenter.uIMng.HideGUI(GUIType.BATTLESETTLEMENT);
        };
    }

    /// <summary>
    /// 点击退出战场
    /// </summary>
    private void OnClickQuitDGBtn(GameObject obj)
    {
        GameCenter.dungeonMng.C2S_RequestQuitDG();
        GameCenter.uIMng.HideGUI(GUIType.BATTLESETTLEMENT);
    }

    /// <summary>
    /// 查看伤害统计
    /// </summary>
    private void ClickCheckDamage(GameObject _obj)
    {
        // Hides this window straight after sending the request, without waiting for a reply.
        GameCenter.battleFieldMng.C2S_ReqBattleDamage();
        GameCenter.uIMng.HideGUI(GUIType.BATTLESETTLEMENT);
    }

    public void Refresh()
    {
        // The score text is shown only for Resource reports, taken from GradeString; any other
        // report type hides the label.
        if (GameCenter.battleFieldMng.BattleSettlementType != BattleReport.Resource)
        {
            if (scoreLab != null)
            {
                scoreLab.gameObject.SetActive(false);
            }
        }
        else
        {
            if (scoreLab != null)
            {
                scoreLab.gameObject.SetActive(true);
                scoreLab.text = GameCenter.battleFieldMng.GradeString;
            }
        }

        List<EquipmentInfo> equipList = GameCenter.battleFieldMng.battleSettlementList;
        // Each reward becomes a fresh ItemUI clone under the grid with tooltips enabled. Nothing
        // here removes earlier clones, and Refresh runs once, from Start through Determine and
        // Settlement. Reposition then lays out the clones once all have been added.
        if (equipList.Count != 0)
        {
            for (int i = 0; i < equipList.Count;i++ )
            {
                EquipmentInfo info = equipList[i];
                ItemUI itemObj = (ItemUI)ItemUI.Instantiate(itemui);
                itemObj.transform.parent = itemGrid.transform;
                itemObj.transform.localPosition = Vector3.zero;
                itemObj.transform.localScale = Vector3.one;
                itemObj.ShowTooltip = true;

                itemObj.FillInfo(info);
            }
            if (itemGrid != null)
            {
                itemGrid.Reposition();
            }
        }
    }


   

}
