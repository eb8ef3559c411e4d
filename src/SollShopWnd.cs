/*
 * Shows the hero mall items. On enable it subscribes to the mall refresh event and asks for a
 * refresh. Refresh draws one item per store cell of the hero mall, skipping cells meant for
 * another profession. Clicking buy fills and opens the popup box.
 */
using UnityEngine;
using System.Collections.Generic;

using st.net.NetBase;

public class SollShopWnd : SubWnd
{
    public GameObject temp;
    public NormalMallItem temp1;
    public UIGrid parent;
    public UILabel huiji;
    private MallType curWndType = MallType.HEROMALL;

    private Dictionary<int, NormalMallItem> allItems = new Dictionary<int, NormalMallItem>();
	public PopupBox popupBox;

    void OnEnable()
    {
		GameCenter.mallMng.OnRefreshMallEvent += Refresh;
        GameCenter.mallMng.C2S_AskRefresh(2007, 50);
    }

    void OnDisable()
    {
		GameCenter.mallMng.OnRefreshMallEvent -= Refresh;
    }

    void Refresh(int mallID)
    {
        // The refresh event is shared by all malls, so other mall IDs are ignored.
        if (mallID!=(int)curWndType) return;
        MallMngData data = GameCenter.mallMng.GetMallDicByMallId((int)curWndType);
        StoreRef _storeRef = ConfigMng.Instance.GetMallRef((int)curWndType);
        for (int i = 0; i < data.mallCellDic.Count; i++)
        {
            StoreCellRef cell = ConfigMng.Instance.GetStoreCellRef((int)data.mallCellDic[i].config_id);
            if (cell != null)
            {
                // A cell with prof 0 is kept for every player; any other value must equal the
                // player's profession.
                if (cell.prof != 0 && cell.prof != GameCenter.mainPlayerMng.MainPlayerInfo.Prof) //过滤掉不是本职业的物品
                    continue;

                // Items are keyed by cell index and created from the temp1 template on first use;
                // SetParent with false keeps the template's local transform.
                if (!allItems.ContainsKey(i))
                {
                    NormalMallItem item = GameObject.Instantiate(temp1) as NormalMallItem;
                    item.transform.SetParent(parent.transform, false);
                    item.gameObject.SetActive(true);
                    item.SetData(data.mallCellDic[i], _storeRef.discountLimit, i, SetBuy);
                    allItems.Add(i, item);
                }
                else
                {
                    allItems[i].SetData(data.mallCellDic[i], _storeRef.discountLimit, i, SetBuy);
                }
            }
            parent.Reposition();
        }

		huiji.text = "[b]"+GameCenter.curMainPlayer.actorInfo.SoulStone;
    }

	void SetBuy(store_cell_info info, int _index)
	{
		if (popupBox != null)
		{
			popupBox.SetData(info);
			popupBox.gameObject.SetActive (true);
		}
        RefreshBuyNum();
    }

    void RefreshBuyNum()
    {
    }
}
