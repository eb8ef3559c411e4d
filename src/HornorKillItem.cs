/*
 * Builds and fills one kill-notice entry. CreateNew instantiates the prefab under a parent.
 * SetData parses a comma-separated record into a military rank name and icon, plus either a kill
 * badge (single or multi) or a support badge.
 */
using System;
using UnityEngine;

/// <summary>
/// Horn or kill item.
/// </summary>
public class HornorKillItem : MonoBehaviour
{
	public GameObject killObj;
	public GameObject multiKillObj;
	public GameObject oneKillObj;
	public GameObject suppotObj;
	public UILabel multiKillNum;
	public UILabel militaryName;
	public UILabel militaryIcon;

	/// <summary>
	/// Sets the kill data.设置每个杀人
	/// </summary>
	/// <param name="_string">String.</param>
	public void SetData(string _string)
	{
		// The rank table is queried with camp 3 when the player is in camp 2, and with camp 2
		// otherwise.
		int camp;
		if (GameCenter.mainPlayerMng.MainPlayerInfo.Camp == 2)
		{
			camp = 3;
		}
		else
		{
			camp = 2;
		}
		// Expects order, kill flag and count. With fewer than three fields nothing changes, and a
		// non-numeric field makes int.Parse throw. Example: "3,1,4" shows the order-3 rank with
		// the multi-kill badge reading 4, and "3,0,0" shows the support badge.
		string[] strArry = _string.Split(',');
		if (strArry.Length >= 3)
		{
			int order = int.Parse(strArry[0]);
			bool isKill = int.Parse(strArry[1]) == 1;
			int killCount = int.Parse(strArry[2]);
			MilitaryconfigRef refData = ConfigMng.Instance.GetAngelRankRefFormCamp(camp, order);
			militaryName.text = "[b]" + refData.name;
			militaryIcon.text = refData.pic;
			if (isKill)
			{
				killObj.SetActive(true);
				suppotObj.SetActive(false);
				if (killCount > 1)
				{
					multiKillObj.SetActive(true);
					oneKillObj.SetActive(false);
					multiKillNum.text = "[b]" + killCount;
				}
				else
				{
					multiKillObj.SetActive(false);
					oneKillObj.SetActive(true);
				}
			}
			else
			{
				killObj.SetActive(false);
				suppotObj.SetActive(true);
			}
		}
	}


	public static HornorKillItem CreateNew(Transform _parent)
	{
		GameObject item = null;
		// The prefab is loaded from the GUI resources and placed at the parent's origin at unit
		// scale. The component is added if the prefab lacks it.
		UnityEngine.Object obj = exResources.GetResource(ResourceType.GUI, "Force/Single_killing");
		item = (GameObject.Instantiate(obj) as GameObject);
		obj = null;
		item.transform.parent = _parent;
		item.SetActive(true);
		item.transform.localPosition = Vector3.zero;
		item.transform.localScale = Vector3.one;
		HornorKillItem ui = item.GetComponent<HornorKillItem>();
		if (ui == null)
		{
			ui = item.AddComponent<HornorKillItem>();
		}
		return ui;
	}
}
