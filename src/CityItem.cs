/*
 * Renders one slot of the city-experience window from config row i. It shows the row's experience
 * total and a preview of the player's stack, and wires a click that reports the selection back to
 * the window through the callback.
 */
using UnityEngine;

public class CityItem : MonoBehaviour {
    public ItemUI itemui;
    public UILabel expLab;
    /// <summary>
    /// 设置UI
    /// </summary>
    public void SetData(int i,System.Action<MainCityHangUpRef, EquipmentInfo> _callback)
    {
        // When the row is missing, the slot keeps its previous display and click handler.
        MainCityHangUpRef refdata = ConfigMng.Instance.GetMainCityHangUp(i);

        if (refdata != null)
        {

            if (expLab != null)
            {
                // Shows total experience, e.g. exp 500 and times 2 display 1000.
                expLab.text = (refdata.exp * refdata.times).ToString();
            }

            //取得这个道具的数量
            int value = 0;
            // The count is captured when SetData runs. A click reports null info for a zero count
            // until the next refresh reads it again.
            value = GameCenter.inventoryMng.GetNumberByID(refdata.item);
            EquipmentInfo tempInfo =new EquipmentInfo(refdata.item,value, EquipmentBelongTo.PREVIEW);
            if (tempInfo!=null)
            {
                itemui.FillInfo(tempInfo);
            }
            UIEventListener.Get(gameObject).onClick = delegate (GameObject x)
            {
                if (value != 0)
                {
                    if (_callback != null)
                    {
                        _callback(refdata, tempInfo);
                    }
                }
                else
                {
                    if (_callback != null)
                    {
                        _callback(refdata, null);
                    }
                }
            };

        }
    }
}
