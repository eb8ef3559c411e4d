/*
 * One donation row. SetData fills its labels and cost icon from the donation config entry with the
 * given id. It then binds the button to a handler that checks the player's resource and, if it is
 * enough, sends a donate request followed by a member list request.
 */
using UnityEngine;

public class GuildDonateItem : MonoBehaviour {
    public UILabel resNumLab;       // 资源数
    public UILabel costLab;         // 花费数
    public UISprite costIcon;          // 花费类型
    public UILabel prizeNum;      // 奖励玩家个人建设度
    public UIButton donateBtn;      // 捐献按钮


    /// <summary>
    /// 按照配置表里面设置数据
    /// </summary>
    public void SetData(int _id)
    {
        DonationRef refData = ConfigMng.Instance.GetDonationRef(_id);
        resNumLab.text = "[b]" + refData.guildResNum.ToString();
        costLab.text = "[b]" + refData.donationVal.ToString();
        prizeNum.text = "[b]" + refData.number.ToString();
        EquipmentInfo eq = new EquipmentInfo(refData.donationItem, EquipmentBelongTo.PREVIEW);
        if (eq != null)
        {
            costIcon.spriteName = eq.IconName;
        }

        // Assigned with =, so calling SetData again rebinds the button to the new id instead of
        // adding a second handler.
        UIEventListener.Get(donateBtn.gameObject).onClick = delegate(GameObject x)
            {
                // For donationItem 5, diamonds can make up the gap. The request is refused only
                // when the cost exceeds both the resource alone and the resource plus
                // DiamondCount. With cost 100, resource 60 and 50 diamonds, 100 is not above 110,
                // so the donation is sent.
                if (refData.donationItem == 5)
                {
                    int num = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)eq.ServerResID);
                    if (refData.donationVal > num && refData.donationVal > num + GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount)
                    {
                        GameCenter.messageMng.AddClientMsg(12, eq.ItemName);
                    }
                    else
                    {
                        GameCenter.guildMng.C2S_OneDataAsk(GuildAction.DONATE, (ulong)_id);
                        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.MEMBER);
                    }
                }
                else
                {
                    // For other items the resource alone must cover the cost; otherwise message 12
                    // is shown with the item's name.
                    if (refData.donationVal <= GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)eq.ServerResID))
                    {


                        GameCenter.guildMng.C2S_OneDataAsk(GuildAction.DONATE, (ulong)_id);
                        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.MEMBER);
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(12, eq.ItemName);

                    }
                }



            };
    
    }
	
}
