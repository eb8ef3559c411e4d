/*
 * Shows one set-collection exchange entry: the needed items with the player's held counts, the
 * reward item, the daily-limit text and the exchange button state. RefreshSetWordItem loads the
 * config by id and fills ItemUI slots stored in a dictionary keyed by position, with inputs at
 * keys 0 to n-1 and the reward at key n. It then computes the enough flag, which the button
 * handler checks before sending the exchange request. OnDestroy returns the spawned slots to the
 * spawner.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///  成就达人
/// </summary>


 public class SetWordItem : MonoBehaviour
{
    public UIGrid itemGird;

    public GameObject item;

    public GameObject twoItem;

    public GameObject fourItem;

    public GameObject fiveItem;

    public UILabel limit;

    public UILabel unLimit;

    public GameObject red;

    public UIButton exchangeBtn;

    /// <summary>
    /// Config of the entry last refreshed. OnClickexchangeBtn sends its id, so a refresh must run
    /// before a click can send anything.
    /// </summary>
    protected SetsWordRef dic;

    protected List<ItemUI> ItemList = new List<ItemUI>();

    private UISpriteEx btnSprite;

    private bool enough;

    /// <summary>
    /// Item slots keyed by position. Keys stay contiguous from 0, which is what the index loop in
    /// OnDestroy depends on.
    /// </summary>
    private Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();

    void Awake()
    {
        btnSprite = exchangeBtn.gameObject.GetComponentInChildren<UISpriteEx>();
        if (exchangeBtn != null)
        {
            UIEventListener.Get(exchangeBtn.gameObject).onClick = OnClickexchangeBtn;
        }
    }

    public void RefreshSetWordItem(int _id)
    {
        //生成一个数据 随着id 来判断
        dic = ConfigMng.Instance.GetSetsWordRef(_id);
        if (dic != null)
        {
            for (var i = 0; i < dic.needItem.Count; i++)
            {
                // Each input icon shows the player's current inventory count of that item, not a
                // required amount.
                int _allCount = GameCenter.inventoryMng.GetNumberByType(dic.needItem[i]);
                EquipmentInfo _info = new EquipmentInfo(dic.needItem[i],
                    _allCount, EquipmentBelongTo.PREVIEW);

                if (!itemsItemUI.ContainsKey(i))
                {
                    ItemUI ui = GameCenter.spawner.SpawnItemUI(itemGird.transform, Vector3.zero, Vector3.one);
                    ui.FillInfo(_info);

                    itemsItemUI.Add(i, ui);
                }
                else
                {
                    itemsItemUI[i].FillInfo(_info);
                }
            }

                //奖励设置
            EquipmentInfo _rewardInfo = new EquipmentInfo(dic.reward, EquipmentBelongTo.PREVIEW);
            // The reward goes in the slot after the inputs. For example, with 4 needed items the
            // inputs use keys 0 to 3 and the reward uses key 4.
            if (!itemsItemUI.ContainsKey(dic.needItem.Count))
            {
                ItemUI ui = GameCenter.spawner.SpawnItemUI(itemGird.transform, Vector3.zero, Vector3.one);
                ui.FillInfo(_rewardInfo);

                itemsItemUI.Add(dic.needItem.Count, ui);
            }
            else
            {
                itemsItemUI[dic.needItem.Count].FillInfo(_rewardInfo);
            }

            // Only counts 2, 4 and 5 have a layout object, and none of these are turned off here.
            // Another count activates nothing.
            switch (dic.needItem.Count)
            {
                case 2:
                    twoItem.gameObject.SetActive(true);
                    break;
                case 4:
                    fourItem.gameObject.SetActive(true);
                    break;
                case 5:
                    fiveItem.gameObject.SetActive(true);
                    break;
            }

            // A dailyCharge of 0 means no daily limit. Otherwise the limit label shows the
            // manager's Surplus, the number of exchanges left.
            if (dic.dailyCharge == 0)
            {
                if (unLimit != null)
                {
                    unLimit.gameObject.SetActive(true);
                }
            }
            else
            {
                if (limit != null)
                {
                    limit.gameObject.SetActive(true);
                }
                limit.text = GameCenter.setWordMng.Surplus.ToString();
            }

            // Every needed item must have a count above 0, and the entry must be unlimited or have
            // Surplus above 0. The first item that fails clears enough, hides the red dot, grays
            // the button and stops the loop. If every item passes, the last pass leaves enough
            // true with the dot shown and the button normal.
            for (var i = 0; i < dic.needItem.Count; i++)
            {
                if (GameCenter.inventoryMng.GetNumberByType(dic.needItem[i]) > 0)
                {
                    if (dic.dailyCharge == 0
                        || (dic.dailyCharge != 0 && GameCenter.setWordMng.Surplus > 0))
                    {
                        enough = true;
                        red.gameObject.SetActive(true);
                        btnSprite.CurMaterialType = UISpriteEx.MaterialType.normal;
                        continue;
                    }
                }

                enough = false;
                red.gameObject.SetActive(false);
                btnSprite.CurMaterialType = UISpriteEx.MaterialType.Gray;
                break;
            }


        }
      
    }

    private void OnDestroy()
    {
        // Walks keys 0 to Count - 1, which covers every slot because inputs and reward fill
        // contiguous keys.
        for (int i = 0; i < itemsItemUI.Count; i++)
        {
            if (itemsItemUI[i] != null)
            {
                GameCenter.spawner.DespawnItemUI(itemsItemUI[i]);
            }
        }
    }

    private void OnClickexchangeBtn(GameObject _obj)
    {
        // The request is sent only when the last refresh found every item held and an exchange
        // still available.
        if (enough)
        {
            GameCenter.setWordMng.C2S_SetWordReward(dic.id);
        }
    }
}
