/*
 * Shows the main player's fight value and a 3D preview of the player in the dress-room texture,
 * wearing the current fashion if one is worn. Awake caches the player's actor info and sets the
 * window layer and exclusivity. Each open re-reads the fight value and rebuilds the preview. While
 * events are bound, fashion change events rebuild the preview and preview events show a chosen
 * fashion by config ID. Closing clears the preview model.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterViewWnd : GUIBase
{
    #region UI Variables
    public UILabel fightvalue;
    public UITexture dressRoom;
    #endregion

    PlayerBaseInfo curInfo;

    #region base rewrite
    private void Awake()
    {
        // curInfo is read once here, and every later refresh and preview uses this cached
        // reference.
        curInfo = GameCenter.curMainPlayer.actorInfo;
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
        RefreshData(ActorBaseTag.TOTAL, 0, false);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshData(ActorBaseTag.TOTAL, 0, false);
        RefreshView();

    }

    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.previewManager.ClearModel();
    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.fashionMng.OnChangeFashionEvent += RefreshView;
            GameCenter.fashionMng.OnPreviewFashionEvent += ViewFashion;
        }
        else
        {
            GameCenter.fashionMng.OnChangeFashionEvent -= RefreshView;
            GameCenter.fashionMng.OnPreviewFashionEvent -= ViewFashion;
        }
    }

    #endregion

    private void RefreshViewSuit()
    {
        GameCenter.previewManager.TryPreviewSinglePlayer(curInfo, dressRoom, (Dictionary<EquipSlot, EquipmentInfo>)null, ActorAnimFSM.EventType.Idle);
    }

    private void ViewFashionSuit(int configID)
    {
        GameCenter.previewManager.TryPreviewSinglePlayer(curInfo, dressRoom, configID);
    }

    private void RefreshView()
    {
        // If either reference is missing, the method returns without building a preview.
        if (curInfo != null && dressRoom != null)
        {
            if (GameCenter.fashionMng.CurWearCosInfo != null)
            {
                GameCenter.previewManager.TryPreviewSinglePlayer(curInfo, dressRoom, GameCenter.fashionMng.CurWearCosInfo.ConfigID);
            }
            else
            {
                // With no worn fashion, a null equipment dictionary and the Idle animation are
                // passed instead of a config ID.
                GameCenter.previewManager.TryPreviewSinglePlayer(curInfo, dressRoom, (Dictionary<EquipSlot, EquipmentInfo>)null, ActorAnimFSM.EventType.Idle);
            }
        }
    }

    private void ViewFashion(int configID)
    {
        GameCenter.previewManager.TryPreviewSinglePlayer(curInfo, dressRoom, configID);
    }

    private void RefreshData(ActorBaseTag tag, int value, bool fromAbility)
    {
        // When the actor info is absent, this logs and leaves the label unchanged; tag, value and
        // fromAbility are not read.
        if (curInfo == null)
        {
            Debug.LogError("curinfo==null");
            return;
        }
        if (null != fightvalue)
        {
            fightvalue.text = curInfo.FightValue.ToString();
        }
    }
}
