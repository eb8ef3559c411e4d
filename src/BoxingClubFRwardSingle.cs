/*
 * Row of the first-clear reward panel. It shows one config entry's name, switches between
 * claimable, claimed and locked buttons based on the server reward list, and lists that entry's
 * drop items for the player's profession. FillInfo must run before a click, because the claim
 * button reads the entry id that FillInfo stores on it.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoxingClubFRwardSingle : MonoBehaviour
{
    public UILabel labelNumLabel;
    public UIGrid grid;

    public GameObject canPickBtn;
    public GameObject pickedBtn;
    public GameObject cantPickBtn;

    /// <summary>
    /// Item icons keyed by position in the filtered reward list, reused across FillInfo calls and
    /// despawned in OnDestroy.
    /// </summary>
    Dictionary<int, ItemUI> itemRewardDic = new Dictionary<int, ItemUI>();
    List<EquipmentInfo> rewardList = new List<EquipmentInfo>();
    
    void Awake()
    {
        UIEventListener.Get(canPickBtn).onClick = OnClickPick;
    }

    public void FillInfo(BoxingClubRef _cfg)
    {
        labelNumLabel.text = _cfg.boxName;
        UpdateBtnState(_cfg);
        UpdateItems(_cfg);
    }

    private void UpdateBtnState(BoxingClubRef _cfg)
    {
        BoxingClubInfo _info = GameCenter.boxingClubMng.BoxClubInfo;
        // Without server data the buttons keep their current state.
        if (_info == null)
            return;
        if (_info.HaveReward(_cfg.id))
        {
            int _stat = _info.GetRewardStat(_cfg.id);
            if (_stat == (int)CLIMB_TOWER_FIRST_REWARD_STAT.CLIMB_TOWER_CAN_PICK)
            {
                canPickBtn.SetActive(true);
                pickedBtn.SetActive(false);
                cantPickBtn.SetActive(false);
                // Stores the entry id on the button so OnClickPick can read it back.
                UIEventListener.Get(canPickBtn).parameter = _cfg.id;
            }
            else if (_stat == (int)CLIMB_TOWER_FIRST_REWARD_STAT.CLIMB_TOWER_PICKED)
            {
                canPickBtn.SetActive(false);
                pickedBtn.SetActive(true);
                cantPickBtn.SetActive(false);
            }
            else Debug.LogWarning("Reward State Error!");
        }
        else
        {
            // A tower absent from the server reward list is shown as locked.
            canPickBtn.SetActive(false);
            pickedBtn.SetActive(false);
            cantPickBtn.SetActive(true);
        }
    }

    void UpdateItems(BoxingClubRef _cfg)
    {
         List<DropContentRef>  _list=  ConfigMng.Instance.GetDropItemListByDropId(_cfg.firstReward);
         if (_list == null)
         { Debug.LogWarning("Drop Id Is not Exist ! id :"+_cfg.firstReward);
             return;
         }
            rewardList.Clear();
            for (int i = 0; i < _list.Count; i++)
            {
                EquipmentInfo _info = new EquipmentInfo(_list[i].rewardItemId, _list[i].rewardNum, EquipmentBelongTo.PREVIEW);
                // Keeps items whose required profession matches the player's, and items whose
                // requirement is 0, which this check accepts for every profession.
                if (_info.NeedProf == GameCenter.mainPlayerMng.MainPlayerInfo.Prof ||_info.NeedProf==0)
                {
                    rewardList.Add(_info);
                }
            }
            for (int k = 0; k < rewardList.Count; k++)
            {
                if (!itemRewardDic.ContainsKey(k))
                {
                    ItemUI _itemUi= GameCenter.spawner.SpawnItemUI(grid.transform, Vector3.zero, Vector3.one, true);
                    _itemUi.FillInfo(rewardList[k]);
                    itemRewardDic.Add(k, _itemUi);
                }
                else itemRewardDic[k].FillInfo(rewardList[k]);
            }
            if (grid != null)
                grid.Reposition();
    }

    private void OnDestroy()
    {
        for (int i = 0; i < itemRewardDic.Count; i++)
        {
            if (itemRewardDic[i] != null)
            {
                GameCenter.spawner.DespawnItemUI(itemRewardDic[i]);
            }
        }
    }

    private void OnClickPick(GameObject obj)
    {
        int _entry = (int)UIEventListener.Get(obj).parameter;
        // The filtered reward list is sent along with the entry id.
        GameCenter.boxingClubMng.C2S_ClimbTowerFirstReward(_entry, rewardList);
    }
}
