/*
 * Runs a store page. Opening discards old item rows, asks the mall manager for a refresh and shows
 * the player's JFCount. Refresh then arrives through OnRefreshMallEvent with a mall id and
 * rebuilds rows from that mall's cells, filtered by profession. Clicking buy opens popupBox with
 * the chosen cell.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildStoreWnd : GUIBase
{
    public GameObject close;
    public GameObject temp;
    public UIGrid parent;
    public UILabel guildCheckDonate;

    public PopupBox popupBox;
    /// <summary>
    /// Rows keyed by cell index in the mall data. An index that was filtered out has no row, so the
    /// keys need not be contiguous.
    /// </summary>
    private Dictionary<int, NormalMallItem> allItems = new Dictionary<int, NormalMallItem>();
    void Awake()
    {
        mutualExclusion = true;
        if (close != null)
        {
            UIEventListener.Get(close).onClick = TryClose;
        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        // Earlier item objects are destroyed before their references are cleared.
        foreach (NormalMallItem item in allItems.Values)
        {
            if (item != null)
            {
                item.gameObject.SetActive(false);
                GameObject.Destroy(item.gameObject);
            }
        }
        allItems.Clear();
        // The reply rebuilds the rows through Refresh.
        GameCenter.mallMng.C2S_AskRefresh(2007, 80);
        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.BUILDINGLIST);
        RefreshGuildDonateValue();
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
            GameCenter.mallMng.OnRefreshMallEvent += Refresh;
        }
        else
        {
            GameCenter.mallMng.OnRefreshMallEvent -= Refresh;
        }
    }
    void Refresh(int id)
    {
        MallMngData mallData = GameCenter.mallMng.GetMallDicByMallId(id);
        StoreRef info = ConfigMng.Instance.GetMallRef(id);

        // Hiding every row first keeps rows hidden for cells that are no longer listed or are now
        // filtered out.
        foreach (int i in allItems.Keys)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }
            for (int i = 0; i < mallData.mallCellDic.Count; i++)
            {
                StoreCellRef storeCell = ConfigMng.Instance.GetStoreCellRef((int)mallData.mallCellDic[i].config_id);
                if (storeCell != null)
                {
                    // A cell with prof 0 is shown to everyone. Any other prof must equal the
                    // player's profession.
                    if (storeCell.prof != 0 && storeCell.prof != GameCenter.mainPlayerMng.MainPlayerInfo.Prof)
                    {
                        continue;
                    }
                    // Existing rows are reused and rebound in place. Only a new index creates a
                    // row from temp under parent.
                    if (!allItems.ContainsKey(i))
                    {

                        NormalMallItem itemNew = NormalMallItem.CreateNew(temp, parent.transform);
                        itemNew.SetData(mallData.mallCellDic[i], info.discountLimit, i, SetBuy);
                        allItems.Add(i, itemNew);

                    }
                    else
                    {
                        allItems[i].gameObject.SetActive(true);
                        allItems[i].SetData(mallData.mallCellDic[i], info.discountLimit, i, SetBuy);
                    }
                }
                // Called inside the loop, so the layout is recomputed once per cell.
                parent.Reposition();
            }
        RefreshGuildDonateValue();
    }

    void RefreshGuildDonateValue()
    {
        if (guildCheckDonate != null)
        {
            guildCheckDonate.text = GameCenter.mainPlayerMng.MainPlayerInfo.JFCount.ToString();
        }
    }

    void SetBuy(st.net.NetBase.store_cell_info info, int _index)
    {
        if (popupBox != null)
        {
            popupBox.SetData(info);
            popupBox.gameObject.SetActive(true);
        }

    }
}
