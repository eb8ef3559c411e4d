/*
 * Character panel view. ReSetPlayerInfo stores the player and fills the name and combat power
 * labels. RefreshPreview renders that stored player into the texture, so it does nothing until
 * ReSetPlayerInfo has stored a non-null player. RefreshEquipment fills each equipment cell from a
 * slot dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色属性面板：显示玩家模型、名字、战力和各部位装备(装备位从 1 开始，equipItems 从 0 开始)。
/// </summary>
public class PropertyWnd : MonoBehaviour
{
    public UILabel nameLable;
    public UILabel fightLable;
    public UITexture dressingRoomTexture;
    public ItemUI[] equipItems;
    protected PlayerBaseInfo playerInfo;

    public void ReSetPlayerInfo(PlayerBaseInfo _info)
    {
        // Stored before the null check. Passing null clears the player, so RefreshPreview does
        // nothing, while the labels keep their old text.
        playerInfo = _info;
        if (_info == null)
        {
            return;
        }
        if (nameLable != null) nameLable.text = "[b]" + _info.Name;
        if (fightLable != null) fightLable.text = _info.FightValue.ToString();
    }

    public void RefreshPreview()
    {
        if (playerInfo != null && dressingRoomTexture != null)
        {
            GameCenter.previewManager.TryPreviewSinglePlayer(playerInfo, dressingRoomTexture, null, ActorAnimFSM.EventType.Idle);
        }
    }

    public void RefreshEquipment(Dictionary<EquipSlot, EquipmentInfo> _equips)
    {
        for (int i = 0; i < equipItems.Length; i++)
        {
            EquipmentInfo info;
            if (equipItems[i] != null)
            {
                // Cell i shows slot i + 1, so equipItems[0] is slot 1. A missing slot or a null
                // dictionary passes null to the cell.
                equipItems[i].FillInfo(_equips != null && _equips.TryGetValue((EquipSlot)(i + 1), out info) ? info : null);
            }
        }
    }
}
