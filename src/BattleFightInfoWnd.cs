/*
 * Shows the live battle report on the map side panel, using one of four views (none, melee, moba
 * or resource) chosen by the manager's BattleReport. Refresh runs on report and grade updates: it
 * hides every view, shows the current one and fills its labels. CountDown runs on dungeon time
 * updates and from Refresh when firstInto is set. It restarts the current view's timer, with melee
 * and moba counting DungeonTime and resource counting gradeTimes.
 */
using UnityEngine;
using System.Timers;

//地图右边的战况界面;
public class BattleFightInfoWnd : MonoBehaviour
{
    //该界面完成显示相应的战况信息;
    protected BattleReport curBattleReport;
    //如果是没有该项的话;
    public GameObject noneObj;
    //混战战况
    public GameObject meleeObj;
    public UILabel meleeKill;
    public UILabel meleeCut;
    public UILabel meleePoint;
    public UITimer timeMelee;
    //Moba战况
    public GameObject mobaObj;
    public UILabel sunMoba;
    public UILabel blueMoba;
    public UILabel mobaKill;
    public UILabel mobaCut;
    public UITimer timeMoba;

    //资源战战况
    public GameObject pvpObj;
    public UILabel gradeLab;
    public UILabel smallGradeLab;
    public UILabel expGradeLab;
    public UITimer timePvp;

    /// <summary>
    /// Holds the latest DungeonTime; the initial value is overwritten at the start of every
    /// CountDown.
    /// </summary>
    protected int tmp = 600;
    //为了点击时不闪动文字所以加了这个;
    protected bool firstInto = true;

    void Awake()
    {

    }

    void OnEnable()
    {
        // Removing before adding keeps each handler registered at most once, even across repeated
        // enables.
        GameCenter.dungeonMng.OnDungeonTimeUpdate -= CountDown;
        GameCenter.dungeonMng.OnDungeonTimeUpdate += CountDown;
        //这个是战况类型;
        GameCenter.battleFieldMng.OnBattleReportUpdate -= Refresh;
        GameCenter.battleFieldMng.OnBattleReportUpdate += Refresh;
        GameCenter.battleFieldMng.OnBattleGradeUpdate -= Refresh;
        GameCenter.battleFieldMng.OnBattleGradeUpdate += Refresh;
    }

    void OnDisable()
    {
        GameCenter.dungeonMng.OnDungeonTimeUpdate -= CountDown;
        GameCenter.battleFieldMng.OnBattleReportUpdate -= Refresh;
        GameCenter.battleFieldMng.OnBattleGradeUpdate -= Refresh;
    }

    void OnDestory()
    {
        // Sets firstInto back to true, so the next Refresh starts a countdown.
        firstInto = true;
    }



    private void CountDown()
    {
        tmp = GameCenter.dungeonMng.DungeonTime;
        if (curBattleReport == BattleReport.Resource)
        {
            if (timePvp != null)
            {
                timePvp.gameObject.SetActive(true);
                //这里显示的倒计时是积分;
                //战况积分时间;
                timePvp.StartIntervalTimer(GameCenter.battleFieldMng.gradeTimes);
                // The timeout handler is reassigned on every CountDown, so only one handler is
                // active. It hides the timer when the time runs out.
                timePvp.onTimeOut = (GameObject x) =>
                {
                    timePvp.gameObject.SetActive(false);
                };
            }
        }
        else if (curBattleReport == BattleReport.Melee)
        {
            if (timeMelee != null)
            {
                timeMelee.gameObject.SetActive(true);
                // Melee and moba count down the dungeon time just read into tmp.
                timeMelee.StartIntervalTimer(tmp);
                timeMelee.onTimeOut = (GameObject x) =>
                {
                    timeMelee.gameObject.SetActive(false);
                };
            }
        }
        else if (curBattleReport == BattleReport.Moba)
        {
            if (timeMoba != null)
            {
                timeMoba.gameObject.SetActive(true);
                timeMoba.StartIntervalTimer(tmp);
                timeMoba.onTimeOut = (GameObject x) =>
                {
                    timeMoba.gameObject.SetActive(false);
                };
            }
        }
    }

    private void Refresh()
    {
        HideBattleReport();
        // The report type is re-read on every refresh, so a change of type switches the visible
        // view.
        curBattleReport = GameCenter.battleFieldMng.BattleReport;
        if (curBattleReport == BattleReport.None)
        {
            if (noneObj != null)
                noneObj.SetActive(true);
        }
        else if (curBattleReport == BattleReport.Melee)
        {
            if (meleeObj != null)
            {
                meleeObj.SetActive(true);
            }
            if (meleeKill != null)
            {

                meleeKill.text = GameCenter.battleFieldMng.KillPlayer.ToString();
            }
            if (meleeCut != null)
            {

                meleeCut.text = GameCenter.battleFieldMng.ContinueKill.ToString();
            }
            if (meleePoint != null)
            {

                // Shows PlayerPoint divided by 10000, followed by the "/wan" suffix.
                meleePoint.text = GameCenter.battleFieldMng.PlayerPoint / 10000 + "/wan";
            }
        }
        else if (curBattleReport == BattleReport.Moba)
        {

            if (mobaObj != null)
            {
                mobaObj.SetActive(true);
            }
            if (sunMoba != null)
            {
                // A non-positive camp score is shown as "0".
                if (GameCenter.battleFieldMng.CampThree <= 0)
                {
                    sunMoba.text = "0";
                }
                else
                {
                    sunMoba.text = GameCenter.battleFieldMng.CampThree.ToString();
                }
            }
            if (blueMoba != null)
            {
                if (GameCenter.battleFieldMng.CampTwo <= 0)
                {
                    blueMoba.text = "0";
                }
                else
                {
                    blueMoba.text = GameCenter.battleFieldMng.CampTwo.ToString();
                }
            }
            if (mobaKill != null)
            {
                mobaKill.text = GameCenter.battleFieldMng.KillPlayer.ToString();
            }
            if (mobaCut != null)
            {
                mobaCut.text = GameCenter.battleFieldMng.ContinueKill.ToString();
            }
        }
        else if (curBattleReport == BattleReport.Resource)
        {
            if (pvpObj != null)
            {
                pvpObj.SetActive(true);
            }
            if (gradeLab != null)
            {
                gradeLab.text = GameCenter.battleFieldMng.GradeString;
            }
            if (smallGradeLab != null)
            {
                // Both grade labels show the same GradeString.
                smallGradeLab.text = GameCenter.battleFieldMng.GradeString;
            }
            if (expGradeLab != null)
            {
                expGradeLab.text = GameCenter.battleFieldMng.ExpString / 10000 + "/wan";
            }
            // Resource reports set firstInto again on every refresh, so each one restarts the
            // grade timer through CountDown. Other report types start the countdown only on the
            // first refresh.
            firstInto = true;
        }
        // firstInto is cleared before CountDown runs, so later refreshes of melee or moba leave
        // their running timers untouched.
        if (firstInto)
        {
            firstInto = false;
            CountDown();
        }
    }

    private void HideBattleReport()
    {
        // Hides all four views so that Refresh can show exactly the current one.
        if (noneObj != null)
        {
            noneObj.SetActive(false);
        }
        if (pvpObj != null)
        {
            pvpObj.SetActive(false);
        }
        if (meleeObj != null)
        {
            meleeObj.SetActive(false);
        }
        if (mobaObj != null)
        {
            mobaObj.SetActive(false);
        }
    }
}
