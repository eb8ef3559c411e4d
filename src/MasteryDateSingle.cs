/*
 * Fills one trait row on the mastery panel. MasterySingleDisData always draws the row as locked
 * and shows its unlock level. MasterySingleData chooses between three looks: a locked row, an
 * unlocked row with current and next values, or a max-level row with only the current value and
 * the max marker.
 */
using System;
using UnityEngine;
/// <summary>
/// 熟练度界面下面的 特性
/// </summary>
public class MasteryDateSingle : MonoBehaviour {
    public UISprite typeShadow;
    public UILabel unlockLv;
    public UILabel typeName;
    public UILabel typeData;

    public GameObject maxGo;
    public UILabel typeUpData;
    public GameObject type;
    /// <summary>
    /// 设置单个数据的刷新
    /// </summary>
    public void MasterySingleDisData(MasteryConfigRef info, int _rank)
    {
        // Draws the locked look and puts trait _rank's unlock level into the #0# placeholder of
        // text-replace entry 22. When that entry is missing, the label keeps its old text.
        type.gameObject.SetActive(false);
        typeShadow.gameObject.SetActive(true);
        TextReplaceConfigRef data = ConfigMng.Instance.GetTextReplaceConfigRef(22);
        if (data != null)
        {
            unlockLv.text = "[b]" + (data.textReplace.Replace("#0#", info.propList[_rank].typeUnlockLv.ToString()));
        }
    }

    public void MasterySingleData(MasteryInfo info, int _rank)
    {
        if (info.MasteryLv < info.MaxLv)
        {
            if (maxGo != null)
            {
                maxGo.SetActive(false);
            }
            // A trait counts as unlocked once the mastery level reaches its unlock level.
            if (info.PropList[_rank].typeUnlockLv <= info.MasteryLv)//满足条件
            {
                typeShadow.gameObject.SetActive(false);
                type.gameObject.SetActive(true);
                typeUpData.gameObject.SetActive(true);
                // Values grow linearly from the unlock level. Example: level 12, unlock level 10
                // and growth 5 give 10 now and 15 next. At exactly the unlock level, the current
                // value is 0.
                int temp = info.MasteryLv - info.PropList[_rank].typeUnlockLv;
                int curDate = info.PropList[_rank].growsValue * temp;
                int nextDate = info.PropList[_rank].growsValue * (temp + 1);
                typeName.text ="[b]"+ ConfigMng.Instance.GetAttributeTypeName(info.PropList[_rank].tag);
                typeData.text = "[b]" + (curDate).ToString();
                typeUpData.text = "[b]" + (nextDate).ToString();
            }
            else
            {
                type.gameObject.SetActive(false);
                typeShadow.gameObject.SetActive(true);
                TextReplaceConfigRef data = ConfigMng.Instance.GetTextReplaceConfigRef(22);
                if (data != null)
                {
                    unlockLv.text = "[b]" + (data.textReplace.Replace("#0#", info.PropList[_rank].typeUnlockLv.ToString()));
                }
            }
        }
        else
        {
            // At max level only unlocked traits are redrawn, and a locked trait leaves the row as
            // it was. The next-value label is hidden because there is no further level.
            if (info.PropList[_rank].typeUnlockLv <= info.MasteryLv)//满足条件
            {

                typeShadow.gameObject.SetActive(false);
                type.gameObject.SetActive(true);
                typeUpData.gameObject.SetActive(false);
                if (maxGo != null)
                {
                    maxGo.SetActive(true);
                }
                int temp = info.MasteryLv - info.PropList[_rank].typeUnlockLv;
                int curDate = info.PropList[_rank].growsValue * temp;
                typeName.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName(info.PropList[_rank].tag);
                typeData.text = "[b]" + (curDate).ToString() ;
            }
        }
    }
}
