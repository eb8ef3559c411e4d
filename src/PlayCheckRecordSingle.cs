/*
 * Fills one gamble record row with the player's name and a reward line made of the item name, an
 * "X" and the count.
 */
using UnityEngine;
using st.net.NetBase;

public class PlayCheckRecordSingle : MonoBehaviour
{
    public UILabel nameLab;

    public UILabel rewardLab;

    public void SetData(gamble_record _info) 
    {
        string strName = string.Empty;
        EquipmentRef equipment = ConfigMng.Instance.GetEquipmentRef(_info.item);
        if (equipment != null)
        {
            strName = equipment.name;
        }
        else
        {
            // When the equipment config is missing, an error is logged and the name stays empty,
            // so the reward reads like "X3".
            Debug.LogError("物品表中找不到id为："+_info.item+" 的配置。");
            strName = string.Empty;
        }
        nameLab.text = _info.name;
        rewardLab.text = strName +"X"+ _info.num;
    }


}
