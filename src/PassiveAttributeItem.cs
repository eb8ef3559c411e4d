/*
 * Displays one passive attribute as a name and value pair, writing each string only to an assigned
 * label.
 */
using UnityEngine;

public class PassiveAttributeItem : MonoBehaviour
{
	public UILabel passiveAttrName;
	public UILabel passiveAttrValue;

	public void Set(string _passiveAttrName, string _passiveAttrValue)
	{
		if (passiveAttrName != null)
		{
			passiveAttrName.text = _passiveAttrName;
		}

		if (passiveAttrValue != null)
		{
			passiveAttrValue.text = _passiveAttrValue;
		}
	}

}
