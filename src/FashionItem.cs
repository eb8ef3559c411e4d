/*
 * Fills one fashion slot in a list with the config's name and icon and reports clicks with the
 * config and slot index. It shows a lock when the player does not own the fashion and a worn
 * marker when the player owns and wears it. CreateNew builds the slot from a GUI prefab.
 */
using UnityEngine;
using System;

public class FashionItem : MonoBehaviour
{
    #region UI Variables
    public UILabel fashionName;
    public UISprite icon;
    public GameObject lockObj;
	public GameObject isUse;
    private FashionInfo info;
    #endregion

	public void SetData(DressConfigRef data, int index ,Action<DressConfigRef,int> callback)
	{
		if(null != isUse)
		{
			isUse.SetActive (false);
		}
        if (null != fashionName)
        {
            fashionName.text = "[b]" + data.dressName;
        }
        if (null != icon)
        {
            icon.spriteName = data.dressIcon;
        }
        // If FashionDic is null, the lock is left as it was; isUse has already been hidden above.
        if (GameCenter.fashionMng.FashionDic != null)
        {
            if (GameCenter.fashionMng.FashionDic.ContainsKey(data.id))
            {
                info = GameCenter.fashionMng.FashionDic[data.id] as FashionInfo;
                if (info != null && null != isUse)
                {
                    isUse.SetActive(info.isWear);
                }
                if (null != lockObj)
                {
                    lockObj.SetActive(false);
                }
            }
            else
            {
                if (null != isUse)
                {
                    isUse.SetActive(false);
                }
                if (null != lockObj)
                {
                    lockObj.SetActive(true);
                }
            }
        }
		// Assigning onClick replaces any earlier handler, so reusing a slot for new data does not
		// stack callbacks.
		UIEventListener.Get(this.gameObject).onClick = (GameObject x) => { 
			
			if (null != callback)
			{
				callback(data,index);
			}
		};
	}

    public static FashionItem CreateNew(Transform parent)
    {
        GameObject go = Instantiate(exResources.GetResource(ResourceType.GUI, "Fitting_room/Single_Fation_P11")) as GameObject;
        // Passing false keeps the prefab's local layout under the new parent instead of preserving
        // its world position.
        go.transform.SetParent(parent,false);
        go.SetActive(true);
        FashionItem item = go.GetComponent<FashionItem>();
        if (item == null) {
            item = go.AddComponent<FashionItem>();
        }
        return item;
    }
}
