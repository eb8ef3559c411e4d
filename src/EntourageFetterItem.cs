/*
 * Draws one bond row: its name, its level out of maxLevel, the partner companion's head icon, the
 * current and next level bonuses, and either the upgrade cost and button or the partner
 * requirements still unmet. Owned bonds come from the companion's FettersDic; unowned ones are
 * grayed and show level 1's bonus as the next step. SetAllFalse puts the optional objects back to
 * one fixed state first, so every SetData call starts from the same baseline. CreateNew
 * instantiates the row prefab under a parent.
 */
using UnityEngine;

public class EntourageFetterItem : MonoBehaviour 
{
	public UILabel nameLab;
	public UILabel levLab;
	public UISpriteEx icon;
	public GameObject activeObj;
	public UILabel curLvPropLab;
	public GameObject noCurPropObj;
	public UILabel nextLvPropLab;
    public GameObject noNextPropObj;
    public GameObject noActivePropObj;
    public GameObject activePropObj;
	public GameObject notActiveObj;
	public UILabel activeNeedLab;
	public UISpriteEx bg;
	public GameObject upNeedObj;
	public UILabel levUpNeedLab;
	public UILabel levUpNeedNumLab;
    public GameObject cantUp;
	public GameObject canUpObj;
	public UISprite costIcon;
	public UILabel costNum;
	public UIButton lvUpBtn;
	public GameObject maxLevObj;
    public UIFxAutoActive upLevelFx;

    public void SetData(FiliationRef _refData, EntourageInfo _info)
	{
        cantUp.SetActive(false);
        SetAllFalse();
		nameLab.text = "[b]" + _refData.friendlyName;
		// bg is reset to the normal material on every call and grayed only in the unowned branch,
		// so a reused row does not stay gray.
		bg.CurMaterialType = UISpriteEx.MaterialType.normal;
		//拥有这条羁绊才显示下面信息
		if( _info.FettersDic.ContainsKey(_refData.id))
		{
			// Example: level 2 of a max of 5 shows 2, then "/5" inside the colour tag.
			int lv = (int)_info.FettersDic[_refData.id].fetter_lev;
			//等级字符串显示
			levLab.text = "[b]" + lv +  "[F7A043FF]/"+_refData.maxLevel+"[-]";


			notActiveObj.SetActive(false);
			activeObj.SetActive(true);

			EntourageInfo otherInfo = GameCenter.entourageMng.GetEntourageInfoById(_refData.targetEntourageId);
			FiliationLevelStepRef levelRef = ConfigMng.Instance.GetFiliationLvRef(_refData.id, lv);
			// A missing level step logs and returns after the level text and active objects are
			// set. The icon and bonus labels stay as SetAllFalse left them.
			if(levelRef == null)
			{
				Debug.LogError("佣兵ID为：" + _refData.id +"的羁绊的配置数据有误！");
				return;
			}
            icon.spriteName = otherInfo.HeadIcon;
            icon.CurMaterialType = UISpriteEx.MaterialType.normal; 

			//当前等级属性
			curLvPropLab.gameObject.SetActive(true);
			curLvPropLab.text = "[b]" +  ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)levelRef.propType) + "+" + levelRef.propVal;

			//未达到最大等级时
			if(lv < _refData.maxLevel)
			{
				// reff is the next level's step. It feeds the next-bonus label below, whichever
				// branch runs.
				FiliationLevelStepRef reff = ConfigMng.Instance.GetFiliationLvRef(_refData.id, lv+1);
				//进阶所需材料足够
                if (otherInfo.CurLevel >= levelRef.requireTargetLevel && otherInfo.CurStarNum >= levelRef.requireTargetStarNum)
				{
					canUpObj.SetActive(true);
                    cantUp.SetActive(false);
                    costIcon.spriteName = new EquipmentInfo(levelRef.upgradeItemType, EquipmentBelongTo.PREVIEW).IconName;
                    int ownNum = GameCenter.inventoryMng.GetNumberByID(levelRef.upgradeItemType);
                    // The owned count is white when it covers itemNum and red otherwise; for
                    // example, 3 owned of 5 needed shows a red 3 then /5.
                    string colorStr = (ownNum >= levelRef.itemNum) ? "[FFFFFFFF]" : "[FF3838FF]";
                    costNum.text = "[b]" + colorStr + ownNum + "[-]/" + levelRef.itemNum;
					// The handler re-reads the inventory at click time. If the player is short, it
					// opens quick-buy for itemNum minus the owned count and sends the bond upgrade
					// from that callback. Otherwise it sends the upgrade at once and replays the
					// effect.
					UIEventListener.Get(lvUpBtn.gameObject).onClick = x =>
					{
                        int ownNum2 = GameCenter.inventoryMng.GetNumberByID(levelRef.upgradeItemType);
                        if (ownNum2 < levelRef.itemNum)
                        {//材料不足
                            GameCenter.messageMng.OpenQuickBuyUI(new EquipmentInfo(levelRef.upgradeItemType, levelRef.itemNum - ownNum2, EquipmentBelongTo.PREVIEW), () =>
                            {
                                GameCenter.entourageMng.C2S_FetterUp(_refData.id);
                            });
                        }
                        else
                        {
                            GameCenter.entourageMng.C2S_FetterUp(_refData.id);
                            if (upLevelFx != null)
                            {
                                upLevelFx.ReShowFx();
                            }
                        }
					};	
				}
				else
				{
					upNeedObj.SetActive(true);
					levUpNeedLab.text ="[b]" + levelRef.requireTargetStarNum;
					levUpNeedLab.color = Color.red;
                    levUpNeedNumLab.text = "[b]" + levelRef.requireTargetLevel;
					levUpNeedNumLab.color = Color.red;
					cantUp.SetActive(true);

				}
				nextLvPropLab.gameObject.SetActive(true);
				nextLvPropLab.text = "[b]"  + ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)reff.propType) + "+" + reff.propVal;
			}
			else//达到最大等级时
			{
				// At max level, only the max marker and the no-next-bonus object are shown.
				maxLevObj.SetActive(true);
                noNextPropObj.SetActive(true);
			}

		}
		else//未拥有该羁绊时
		{
            // For an unowned bond, the partner's config supplies the name and icon, and level 1's
            // step supplies the bonus shown as the next one.
            EntourageRef entourageRef = ConfigMng.Instance.GetEntourageRef(_refData.targetEntourageId);  //羁绊用于保存头像的佣兵配置
            FiliationLevelStepRef levelRef = ConfigMng.Instance.GetFiliationLvRef(_refData.id, 1);  //下一级属性

			notActiveObj.SetActive(true);
			activeNeedLab.text = "[b]" + entourageRef.petname;//激活武将的名称
            icon.spriteName = entourageRef.headIcon;
            icon.CurMaterialType = UISpriteEx.MaterialType.Gray;
			levLab.text = "[b]0[F7A043FF]/" + _refData.maxLevel+"[-]";

            noCurPropObj.SetActive(true);
            noActivePropObj.gameObject.SetActive(true);
            activePropObj.gameObject.SetActive(false);

			nextLvPropLab.gameObject.SetActive(true);
			nextLvPropLab.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)levelRef.propType) + "+" + levelRef.propVal;

			bg.CurMaterialType = UISpriteEx.MaterialType.Gray;
		}
	}

	private void SetAllFalse()
	{
		notActiveObj.SetActive(false);
		activeObj.SetActive(false);
		curLvPropLab.gameObject.SetActive(false);
		nextLvPropLab.gameObject.SetActive(false);
		canUpObj.SetActive(false);
        
		upNeedObj.SetActive(false);
        
		maxLevObj.SetActive(false);
        noNextPropObj.SetActive(false);
        noCurPropObj.SetActive(false);
        noActivePropObj.gameObject.SetActive(false);
        // activePropObj is the only object this reset makes visible; the unowned branch hides it
        // again.
        activePropObj.gameObject.SetActive(true);
	}

	/// <summary>
	/// Loads the prefab through exResources and parents the instance with zero local position and
	/// unit scale. If the prefab lacks the component, it is added.
	/// </summary>
	public static EntourageFetterItem  CreateNew(Transform _parent)
	{
		GameObject go = null;
		Object obj = exResources.GetResource(ResourceType.GUI, "Mercenary/Single_yokeme_p11");
        go = Object.Instantiate(obj) as GameObject;
		obj = null;
		go.transform.parent = _parent;
		go.SetActive(true);
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		EntourageFetterItem item = go.GetComponent<EntourageFetterItem>();
		if(item == null)
			item = go.AddComponent<EntourageFetterItem>();
		return item;
	}
}
