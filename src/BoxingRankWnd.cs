/*
 * Shows as many top entries as rankThreeList has slots, plus the player's own rank or a noRank
 * marker. BoxingClubWnd.RefreshRank activates it and calls RefreshRankThree, and blackBtn hides it
 * again.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoxingRankWnd : MonoBehaviour
{
    /// <summary>
    /// 前三排名列表
    /// </summary>
    public List<BoxingRankSingle> rankThreeList = new List<BoxingRankSingle>();

    /// <summary>
    /// 自己排名(前三之外)
    /// </summary>
    public UILabel myRank;

    public GameObject noRank;

    /// <summary>
    /// 历练排行榜解禁按钮
    /// </summary>
    public GameObject blackBtn;

    private void Awake()
    {
        UIEventListener.Get(blackBtn).onClick = OnClickBlackBtn;
    }

    /// <summary>
    /// 刷新前三
    /// </summary>
    /// <param name="_list"></param>
    public void RefreshRankThree(List<RankingInfo> _list)
    {
        for (int i = 0; i < rankThreeList.Count; i++)
        {
            if (rankThreeList[i] != null)
            {
                // Slot i shows only when the list has an entry at i. With two entries and three
                // slots, the third slot is hidden.
                if (_list.Count > i)
                {
                    rankThreeList[i].gameObject.SetActive(true);
                    rankThreeList[i].RefreshThree(_list[i]);
                }
                else
                {
                    rankThreeList[i].gameObject.SetActive(false);
                }
            }
        }

        // MyRanking above 50 swaps the number for the noRank object. Otherwise the number itself
        // is shown, so 12 displays "12".
        if (GameCenter.rankingMng.MyRanking > 50)
        {
            if (myRank != null)
            {
                myRank.gameObject.SetActive(false);
            }
            if (noRank != null)
            {
                noRank.SetActive(true);
            }
        }
        else
        {
            if (myRank != null)
            {
                myRank.gameObject.SetActive(true);
                myRank.text = GameCenter.rankingMng.MyRanking.ToString();
            }
            if (noRank != null)
            {
                noRank.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 点击解禁按钮
    /// </summary>
    /// <param name="_go"></param>
    private void OnClickBlackBtn(GameObject _go)
    {
        // Hides only this panel's GameObject.
        gameObject.SetActive(false);
    }
}
