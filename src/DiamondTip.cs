/*
 * Fills a fixed array of gem slot widgets for one equipment item, either from the gem manager's
 * table or, for the previewed player, from that player's diamond table, both keyed by the item's
 * slot. Widget i shows the gem stored under key i + 1, or null when none is stored.
 */
using System.Collections.Generic;
using UnityEngine;

public class DiamondTip : MonoBehaviour
{
    public GemStoneUI[] gemStoneUI;

    //刷新当前列可镶嵌的宝石信息
    public void RefreshGemStone(EquipmentInfo _info)
    {
       
        Dictionary<int, GemInfo> canInLayGemList = new Dictionary<int, GemInfo>();
        if (GameCenter.gemMng.GemIntoDic.ContainsKey((int)_info.Slot))
        {
            canInLayGemList=GameCenter.gemMng.GemIntoDic[(int)_info.Slot];
        }
        for (int i = 0; i < gemStoneUI.Length; i++)
        {
            // Keys are one-based: widget 0 reads key 1, widget 2 reads key 3; an unknown equipment
            // slot leaves the dictionary empty, so every widget gets null.
            if (canInLayGemList.ContainsKey((i+1)))
            {
                gemStoneUI[i].SetGemStoneInfo(canInLayGemList[i + 1], i, _info, null);
            }
            else
            {
                gemStoneUI[i].SetGemStoneInfo(null, i, _info, null);
            }
        }
    }
    public void RefreshOtherGemStone(EquipmentInfo _info)
    {

        if (GameCenter.previewManager.CurAskPlayerInfo == null)
        { 
            // With no previewed player the whole tip is hidden and no widget is touched.
            gameObject.SetActive(false);
            return;
        }
        Dictionary<int, GemInfo> canInLayGemList = new Dictionary<int, GemInfo>();
        if (GameCenter.previewManager.CurAskPlayerInfo.OtherDiamondDic.ContainsKey((int)_info.Slot))
        {
            canInLayGemList = GameCenter.previewManager.CurAskPlayerInfo.OtherDiamondDic[(int)_info.Slot];
        }
        for (int i = 0; i < gemStoneUI.Length; i++)
        {
            if (canInLayGemList.ContainsKey((i + 1)))
            {
                gemStoneUI[i].SetGemStoneInfo(canInLayGemList[i + 1], i, _info, null);
            }
            else
            {
                gemStoneUI[i].SetGemStoneInfo(null, i, _info, null);
            }
        }
    }
}
