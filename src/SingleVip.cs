/*
 * Shows one VIP level row, and its click passes the row's VipRechargeInfo to the callback through
 * the listener's parameter.
 */
using UnityEngine;

public class SingleVip : MonoBehaviour
{
	public GameObject vipObj;
	public GameObject redTip;
	public UILabel viplevel;

	public void SetData(VipRechargeInfo _info, UIEventListener.VoidDelegate _callback)
	{
		if(_info != null)
		{
			if(viplevel != null)
				viplevel.text = "[b]" + _info.Level.ToString();

			if(redTip != null)
			{
				redTip.SetActive(false);
			}

			// Removing the callback before adding it keeps exactly one copy, even though SetData
			// runs on every refresh.
			UIEventListener.Get(vipObj).onClick -=_callback;
			UIEventListener.Get(vipObj).onClick +=_callback;
			UIEventListener.Get(vipObj).parameter = _info;
		}
	}
}
