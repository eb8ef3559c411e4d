/*
 * Shows the items just obtained from a box. Start spawns one ItemUI per entry in the inventory
 * manager's BoxGotItems into the grid and keeps each one in itemUIlist. The OK button hides the
 * window, and ProcessDestroy returns every tracked ItemUI to the spawner.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoxShowWnd : GUIBase
{
    public UIExGrid grid;
    public UIButton buttonOk;

    protected List<ItemUI> itemUIlist = new List<ItemUI>();

    public BoxShowWnd()
    {

    }

    void Awake()
    {
        mutualExclusion = false;
        layer = GUIZLayer.COVER;
    }

    // Use this for initialization
    void Start()
    {
        AddItem();

        if (null != buttonOk)
        {
            UIEventListener.Get(buttonOk.gameObject).onClick += OnClickBut;
        }
    }
    void AddItem()
    {
        int length = 0;
        // Without a grid nothing is spawned, so the list stays empty and destroy has nothing to
        // return.
        if (null != grid)
        {
            for (int i = 0; i < GameCenter.inventoryMng.BoxGotItems.Count; i++)
            {
                // length is the slot index and always equals i, so three items land in slots 0, 1
                // and 2.
                ItemUI ui = GameCenter.spawner.SpawnItemUI(grid, length, null);
                ui.FillInfo(GameCenter.inventoryMng.BoxGotItems[i]);
                itemUIlist.Add(ui);

                length++;
            }
        }
    }

    /// <summary>
    /// 按钮点击
    /// </summary>
    /// <param name="obj"></param>
    void OnClickBut(GameObject obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.BOXGOTITEM);
    }

    protected override void ProcessDestroy()
    {
        base.ProcessDestroy();
        for (int i = 0; i < itemUIlist.Count; i++)
        {
            GameCenter.spawner.DespawnItemUI(itemUIlist[i]);
        }
    }

}
