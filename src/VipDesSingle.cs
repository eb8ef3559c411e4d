/*
 * Shows one line of VIP benefit text in bold, skipping null text.
 */
using UnityEngine;

public class VipDesSingle : MonoBehaviour
{
	public UILabel vipDes;

	public void SetData(string _info)
	{
		if(_info != null && vipDes != null)
			vipDes.text = "[b]" + _info.ToString();
	}
}
