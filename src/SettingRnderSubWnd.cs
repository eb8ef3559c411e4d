/*
 * Shows a minutes-and-seconds label built from the main player's JiFenDian value and offers a
 * button that uses or buys item 70001. The label is filled on enable and again whenever a
 * JiFenPoint base update arrives while HandEvent has the subscription bound.
 */
using UnityEngine;

public class SettingRnderSubWnd : SubWnd
{
    public UILabel remindtime;
    public GameObject getTime;

    void Awake()
    {
        if(getTime != null)
        {
            UIEventListener.Get(getTime).onClick = OnClickAddBtn;
        }
    }
    void OnEnable()
    {
        SetTime();
    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += OnMainPlayerUpdateJiFen;
        }
        else
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= OnMainPlayerUpdateJiFen;
        }
    }

    public void OnMainPlayerUpdateJiFen(ActorBaseTag tag, int value, bool _fromAbility)
    {
        if(tag == ActorBaseTag.JiFenPoint)
        {
            SetTime();
        }
    }


    private void SetTime()
    {
        // Splits JiFenDian into whole minutes and leftover seconds: 125 gives min 2 and sec 5.
        // Text entries 117 and 118 supply the words after each number; a missing entry leaves that
        // part empty.
        int min = GameCenter.curMainPlayer.actorInfo.JiFenDian / 60;
        int sec = GameCenter.curMainPlayer.actorInfo.JiFenDian - min * 60;
		TextReplaceConfigRef textRef = ConfigMng.Instance.GetTextReplaceConfigRef(117);
		TextReplaceConfigRef textRef2 = ConfigMng.Instance.GetTextReplaceConfigRef(118);
		string minString = textRef != null ? textRef.textReplace : string.Empty;
		string secString = textRef2 != null ? textRef2.textReplace : string.Empty;
		if (remindtime != null)
        {
			remindtime.text = "[b]" + min + minString + " " + sec + secString;
        }
    }

    void OnClickAddBtn(GameObject _go)
    {
        EquipmentInfo equipment = new EquipmentInfo(70001,1,EquipmentBelongTo.PREVIEW);

        // With none of item 70001 in the bag, a preview EquipmentInfo for it goes to the quick-buy
        // prompt with an empty callback; otherwise the bag entry is fetched and passed to
        // C2S_UseItem, and a failed lookup is only logged.
        int num = GameCenter.inventoryMng.GetNumberByID(70001);
        if (num < 1)
        {
            GameCenter.messageMng.OpenQuickBuyUI(equipment, delegate() { });
        }
        else
        {
            EquipmentInfo info= GameCenter.inventoryMng.GetInfoByType(70001);
            if(info!=null)
            {
                GameCenter.inventoryMng.C2S_UseItem(info);
            }
            else
            {
                UnityEngine.Debug.Log("从背包中获取挂机卡物品信息失败！！！");
            }
            
        }
    }

}
