/*
 * Shows one newly obtained item with its fight-value gain and a countdown, and uses the item
 * automatically when the countdown runs out unless the player uses it or closes the tip first.
 * FillNewItem loads the item and resets the timer, and Update drives the countdown and the
 * automatic use. The use button goes through UseItemQuick 0.1 seconds later. While enabled, the
 * tip listens to backpack updates to redraw the shown stack, and it hides itself after use, when
 * the item leaves the bag, or for certain item families.
 */
using UnityEngine;

public class BetterItemTip : MonoBehaviour
{
    public ItemUI curShowItem;
    public UILabel countdown;
    public UILabel fightPromote;
    public GameObject useItem;
    /// <summary>
    /// Seconds per countdown; FillNewItem and every expiry reset curTime to this value.
    /// </summary>
    public int downTime = 5;

    private EquipmentInfo curEquipInfo;
    private float curTime;

    private void Awake()
    {
        if (useItem != null)
        {
            UIEventListener.Get(useItem).onClick = UseItemQuickDelay;
        }
    }

    private void OnEnable()
    {
        // Removing before adding keeps a single subscription when the object is enabled more than
        // once.
        GameCenter.inventoryMng.OnBackpackUpdate -= RefreshItemnNum;
        GameCenter.inventoryMng.OnBackpackUpdate += RefreshItemnNum;
    }

    private void OnDisable()
    {
        GameCenter.inventoryMng.OnBackpackUpdate -= RefreshItemnNum;
    }

    public void FillNewItem(EquipmentInfo info)
    {
        curEquipInfo = info;
        curTime = downTime;
        if (curShowItem != null)
        {
            curShowItem.FillInfo(curEquipInfo);
            curShowItem.ShowTooltip = false;
            curShowItem.ShowName();
        }
        if (fightPromote != null)
        {
            int subValue = 0;
            EquipmentInfo oldEquip = null;
            // If an item is already equipped in the same slot, the shown gain is what InheritOther
            // returns against it; if the slot is empty, the item's whole GS counts as gain.
            if (GameCenter.inventoryMng.EquipDictionary.ContainsKey(curEquipInfo.Slot))
            {
                oldEquip = GameCenter.inventoryMng.EquipDictionary[curEquipInfo.Slot];
                subValue = curEquipInfo.InheritOther(oldEquip);
            }
            else
            {
                subValue = curEquipInfo.GS;
            }
            // A zero or negative gain hides the label, so only an improvement is shown.
            if (subValue > 0)
            {
                fightPromote.gameObject.SetActive(true);
                fightPromote.text = subValue.ToString();
            }
            else
            {
                fightPromote.gameObject.SetActive(false);
                fightPromote.text = string.Empty;
            }
        }
        // These three families close the tip straight after it is filled, so the countdown never
        // auto-uses them.
        if (curEquipInfo.Family == EquipmentFamily.NAMECARD
            || curEquipInfo.Family == EquipmentFamily.CAMPCALLED
            || curEquipInfo.Family == EquipmentFamily.GUILDCALLED)
        {
            CloseThis();
        }
    }

    protected void UseItemQuickDelay(GameObject _obj)
    {
        Invoke("UseItemQuick", .1f);
    }

    protected void UseItemQuick()
    {
        // A stack count of 0 or 1 is used directly, except in the Dimensity slot, which is sent to
        // the angel sword manager as a replace request with both EID and InstanceID.
        if (curEquipInfo.StackCurCount <= 1)
        {
            if (curEquipInfo.Slot != EquipSlot.Dimensity)
            {
                InventoryUtility.TryToUse(curEquipInfo);
            }
            else
            {
                GameCenter.angelSwordMng.C2S_ReqReplaceDimensity(curEquipInfo.EID, curEquipInfo.InstanceID);
            }
        }
        else
        {
            // Larger stacks are used in one batch when the item allows it, otherwise through
            // TryToUse.
            if (curEquipInfo.CanUseBatch)
            {
                InventoryUtility.TryUseBatch(curEquipInfo);
            }
            else
            {
                InventoryUtility.TryToUse(curEquipInfo);
            }
        }
        // The tip stays open after use while the inventory manager reports a reward box, otherwise
        // it closes.
        bool isHave = GameCenter.inventoryMng.JugeIsHaveRewardBox();
        if (!isHave)
        {
            CloseThis();
        }
    }

    private void Update()
    {
        if (curTime > 0)
        {
            if (countdown != null)
            {
                // The label shows whole seconds by truncation, e.g. downTime 5 shows 5 and then 4
                // once curTime drops below 5.
                countdown.text = ((int)curTime).ToString();
            }
            curTime -= Time.deltaTime;
        }
        else
        {
            // The countdown restarts so the item is used at most once per countdown.
            curTime = downTime;
            // When time runs out, an item with OldSort 203 closes the tip instead of being used.
            if (curEquipInfo.OldSort == 203)
            {
                CloseThis();
            }
            else
            {
                UseItemQuick();
            }
        }
    }

    public void CheckItemHadUse()
    {
        if (!GameCenter.inventoryMng.IsEquipInBag(curEquipInfo))
        {
            CloseThis();
        }
    }

    protected void RefreshItemnNum()
    {
        if (curShowItem != null && curEquipInfo != null)
        {
            EquipmentInfo _newInfo = null;
            // The item is looked up again by InstanceID to pick up its new stack count; a missing
            // entry or an empty stack leaves the old display in place.
            if (GameCenter.inventoryMng.BackPackDictionary.ContainsKey(curEquipInfo.InstanceID))
            {
                _newInfo = GameCenter.inventoryMng.BackPackDictionary[curEquipInfo.InstanceID];
            }
            else
            {
                _newInfo = null;
            }
            if (_newInfo != null && _newInfo.StackCurCount > 0)
            {
                curShowItem.FillInfo(_newInfo);
                curShowItem.ShowTooltip = false;
                curShowItem.ShowName();
            }
        }
    }

    public void CloseThis()
    {
        gameObject.SetActive(false);
    }

    public void ClickCloseThis()
    {
        Invoke("DelayCloseThis", .1f);
    }

    private void DelayCloseThis()
    {
        gameObject.SetActive(false);
    }
}
