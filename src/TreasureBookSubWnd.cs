/*
 * Runs the treasure book sub-window, which shows the player's fight value against the objective
 * and a list of TreasureBookSingleUI rows. Opening the window calls Refresh, which fills the
 * summary labels from GameCenter.treasureBookMng.Curinfo and then calls RefreshUI. RefreshUI
 * builds any missing rows and asks the server for per-row data. HandEvent binds
 * GetTreasureBookSerDataEvent to UpdateTreasureBookSerData, which passes the new data to the rows
 * by index.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class TreasureBookSubWnd : SubWnd
{
    public UIGrid gride;

    public UILabel mainPlayerFightValue;
    public UILabel objecttiveFightValue;
    public UISprite fightValueGrade;
    public UILabel playerLv;

    public GameObject needUpTip;




    /// <summary>
    /// Rows in the same order as Curinfo.DataList: row i shows entry i.
    /// </summary>
    protected List<TreasureBookSingleUI> uiList = new List<TreasureBookSingleUI>();


    void Awake()
    {

       
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {
      
    }

 
    void Refresh()
    {
        TreasureBookInfo curinfo = GameCenter.treasureBookMng.Curinfo;
        if (curinfo == null)
        {
            Debug.LogError("curinfo=null");
            return;
        }

        if (mainPlayerFightValue != null)
        {
            mainPlayerFightValue.text = curinfo.MainPlayerFightValue.ToString();
        }

        if (objecttiveFightValue != null)
        {
            objecttiveFightValue.text = curinfo.ObjectiveFightValue.ToString();
        }

        if (fightValueGrade != null)
        {
            fightValueGrade.spriteName = curinfo.FightValueGrade;
        }

        if (playerLv != null)
        {
            playerLv.text = curinfo.CurMainPlayLv;
        }

        if (needUpTip != null)
        {
            // The upgrade tip shows only while the current fight value is not enough.
            needUpTip.SetActive(!curinfo.CurFightValueIsEnough);
        }
        RefreshUI();
    }

    void RefreshUI()
    {
        TreasureBookInfo curinfo = GameCenter.treasureBookMng.Curinfo;
        if (curinfo == null)
        {
            Debug.LogError("curinfo == null");
            return;
        }
        for (int i = 0; i < curinfo.DataList.Count; i++)
        {
            // Only indices past the existing rows get a new row and an Init call. Rows already
            // built keep their earlier data until server data refreshes them.
            if (i >= uiList.Count)
            {
                TreasureBookSingleUI ui = TreasureBookSingleUI.CreatNew(gride.gameObject, i);
                if (ui != null)
                {
                    ui.Init(curinfo.DataList[i]);
                    uiList.Add(ui);
                }

                // Rows for functions that are not open yet are hidden.
                uiList[i].gameObject.SetActive(curinfo.DataList[i].IsCurFucntionOpened);
               
            }
        }
        // The grid is flagged to lay out again, and then per-row server data is requested.
        gride.repositionNow = true;
        GameCenter.treasureBookMng.C2S_AskTreasureBookSerData();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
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
            GameCenter.treasureBookMng.GetTreasureBookSerDataEvent += UpdateTreasureBookSerData;
        }
        else
        {
            GameCenter.treasureBookMng.GetTreasureBookSerDataEvent -= UpdateTreasureBookSerData;
        }
    }

    void UpdateTreasureBookSerData()
    {
        TreasureBookInfo curinfo = GameCenter.treasureBookMng.Curinfo;
        for (int i = 0; i < uiList.Count; i++)
        {
            // A row is skipped if Curinfo is missing or there is no entry at its index.
            if (uiList[i] != null && curinfo != null && i < curinfo.DataList.Count)
            {
                uiList[i].RefreshSerData(curinfo.DataList[i]);
            }
        }
    }
}
