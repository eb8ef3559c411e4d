/*
 * Shows the camp congress ranking as a grid of vote rows. Awake asks the server for congress data.
 * Refresh runs when OnCongressRankEvent fires and reads RankList and CanVote from the camp
 * manager's MyCampInfo. Rows are created on demand and kept in allitems by list position, so later
 * refreshes reuse them and hide any surplus.
 */
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class CampCongressWnd : SubWnd
{
    public UIButton checkRewardBtn;

    public UIGrid uiFather;

    public GameObject noVoteDes;

    public GameObject helpObj;

    protected CampInfo myInfo
    {
        get
        {
            return GameCenter.campMng.MyCampInfo;
        }
    }

    /// <summary>
    /// Keys are always 0 to Count-1, because Refresh adds key i only while walking i upward from 0.
    /// That is what lets the index loops treat the dictionary like a list.
    /// </summary>
    private Dictionary<int, CampCongressItem> allitems = new Dictionary<int, CampCongressItem>();

    private void Awake()
    {
        if (checkRewardBtn == null)
        {
            Debug.Log("预制 checkRewardBtn 为空");
        }
        if (uiFather == null)
        {
            Debug.Log("预制 uiFather 为空");
        }
        if (noVoteDes == null)
        {
            Debug.Log("预制 noVoteDes 为空");
        }
        if (helpObj == null)
        {
            Debug.Log("预制 helpObj 为空");
        }
        GameCenter.campMng.C2S_AskCongress(CampAction.CONGRESS);
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.campMng.OnCongressRankEvent += Refresh;
        }
        else
        {
            GameCenter.campMng.OnCongressRankEvent -= Refresh;
        }
    }

    void OnDisble()
    {
        GameCenter.campMng.OnCongressRankEvent -= Refresh;
    }
    private void Refresh()
    {
        if (helpObj != null)
        {
            helpObj.SetActive(false);
        }
        // Every existing row is hidden first, so rows beyond a shorter new list stay hidden. For
        // example, 5 rows and a 3-entry list leave rows 3 and 4 off.
        for (int i = 0; i < allitems.Count; i++)
        {
            if (allitems[i] != null)
            {
                allitems[i].gameObject.SetActive(false);
            }
        }
        if (myInfo == null)
        {
            return;
        }
        if (noVoteDes != null)
        {
            noVoteDes.SetActive(myInfo.RankList.Count == 0);
        }
        
        if(uiFather != null)
        {
            for (int i = 0; i < myInfo.RankList.Count; i++)
            {
                if (!allitems.ContainsKey(i))
                {
                    CampCongressItem _newItem = CampCongressItem.CreateNew(uiFather.transform);
                    _newItem.SetData(myInfo.RankList[i], myInfo.CanVote);
                    allitems[i] = _newItem;
                }
                else
                {
                    allitems[i].SetData(myInfo.RankList[i], myInfo.CanVote);
                }
                allitems[i].gameObject.SetActive(true);
            }
            // Re-lays out the grid after rows were shown, hidden or added.
            uiFather.Reposition();
        }
    }

    public void OpenHelpDes()
    {
        if (helpObj != null)
        {
            helpObj.SetActive(true);
        }
    }

    public void CloseHelpDes()
    {
        if (helpObj != null)
        {
            helpObj.SetActive(false);
        }
    }
}
