/*
 * Confirmation dialog for entering the search dungeon. OK tries the battlefield, top PK and devil
 * team managers in turn, giving each a callback that requests entry into the scene held by
 * searchTreasureMng.SceneId. The first manager that returns true stops the chain and leaves entry
 * to its callback. If all of them return false, the entry request is sent directly. Both OK and
 * cancel then hide the dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class SearchDungeonWnd : GUIBase
{
    public UIGrid gridItem;
    public GameObject okBtn;
    public GameObject cancelBtn; 

    private Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();

    private void Awake()
    {
        mutualExclusion = true;
        Layer = GUIZLayer.TOPWINDOW;

        if(okBtn != null)
        {
            UIEventListener.Get(okBtn).onClick = OnClickOkBtn;
        }
        if(cancelBtn != null)
        {
            UIEventListener.Get(cancelBtn).onClick = OnClickCancelBtn;
        }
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
    }

    void OnDestroy()
    {
        // Views are looked up by keys 0 to Count-1, so they must be stored under consecutive
        // indices from 0 for each to be returned to the spawner.
        for (int i = 0; i < itemsItemUI.Count; i++)
        {
            if (itemsItemUI[i] != null)
            {
                GameCenter.spawner.DespawnItemUI(itemsItemUI[i]);
            }
        }
    }

    private void OnClickOkBtn(GameObject obj)
    {
        //退出战场匹配
        bool battleFieldMatchm = GameCenter.battleFieldMng.IsAbandonBattleMatch(delegate() {
            GameCenter.searchTreasureMng.C2S_AskIntoSearchDungeon(GameCenter.searchTreasureMng.SceneId);
        });

        if(!battleFieldMatchm)
        {
            //退出竞技场战斗
            bool topPKMatch = GameCenter.toppkMng.IsAbandonToppkMatch(delegate()
            {
                GameCenter.searchTreasureMng.C2S_AskIntoSearchDungeon(GameCenter.searchTreasureMng.SceneId);
            });

            if (!topPKMatch)
            {
                //退出镇妖战斗
                bool devilTeamMatch = GameCenter.devilTeamMng.IsAbandonDevilMatch(delegate()
                {
                    GameCenter.searchTreasureMng.C2S_AskIntoSearchDungeon(GameCenter.searchTreasureMng.SceneId);
                });

                if(!devilTeamMatch)
                {
                    GameCenter.searchTreasureMng.C2S_AskIntoSearchDungeon(GameCenter.searchTreasureMng.SceneId);
                }
            }
        }

        // The dialog is hidden whatever the managers returned, including when entry now waits on
        // one of their callbacks.
        GameCenter.uIMng.HideGUI(GUIType.SEARCHDUNGEON); 
    }

    private void OnClickCancelBtn(GameObject obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.SEARCHDUNGEON); 
    }

    private void Refresh()
    {
    }
}
