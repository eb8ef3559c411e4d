/*
 * Window that lists one ManyAdventureAccessUI tile per row of the many-activities config table,
 * built the same way as the adventure list. On every open, CreateMailItem creates tiles only for
 * indices missing from objDic, reactivates each one, assigns the matching ManyActivitiesRef and
 * repositions the grid. The close button hides the MANYACTIVITIES window.
 */
using System.Collections.Generic;
using UnityEngine;

public class FortWnd : GUIBase
{

    #region 控件
    public UIGrid father;
    public ManyAdventureAccessUI adventureAccessUI;
    public GameObject closeBtn;



    #endregion
    #region 字段

    /// <summary>
    /// Keyed by 0-based table index; tiles persist between opens and are refilled each time.
    /// </summary>
    protected Dictionary<int, ManyAdventureAccessUI> objDic = new Dictionary<int, ManyAdventureAccessUI>();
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
  
    protected override void OnOpen()
    {
        base.OnOpen();
        CreateMailItem();
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
   
    private void CloseWnd(GameObject go)
    {
        GameCenter.uIMng.HideGUI(GUIType.MANYACTIVITIES);
    }

    private void CreateMailItem()
    {
        int lenth = ConfigMng.Instance.GetManyActivitiesRefTableLenth();

        for (int i = 0; i < lenth; i++)
        {
            if (!objDic.ContainsKey(i))
            {
                ManyAdventureAccessUI item = InstantiateAdventureItem(i);
                if (item != null)
                {
                    objDic[i] = item;
                }
            }
            objDic[i].gameObject.SetActive(true);
            // Config ids start at 1: index 0 reads ref 1, and index 4 reads ref 5.
            ManyActivitiesRef curRef = ConfigMng.Instance.GetManyActivitiesRef(i + 1);
            // Assigning ManyCurRef fills the tile at once, including whether it shows as open or
            // locked.
            objDic[i].ManyCurRef = curRef;

        }
        father.Reposition();
    }


    protected ManyAdventureAccessUI InstantiateAdventureItem(int _index)
    {
        if (father != null)
        {
            ManyAdventureAccessUI accessCtrl = UnityEngine.Object.Instantiate(adventureAccessUI);
            Transform parent = father.gameObject.transform;
            accessCtrl.transform.parent = parent;
            accessCtrl.transform.localScale = Vector3.one;
            // Starting position only; father.Reposition sets the final layout after all tiles are
            // filled.
            accessCtrl.transform.localPosition = Vector3.one;
            return accessCtrl;
        }
        return null;
    }
}
