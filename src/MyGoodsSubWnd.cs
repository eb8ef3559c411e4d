/*
 * Lists the player's own listings. Opening the tab requests them from the market manager, and the
 * manager's update event triggers Refresh. Refresh rebuilds the list from the manager's
 * dictionary, reusing pooled row objects keyed by row index. It shows a placeholder when the
 * dictionary is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyGoodsSubWnd : SubWnd
{
    public UIGrid grid;
    public GoodsItem prefab;
    public GameObject noGoods;
    Dictionary<int, GoodsItem> goodsItems = new Dictionary<int, GoodsItem>();
    protected List<MyGoodsData> myGoodsList = new List<MyGoodsData>();
    void Awake()
    {
    
    }
    protected override void OnOpen ()
    {
        base.OnOpen ();
        GameCenter.marketMng.C2S_ReqMyGoods ();
    }
    protected override void OnClose ()
    {
        base.OnClose ();
    }
    protected override void HandEvent (bool _bind)
    {
        base.HandEvent (_bind);				// 注册事件，必须实现
        if (_bind) {
            // Subscribe on bind and unsubscribe on unbind, so a closed window stops receiving
            // updates.
            GameCenter.marketMng.OnMyGoodsUpdate += Refresh;
        }
        else {

            GameCenter.marketMng.OnMyGoodsUpdate -= Refresh;
        }
    }
    #region subRefresh
    void Refresh()
    {
        FDictionary dic=GameCenter.marketMng.MyGoodsDic;
         
        if (dic.Count>0) 
        {
            grid.gameObject.SetActive(true);
            noGoods.SetActive(false);
            myGoodsList.Clear ();

            // Rows follow the dictionary's key enumeration order.
            foreach (object key in dic.Keys)
            {
                // An entry that is not MyGoodsData becomes null, and SetMyGoodsData ignores it.
                myGoodsList.Add(dic[key] as MyGoodsData);
            }
                // Keys are added as 0, 1, 2 and so on, so indexing by count reaches every pooled
                // row.
                for (int i = 0; i < goodsItems.Count; i++) {
                    goodsItems[i].gameObject.SetActive(false);
                }
                // With 5 pooled rows and 3 goods, rows 0 to 2 are refilled and 3 to 4 stay hidden.
                // With 7 goods, 2 new rows get keys 5 and 6.
                for(int i =0;i<myGoodsList.Count;i++)
                {
                    if(!goodsItems.ContainsKey(i))
                    {
                        GoodsItem item=CreateNew(grid.transform);
                        item.SetMyGoodsData(myGoodsList[i]);
                        goodsItems.Add(i,item);
                    }else
                    {
                        goodsItems[i].SetMyGoodsData(myGoodsList[i]);
                        goodsItems[i].gameObject.SetActive(true);
                    }
                
                }
            if (grid != null) {
                grid.Reposition ();
            }

        }
        else
        {
            grid.gameObject.SetActive(false);
            noGoods.SetActive(true);
        }
    }

    protected GoodsItem CreateNew(Transform _parent)
    {
        GoodsItem newItem = GameObject.Instantiate<GoodsItem>(prefab);
        // Zero position and unit scale give the new row a clean local transform under the grid
        // before Reposition lays it out.
        newItem.transform.parent = _parent;
        newItem.transform.localPosition = Vector3.zero;
        newItem.transform.localScale = Vector3.one;
        newItem.gameObject.SetActive(true);
        return newItem;
    }
    #endregion

}
