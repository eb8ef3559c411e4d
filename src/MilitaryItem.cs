/*
 * A row for one military rank config, showing its name, its pic text, and reward items from the
 * config's drop id. ItemUI slots are kept in allItems by index and reused across SetData calls.
 * OnDestroy returns every slot to the spawner.
 */
using UnityEngine;
using System.Collections.Generic;

public class MilitaryItem : MonoBehaviour {
	
	public UILabel nameLab;
	public UILabel rankPic;
	public UIGrid uifather;	

	private Dictionary<int, ItemUI> allItems = new Dictionary<int, ItemUI>();

	public void SetData(MilitaryconfigRef _refData)
	{
		nameLab.text = "[b]"+_refData.name;
		rankPic.text = "[b]"+_refData.pic;

		// Hides every slot first, so a shorter reward list leaves the extra slots hidden. Indexing
		// by i works because keys are only ever added as 0, 1, 2 and so on.
		for(int i = 0; i < allItems.Count; i++)
		{
			if(allItems[i] != null)
			{
				allItems[i].gameObject.SetActive(false);
			}
		}

		List<DropContentRef> itemList = ConfigMng.Instance.GetDropItemListByDropId(_refData.reWard);
		for(int n = 0; n < itemList.Count; n++)
		{
			// With 3 drops, slots 0 to 2 are filled and shown. If the previous call had 5 drops,
			// slots 3 and 4 stay hidden.
			EquipmentInfo info = new EquipmentInfo(itemList[n].rewardItemId, itemList[n].rewardNum, EquipmentBelongTo.PREVIEW);
			if(!allItems.ContainsKey(n))
			{
				ItemUI ui = GameCenter.spawner.SpawnItemUI(uifather.transform, Vector3.zero, Vector3.one, true);
				ui.FillInfo(info);
				allItems[n] = ui;
				allItems[n].gameObject.SetActive(true);
			}
			else
			{
				allItems[n].FillInfo(info);
				allItems[n].gameObject.SetActive(true);
			}
		}

		if(uifather != null)
		{
			uifather.Reposition();
		}
	}

	private void OnDestroy()
	{
		foreach(KeyValuePair<int, ItemUI> item in allItems)
		{
			// Every slot, hidden or shown, goes back to the spawner before the map is cleared.
			GameCenter.spawner.DespawnItemUI(item.Value);
		}
		allItems.Clear();
	}
}
