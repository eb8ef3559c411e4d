/*
 * A history line for one red envelope. Its text comes from the config entry's record template,
 * with #0# replaced by the creation time as a day string and #1# by the giver's name.
 */
using UnityEngine;

public class GuildRedBagRecordItem : MonoBehaviour {

    public UILabel recordLabel;
    public void SetData(GuildRedBagInfo _guildRedBagInfo)
    {
        if (_guildRedBagInfo == null)
        {
            Debug.LogError("Method----->SetData:_guildRedBagInfo is null");
            return;
        }
        if (recordLabel!=null)
        {
            RechargeRedEnvelopeRef rechargeRedEnvelopeRef =ConfigMng.Instance.GetRechargeRedEnvelopeRef(_guildRedBagInfo.ConfigID);
            // When there is no config entry the label keeps its previous text.
            if (rechargeRedEnvelopeRef==null)
            {
                Debug.LogError("Method----->SetData:rechargeRedEnvelopeRef is null");
                return;
            }
            recordLabel.text = rechargeRedEnvelopeRef.record_the_text.Replace("#0#", TimeStamp.TimeToDayString(_guildRedBagInfo.CreateTime)).Replace("#1#", _guildRedBagInfo.RedBagGiver);
        }
    }
}
