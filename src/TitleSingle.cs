/*
 * One row of the title list. FillInfo keeps the TitleInfo so GetInfo can hand it back to the
 * window's click handler. It greys the name of titles not yet obtained, toggles the active, icon
 * and time-limit markers, and lists the title's properties as name plus value. FillInfo must run
 * before GetInfo returns anything.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

public class TitleSingle : MonoBehaviour
{
    [SerializeField]
    public UILabel titleName;

    [SerializeField]
    public GameObject activeObj;

    [SerializeField]
    public UISprite titleIcon;

    [SerializeField]
    public GameObject limitTimeObj;

    [SerializeField]
    public UILabel activeProperties;

    TitleInfo curInfo;

    void Start () {
	
	}

    public void FillInfo(TitleInfo info, bool active)
    {
        curInfo = info;

        StringBuilder stringBuilder = new StringBuilder();

        if (!curInfo.HadGot)
        {
            // NGUI colour prefix, added only for titles not yet obtained; obtained titles keep the
            // label's own colour.
            stringBuilder.Append("[727272]");
        }

        if (titleName != null)
        {
            titleName.text = stringBuilder.Append(info.Name).ToString();
        }

        if (activeObj != null)
        {
            activeObj.SetActive(active);
        }

        if (titleIcon != null)
        {
            // The icon shows only for titles not yet obtained.
            titleIcon.gameObject.SetActive(!curInfo.HadGot);
        }

        if (limitTimeObj != null)
        {
            // The limited-time marker shows only for TYPE4 titles.
            limitTimeObj.SetActive(info.TitleType == TitleMng.TitleType.TYPE4);
        }

        if (activeProperties != null)
        {
            List<TitlesProp> listTemp = curInfo.PropList;
            StringBuilder tempAttribute = new StringBuilder();
            for (int index = 0; index < listTemp.Count; index++)
            {
                // Each property becomes its name, "+", its value and two spaces. For example,
                // names A and B with values 30 and 5 give "A+30  B+5  ", including the trailing
                // spaces.
                tempAttribute.Append(ConfigMng.Instance.GetAttributeTypeName(listTemp[index].tag));
                //增加属性格式比如生命＋30
                tempAttribute.Append("+" + listTemp[index].value + "  ");
            }
            activeProperties.text = tempAttribute.ToString();
        }
  
    }

    public TitleInfo GetInfo()
    {
        return curInfo;
    }
}
