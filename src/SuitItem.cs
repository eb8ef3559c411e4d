/*
 * Shows one dress-suit entry: its name, plus an in-use marker lit only when the suit's dress is
 * worn, its pet is in use, and its mount is the current one. SetData reads these states from the
 * fashion, pet and mount managers and routes clicks to the callback. CreateNew instantiates the
 * entry prefab under a parent.
 */
using UnityEngine;

public class SuitItem : MonoBehaviour
{
	public UILabel suitName;

	public GameObject isUse;

	public int configID;

	/// <summary>
	/// These three flags persist between SetData calls; when a manager's dictionary is null, the
	/// matching flag keeps its previous value.
	/// </summary>
	private bool frist;

	private bool second;

	private bool three;

	private void Awake()
	{
		if (suitName == null)
		{
			Debug.LogError("suitName丢失");
		}
		if (isUse == null)
		{
			Debug.LogError("isUse丢失");
		}
	}

	public void SetData(DressSuitRef data, System.Action<DressSuitRef> callback)
	{
		configID = data.dressId;
		// The marker is reset first, so a repeated SetData clears a stale in-use display.
		if (isUse != null)
		{
			isUse.SetActive(value: false);
		}
		if (suitName != null)
		{
			suitName.text = "[b]" + data.dressName;
		}
		if (GameCenter.fashionMng.FashionDic != null)
		{
			FashionInfo fashionInfo = GameCenter.fashionMng.FashionDic[data.dressId] as FashionInfo;
			if (fashionInfo != null)
			{
				frist = fashionInfo.isWear;
			}
			else
			{
				frist = false;
			}
		}
		if (GameCenter.petMng.PetDic != null)
		{
			PetInfo petInfo = GameCenter.petMng.PetDic[data.petId] as PetInfo;
			if (petInfo != null)
			{
				second = petInfo.IsUsing;
			}
			else
			{
				second = false;
			}
		}
		if (GameCenter.mountMng.CurMountInfo != null)
		{
			MountInfo mountInfo = GameCenter.mountMng.MountDic[data.mountid] as MountInfo;
			// Mount counts only when it is the current mount; with no current mount it does not
			// count.
			three = (data.mountid == GameCenter.mountMng.CurUse);
		}
		else
		{
			three = false;
		}
		if (frist && second && three)
		{
			isUse.SetActive(value: true);
		}
		// Assigning onClick replaces any earlier handler, so repeated SetData calls do not stack
		// callbacks.
		UIEventListener.Get(base.gameObject).onClick = delegate
		{
			if (callback != null)
			{
				callback(data);
			}
		};
	}

	public static SuitItem CreateNew(Transform parent, int id)
	{
		GameObject gameObject = Object.Instantiate(exResources.GetResource(ResourceType.GUI, "Fitting_room/Single_Suit_P11")) as GameObject;
		// With worldPositionStays false, the entry takes the parent's space, then is reset to
		// local origin and unit scale.
		gameObject.transform.SetParent(parent, worldPositionStays: false);
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
		gameObject.SetActive(value: true);
		SuitItem suitItem = gameObject.GetComponent<SuitItem>();
		// Adds the component if the prefab lacks one, so callers always get a SuitItem.
		if (null == suitItem)
		{
			suitItem = gameObject.AddComponent<SuitItem>();
		}
		return suitItem;
	}
}
