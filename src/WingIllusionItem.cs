/*
 * Draws one wing illusion entry: icon, name, power, per-level stats, status markers and the
 * upgrade cost panel. All of it is computed from the level that wingMng.haveActiveIllusionDic
 * holds for the entry's id. Each call to SetWingIllusion replaces the click handlers on the entry
 * and on its upgrade button and reuses a single spawned cost ItemUI, which is despawned on
 * destroy. Clicking the entry passes its data and its TweenScale to the callback the owner
 * supplied.
 */
using UnityEngine;
using System;

public class WingIllusionItem : MonoBehaviour
{
    public UISpriteEx iconItem;
    public UILabel nameLabel;
    public UILabel fightLabel;
    public TweenScale tweenScale;
    public UILabel[] propLabel;
    public GameObject curUseGo;
    public GameObject notActiveGo;
    public GameObject maxLevGo;
    public GameObject canUpGo;
    public GameObject spGo;
    public UIButton upLevBtn;

    //消耗道具展示
    public GameObject father;
    public UILabel levLabel;
    public UILabel itemNum;
    public UILabel itemName;
    public UILabel[] propNextLabel;//下一等级属性
    public GameObject redPoint;

    /// <summary>
    /// Spawned under father on the first SetWingIllusion and refilled on later calls.
    /// </summary>
    ItemUI itemUI;
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="_data"></param>
    /// <param name="_callback"></param>
    public void SetWingIllusion(WingIllusionRef _data, Action<WingIllusionRef, TweenScale> _callback = null)
    {

        if (_data != null)
        {
            // Unowned illusions are treated as level 1, so they show level-1 values; isHave is
            // what marks them as not owned.
            int lev = GameCenter.wingMng.haveActiveIllusionDic.ContainsKey(_data.id) ? GameCenter.wingMng.haveActiveIllusionDic[_data.id] : 1;
            bool isHave = GameCenter.wingMng.haveActiveIllusionDic.ContainsKey(_data.id);
            bool maxLev = lev >= _data.maxLev;
            EquipmentRef equipmentRef = ConfigMng.Instance.GetEquipmentRef(_data.model);
            if (iconItem != null)
            {
                iconItem.spriteName = equipmentRef != null ? equipmentRef.item_res : string.Empty;
                iconItem.CurMaterialType = isHave ? UISpriteEx.MaterialType.normal : UISpriteEx.MaterialType.Gray;
            }
            if (nameLabel != null)
            {
                nameLabel.text = _data.name;
            }
            if (fightLabel != null)
            {
                // Power = gs + (lev - 1) * upgradeGs; for example, gs 100, upgradeGs 20 and lev 3
                // give 140.
                fightLabel.text = (_data.gs + (lev - 1) * _data.upgradeGs).ToString();
            }
            if (curUseGo != null)
            {
                curUseGo.SetActive(GameCenter.wingMng.curWingIllusionId == _data.id);
            }
            for (int i = 0; i < propLabel.Length; i++)
            {
                // Row i is shown only when both the base list and the upgrade list have an entry
                // i. The current value is base + (lev - 1) * step and the next value is base + lev
                // * step, so base 50, step 10 and lev 2 show 60 and next 70.
                if (_data.propertyList.Count > i && _data.upGradePropList.Count > i)
                {
                    if (propLabel[i] != null)
                    {
                        propLabel[i].gameObject.SetActive(true);
                        string attriName = ConfigMng.Instance.GetAttributeTypeName(_data.propertyList[i].propOne);
                        propLabel[i].text = attriName + " + " + (_data.propertyList[i].propTwo + (lev - 1) * _data.upGradePropList[i].propTwo);
                    }
                    if (propNextLabel.Length > i && propNextLabel[i] != null)
                    {

                        propNextLabel[i].text = (_data.propertyList[i].propTwo + lev * _data.upGradePropList[i].propTwo).ToString();

                    }
                }
                else
                {
                    propLabel[i].gameObject.SetActive(false);
                }
            }
            if (spGo != null)
            {
                spGo.SetActive(isHave);
            }
            if (notActiveGo != null)
            {
                notActiveGo.SetActive(!isHave);
            }
            if (canUpGo != null)
            {
                // The upgrade marker needs the illusion to be owned and below max level; maxLevGo
                // depends only on the level.
                canUpGo.SetActive(isHave && !maxLev);
            }
            if (maxLevGo != null)
            {
                maxLevGo.SetActive(maxLev);
            }

            #region 大装备提升
            if (levLabel != null)
            {
                levLabel.text = "LV." + lev;

            }
            // Cost = baseUpGradeNum + (lev - 1) * addUpgradeNum; for example, base 5, add 2 and
            // lev 3 need 9 items.
            int consumeItemNum = _data.baseUpGradeNum + (lev - 1) * _data.addUpgradeNum;
            int haveItemNum = GameCenter.inventoryMng.GetNumberByID(_data.upgradeItem);
            if (itemUI == null)
                itemUI = GameCenter.spawner.SpawnItemUI(father.transform, Vector3.zero, Vector3.one, true);
            EquipmentInfo item = new EquipmentInfo(_data.upgradeItem, EquipmentBelongTo.PREVIEW);
            if (item != null)
            {
                if (itemUI != null)
                    itemUI.FillInfo(item);
                if (itemName != null)
                {
                    itemName.text = item.ItemName;
                }
            }
            if (redPoint != null)
            {
                // The red point appears only when an upgrade is actually possible: owned, below
                // max level and enough items held.
                redPoint.SetActive(isHave && haveItemNum >= consumeItemNum && !maxLev);
            }
            // NGUI color tag: red when short of items, white otherwise, closed by [-] after the
            // held count.
            string color = (haveItemNum < consumeItemNum) ? "[FF3838FF]" : "[ffffffff]";
            if (itemNum != null)
            {
                itemNum.text = $"{color}{GameCenter.inventoryMng.GetNumberByID(_data.upgradeItem)}[-]/{consumeItemNum}";
            }
            if (upLevBtn != null)
            {
                // The handler captures haveItemNum and consumeItemNum as they were at fill time,
                // so its check stays stale until SetWingIllusion runs again. When short, message
                // 12 is shown with the item id.
                UIEventListener.Get(upLevBtn.gameObject).onClick = (x) =>
                {
                    if (haveItemNum >= consumeItemNum)
                    {
                        GameCenter.wingMng.C2S_UpWingSkinLev(_data.id);
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(12, _data.upgradeItem, true);
                    }
                };
            }
            #endregion

            // Assigned with =, so only the most recent callback stays attached to the entry.
            UIEventListener.Get(this.gameObject).onClick = (x) =>
            {
                if (_callback != null)
                {
                    _callback(_data, tweenScale);
                }
            };

        }

    }
    void OnDestroy()
    {
        // Returns the cost ItemUI to the spawner pool.
        if (itemUI != null)
            GameCenter.spawner.DespawnItemUI(itemUI);

    }
}
