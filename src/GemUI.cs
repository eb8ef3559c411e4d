/*
 * FillInfo stores the gem and rewrites each label from it: a null gem clears the name, level 0
 * shows no level, and one property row is shown per config tag.
 */
using UnityEngine;

/// <summary>
/// 镶嵌界面的一个宝石孔：显示宝石名、等级和属性；tog 为选中页签，GetInfo 为孔中的宝石。
/// </summary>
public class GemUI : MonoBehaviour
{
    public UIToggle tog;
    public UILabel gemName;
    public UILabel gemLv;
    public UILabel[] propType;
    public UILabel[] propVal;
    protected GemInfo info;

    public GemInfo GetInfo
    {
        get { return info; }
    }

    public void FillInfo(GemInfo _info)
    {
        info = _info;
        if (gemName != null)
        {
            gemName.text = _info == null ? string.Empty : _info.ItemName;
        }
        if (gemLv != null)
        {
            gemLv.text = _info == null || _info.LV <= 0 ? string.Empty : "Lv." + _info.LV;
        }
        // propVal is indexed with propType's index, so it needs at least as many labels; with two
        // tags and three rows, row 2 is hidden.
        for (int i = 0; i < propType.Length; i++)
        {
            bool show = _info != null && _info.propTag.Count > i;
            propType[i].gameObject.SetActive(show);
            propVal[i].gameObject.SetActive(show);
            if (show)
            {
                propType[i].text = ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)_info.propTag[i].tagPropOne);
                propVal[i].text = "+" + _info.propTag[i].tagPropTwo;
            }
        }
    }
}
