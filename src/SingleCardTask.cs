/*
 * Fills one card entry with its name and binds its click to a callback carrying the entry's sysId.
 */
using UnityEngine;
using System;

public class SingleCardTask:MonoBehaviour{
	public UILabel nameLabel;

	public void SetCardInfo(CardrankRef _data, int _index, Action<int> _callback)
	{
		if(_data != null)
		{
			if (nameLabel != null) 
			{
				nameLabel.text = _data.sysName.Count > _index ? _data.sysName[_index] : string.Empty;
			}
			// An index beyond sysId falls back to 0, which GoToWnd handles as the hang-up entry.
			int sysId = _data.sysId.Count > _index ? _data.sysId[_index] : 0;
			// sysId is a local of this call, so each card's click passes its own id.
			UIEventListener.Get(gameObject).onClick = x => { if(_callback != null) _callback(sysId); };

			// Only the first card gets a UIInstanceCtrl, added if missing, set to id 51 and
			// registered with its manager.
			if(_index == 0)
			{
				UIInstanceCtrl ctrl = gameObject.GetComponent<UIInstanceCtrl>();
				if(ctrl == null)
				{
					ctrl = gameObject.AddComponent<UIInstanceCtrl>();
				}
				if(ctrl != null)
				{
					ctrl.instanceID = 51;
					ctrl.AddToMng();
				}else
					Debug.Log("该物体上不含instanceCtrl!");
			}
		}
	}
}
