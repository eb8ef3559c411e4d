/*
 * Shows the cost and description of the next upgrade step for one mastery id of a partner, and
 * sets the upgrade button to call the given callback with that id when the partner's level and
 * item count allow it. Steps come from GetHeroMasteryGrowRef, and only the first entry of a step's
 * medi list is used as the cost. Existing mastery records and first-time upgrades take separate
 * branches that differ in which step they read and how the click is gated.
 */
using UnityEngine;

//================================
//精通升级
//================================
public class EntourageMasteryUp : MonoBehaviour
{

    public GameObject intoObj; //升级按钮
    public GameObject gameobj; 
    /// <summary>
    /// hasFullLev and gameobj are toggled as a pair: the first shows when the mastery is at its
    /// configured maximum level, the second otherwise.
    /// </summary>
    public GameObject hasFullLev;
    public UILabel nameNumLab;
    public UILabel desLab;
    public ItemUI reqItem; //消耗道具


    public void SetData(int _id, EntourageInfo _info, System.Action<int> _callback)
    {

        if (_info != null)
        {
            if (_info.EntoutageMasteryDic.ContainsKey(_id)) //已经有该条数据
            {
                int star = 0;
                // The step index is clamped so that star+1 never exceeds the partner's level.
                // Example: mastery 3 with partner level 10 reads step 4; mastery 5 with partner
                // level 5 reads step 5 again instead of step 6.
                if (_info.EntoutageMasteryDic[_id].mastery_lev < _info.CurLevel)
                {
                    star = _info.EntoutageMasteryDic[_id].mastery_lev;
                }
                else
                {
                    star = _info.CurLevel - 1;
                }
                HeroMasteryGrowStepRef refData = ConfigMng.Instance.GetHeroMasteryGrowRef(_id, star+1); // 当前属性总值 精通等于等级
                if (refData != null)
                {
                    if(_info.EntoutageMasteryDic[_id].mastery_lev < ConfigMng.Instance.GetEntourageMasteryMaxLevel(_id ))
                    {
                        if (gameobj != null) gameobj.SetActive(true);
                        if (hasFullLev != null) hasFullLev.SetActive(false);
                    }
                    else
                    {
                        if (gameobj != null) gameobj.SetActive(false);
                        if (hasFullLev != null) hasFullLev.SetActive(true);
                    }


                    // Stock is read once here and captured by the click handler, so the button
                    // judges against this count until SetData runs again.
                    int mediNum = GameCenter.inventoryMng.GetNumberByType(refData.medi[0].itemID); // 当前拥有消耗品的总数量
                    EquipmentInfo eInfo = new EquipmentInfo(refData.medi[0].itemID, mediNum, EquipmentBelongTo.PREVIEW);
                    if (eInfo != null)
                    {
                        if (reqItem != null)  // 道具图片
                            reqItem.FillInfo(eInfo);

                        if (nameNumLab != null) // 名字和数量
                            nameNumLab.text = eInfo.ItemName + "x" + refData.medi[0].itemNum;

                        if (desLab != null)  // 需求说明
                        {
                            // In the step text, #*# becomes the required count and #0# the item
                            // name.
                            desLab.text = refData.text.Replace("#*#", refData.medi[0].itemNum.ToString()).Replace("#0#", eInfo.ItemName);
                        }
                    }



                    UIEventListener.Get(intoObj.gameObject).onClick = delegate (GameObject x) {
                        // The mastery level is read at click time, and reaching the partner's
                        // level shows message 454. Otherwise, enough stock triggers the callback,
                        // and a shortage shows message 12 with the item's config name.
                        if(_info.CurLevel > _info.EntoutageMasteryDic[_id].mastery_lev) //精通等级是否超过伙伴等级
                        {

                            if (mediNum >= refData.medi[0].itemNum)
                            {
                                if (_callback != null) _callback(_id);
                            }
                            else
                            {
                                EquipmentRef equipRef = ConfigMng.Instance.GetEquipmentRef(refData.medi[0].itemID);
                                if (equipRef != null)
                                    GameCenter.messageMng.AddClientMsg(12, new string[] { equipRef.name }); // 消耗品不足
                            }
                        }
                        else 
                        {
                            GameCenter.messageMng.AddClientMsg(454); // 加成已达最大 提示信息
                        }

                    };
                }
            }
            else // 还没有该条数据
            {
                // A first upgrade always reads step 1 and shows the button area without checking
                // the maximum level.
                HeroMasteryGrowStepRef refData = ConfigMng.Instance.GetHeroMasteryGrowRef(_id, 1); // 当前属性总值 精通等于等级
                if (refData != null)
                {
                    int mediNum = GameCenter.inventoryMng.GetNumberByType(refData.medi[0].itemID); // 当前拥有消耗品的总数量
                    EquipmentInfo eInfo = new EquipmentInfo(refData.medi[0].itemID, mediNum, EquipmentBelongTo.PREVIEW);
                    if (eInfo != null)
                    {
                        if (reqItem != null)  // 道具图片
                            reqItem.FillInfo(eInfo);

                        if (nameNumLab != null) // 名字和数量
                            nameNumLab.text = eInfo.ItemName + "x" + refData.medi[0].itemNum;

                        if (desLab != null)  // 需求说明
                        {
                            desLab.text = refData.text.Replace("#*#", refData.medi[0].itemNum.ToString()).Replace("#0#", eInfo.ItemName);
                        }
                    }

                    if (gameobj != null) gameobj.SetActive(true);
                    if (hasFullLev != null) hasFullLev.SetActive(false);
                    UIEventListener.Get(intoObj.gameObject).onClick = delegate (GameObject x) {
                        // With no record, the only level gate is that the partner's level is above
                        // 0.
                        if (_info.CurLevel > 0) //精通等级是否超过伙伴等级
                        {

                            if (mediNum >= refData.medi[0].itemNum)
                            {
                                if (_callback != null) _callback(_id);
                            }
                            else
                            {
                                EquipmentRef equipRef = ConfigMng.Instance.GetEquipmentRef(refData.medi[0].itemID);
                                if (equipRef != null)
                                    GameCenter.messageMng.AddClientMsg(12, new string[] { equipRef.name }); // 消耗品不足
                            }
                        }
                        else
                        {
                            GameCenter.messageMng.AddClientMsg(454); // 加成已达最大 提示信息
                        }

                    };
                }
            }
        }

    }
}
