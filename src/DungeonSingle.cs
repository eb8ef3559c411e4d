/*
 * Fills one dungeon entry of a selection list from a DungeonGroupRef. The entry is unlocked when
 * the main player's level reaches the level of the group's normal dungeon, and that flag switches
 * textures, names and materials between coloured and grey versions. CreateNew instantiates the
 * prefab under a parent and calls SetData, which also wires the click callback with the group as
 * its parameter.
 */
using UnityEngine;

public class DungeonSingle : MonoBehaviour
{
	public UITexture dungeonTex;
	public UITexture dungeonTexGray;
	public UILabel dungeonName;

	public UISpriteEx background;
	public GameObject freeObj;
	public UILabel freeNum;

	public GameObject needLevObj;
	public UILabel needLevLabel;

	public UISpriteEx[] spCorns;

	public UILabel grayName;

	private DungeonInfo curInfo;

	/// <summary>
	/// Remaining free entries. Only the unlocked branch of SetData assigns it, so a locked entry
	/// keeps the previous value.
	/// </summary>
	private int freeTime;

	#region Public

	public void SetData(DungeonGroupRef _refData, UIEventListener.VoidDelegate _callback)
	{
		// needLev stays 0 when the normal dungeon has no config, so the entry then counts as
		// unlocked.
		int needLev = 0;
		curInfo = GameCenter.dungeonMng.GetDungeonInfoById (_refData.id);

		DungeonRef dRef = ConfigMng.Instance.GetDungeonRef (_refData.normalLev);
		if (dRef != null) {
			needLev = dRef.dungeonLvl;
		}
		bool isOpened = (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= needLev);
		if (_refData == null)
			return;

		if (dungeonTex != null)
        {
            UnityEngine.Texture texture = exResources.GetResource(ResourceType.TEXTURE , _refData.icon) as UnityEngine.Texture;
			if(texture != null)
			{
				dungeonTex.mainTexture = texture;
                dungeonTexGray.mainTexture = texture;
                texture = null;
			}
			dungeonTex.gameObject.SetActive(isOpened);
		}

		if(isOpened)
        {
			if (curInfo != null) {
				// Example: freeTimes 3 with 1 already used shows 2; with no DungeonInfo the full
				// count is shown.
				freeTime = _refData.freeTimes - curInfo.DGFreeNum;
			} else {
				freeTime = _refData.freeTimes;
			}

			if (dungeonName != null) dungeonName.text = ("[b]" +_refData.name.ToString());
			if (freeNum != null) freeNum.text = (freeTime.ToString());
		}
		else
        {
			if(grayName != null) grayName.text = ("[b]" +_refData.name.ToString());
		}

		if(needLevObj != null) needLevObj.SetActive(true);
		if (freeObj != null) freeObj.gameObject.SetActive(isOpened);
		// The background is normal only when the entry is unlocked and at least one free entry
		// remains. The corner sprites below depend on unlock alone.
		if(background != null) background.CurMaterialType = ((isOpened == true && freeTime > 0) ? UISpriteEx.MaterialType.normal : UISpriteEx.MaterialType.Gray);
		if (dungeonTexGray != null) dungeonTexGray.gameObject.SetActive(!isOpened);
		if (dungeonName != null) dungeonName.gameObject.SetActive(isOpened);
		if (grayName != null) grayName.gameObject.SetActive(!isOpened);
		for (int i = 0; i < spCorns.Length; i++)
		{
			if (spCorns[i] != null) spCorns[i].CurMaterialType = (isOpened == true ? UISpriteEx.MaterialType.normal : UISpriteEx.MaterialType.Gray);
		}
		if (needLevLabel != null) needLevLabel.text = (needLev.ToString());

        #region 需求等级超过200的副本，玩家等级与其相差超过20级时不显示
        bool isShow;
        // Example: needLev 230 hides the entry for a level 209 player (209 + 20 = 229 < 230) and
        // shows it at level 210.
        if (needLev <= 200)
            isShow = true;
        else if (needLev > 200 && (GameCenter.mainPlayerMng.MainPlayerInfo.Level + 20) < needLev)
            isShow = false;
        else
            isShow = true;
        #endregion
        gameObject.SetActive(isShow);

		// Removing before adding keeps a single subscription when SetData runs again on the same
		// entry.
		UIEventListener.Get (gameObject).onClick -= _callback;
		UIEventListener.Get (gameObject).onClick += _callback;
		UIEventListener.Get (gameObject).parameter = _refData;

        // Only group id 1 gets a UIInstanceCtrl with a fixed instanceID. The component is added if
        // it is missing and then registered through AddToMng.
        if (_refData.id == 1)
        {
            UIInstanceCtrl ic = gameObject.GetComponent<UIInstanceCtrl>();
            if (ic == null)
            {
                ic = gameObject.AddComponent<UIInstanceCtrl>();
            }
            if (ic != null)
            {
                ic.instanceID = 2222;
                ic.AddToMng();    //注意这句话有隐藏执行  将自己注册到instanceMng里（有的话会立刻执行InstanceAction）
            }
            else
            {
                Debug.logger.Log("该物体上不含instanceCtrl!");
            }
        }
	}

	#endregion

	#region Static Method

	public static DungeonSingle CreateNew(DungeonGroupRef _refData, Transform _parent, UIEventListener.VoidDelegate _callback, GameObject prefab)
	{
		GameObject obj = null;
        // The entry is placed at the parent's origin at unit scale. DungeonSingle is added when
        // the prefab lacks it, so SetData always has a component to run on.
        obj = Instantiate(prefab);
		obj.transform.parent = _parent;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		DungeonSingle single = obj.GetComponent<DungeonSingle>();
		if (single == null)
		{
			single = obj.AddComponent<DungeonSingle>();
		}
		single.SetData(_refData, _callback);
		prefab = null; 
		return single;
	}

	#endregion
}
