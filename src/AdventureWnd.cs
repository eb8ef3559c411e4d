/*
 * Window that lists one AdventureAccessUI tile per row of the adventure config table. On each
 * open, CreateMailItem walks the table, creates a tile for any index not yet in objDic, assigns
 * the matching AdventureRef and then has the grid lay the tiles out. Tiles are kept across opens
 * and refilled each time. The close button hides the ADVENTURE window through the UI manager.
 */
using System.Collections.Generic;
using UnityEngine;

public class AdventureWnd : GUIBase {

    #region 控件
    public UIGrid father;
    public AdventureAccessUI adventureAccessUI;
    public GameObject closeBtn;



    #endregion
    #region 字段

    /// <summary>
    /// Keyed by 0-based table index; tiles live as long as the window, so reopening reuses them.
    /// </summary>
    protected Dictionary<int, AdventureAccessUI> objDic = new Dictionary<int, AdventureAccessUI>();
    #endregion
    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.TOPWINDOW;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = CloseWnd;
        }
    }
    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    private void Refresh()
    {

    }
    protected override void OnOpen()
    {
        base.OnOpen();
        // Tiles are built or refilled on every open, so unlock or config changes appear after
        // reopening.
        CreateMailItem();
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }
    private void CloseWnd(GameObject go)
    {
        GameCenter.uIMng.HideGUI(GUIType.ADVENTURE);
    }

    private void CreateMailItem()
    {
        int lenth = ConfigMng.Instance.GetAdventureRefTableLenth();

        for (int i = 0; i < lenth; i++)
        {
            if (!objDic.ContainsKey(i))
            {
                AdventureAccessUI item = InstantiateAdventureItem(i);
                if (item != null)
                {
                    objDic[i] = item;
                }
            }
            objDic[i].gameObject.SetActive(true);
            // Refs are 1-based while the keys are 0-based: with a table length of 3, keys 0, 1 and
            // 2 get refs 1, 2 and 3.
            AdventureRef curRef = ConfigMng.Instance.GetAdventureRef(i+1);
            objDic[i].CurRef = curRef;

        }
        // Reposition runs after all tiles are active so the grid lays out the full set.
        father.Reposition();
    }

    
    protected AdventureAccessUI InstantiateAdventureItem( int _index)
    {
        if (father != null)
        {
            AdventureAccessUI accessCtrl = UnityEngine.Object.Instantiate(adventureAccessUI);
            Transform parent = father.gameObject.transform;
            accessCtrl.transform.parent = parent;
            accessCtrl.transform.localScale = Vector3.one;
            // Starting position only; the grid's Reposition call places the tile.
            accessCtrl.transform.localPosition = Vector3.one;
            return accessCtrl;
        }
        return null;
    }

}
