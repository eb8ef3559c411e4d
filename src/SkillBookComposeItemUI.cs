/*
 * One left-side slot of the synthesis panel: fills its icon and name from a book, or clears both
 * when passed null. RefLeft calls it for each selected book, and CloseObj calls it to reset every
 * slot.
 */
using UnityEngine;

//技能书合成 左边itemUI的结构
public class SkillBookComposeItemUI : MonoBehaviour
{
	public ItemUI itemObj = null;		//技能的图标
	
	public UILabel itemName = null;	    //技能的文字
	
	public void SetBookCompose(EquipmentInfo info)
	{
		if (null != info)
		{
			if (null != itemObj)
			{
				itemObj.FillInfo(info);
			}
			
			if (null != itemName)
			{
				itemName.text = info.ItemName;
			}
		}
		else
		{
			if (null != itemObj)
			{
				itemObj.FillInfo(null);
			}
			
			if (null != itemName)
			{
				itemName.text = string.Empty;
			}
		}
	}
}
