/*
 * Drives the star craft window: a row of socket holes on the left and, on the right, a detail
 * panel for the item in the selected hole. Opening the window asks the star craft manager for hole
 * data. The manager's update, inlay, replace and upgrade events all lead to InitStarCraftHoles,
 * which rebuilds the holes, restores the selection and refreshes red dots. Clicking an empty
 * unlocked hole, or the replace button, opens the bag sub-window with the hole position and a back
 * reference. The upgrade button sends a request for the selected hole's item and plays a short
 * effect.
 */
using System.Collections.Generic;
using UnityEngine;

public class starCraftSubWnd : SubWnd
{
	public enum StarSoulPOS
	{
		HoleBaseMin = 10010,
		HoleBaseMax = 10018
	}

	public GameObject starCraftPreviewPanel;

	public GameObject rightSidePanel;

	public GameObject starCraftBagPanel;

	/// <summary>
	/// Bag sub-window that gets the chosen hole position, an inlay flag and a back reference to
	/// this window before its panel is shown.
	/// </summary>
	public StarCraftBagSubWnd starCraftBagSubWnd;

	/// <summary>
	/// Indexed from zero, while hole positions start at one: index i shows the hole whose HolePos
	/// is i + 1.
	/// </summary>
	public StarCraftHoleItem[] starCraftHoles;

	public UIButton starCraftPreviewButton;

	public UIButton starCraftReplaceButton;

	public UIButton starCraftUpgradeButton;

	public UILabel unLockNextHoleTipLabel;

	public UISprite starCraftShowItemIcon;

	public UISlider starCraftShowLevelSlider;

	public UILabel starCraftShowLevelLabel;

	public UILabel starCraftShowSliderValueLabel;

	public UILabel starCraftShowItemNameLabel;

	public starCraftPropItem starCraftProp;

	public PropUpUI starCraftPropUPItem;

	public UIGrid basePropUIGrid;

	public UIGrid upGradeUIGrid;

	public UISprite upgradeCostTypeIcon;

	public UILabel upgradeNeedCostLabel;

	public GameObject MaxLevelLabel;

	public GameObject redDot;

	/// <summary>
	/// Row caches keyed by row index in the base property grid and the upgrade grid, so rows are
	/// reused across refreshes instead of created again.
	/// </summary>
	private Dictionary<int, starCraftPropItem> starCraftPropItemsDic = new Dictionary<int, starCraftPropItem>();

	private Dictionary<int, PropUpUI> starCraftPropUpItemsDic = new Dictionary<int, PropUpUI>();

	[HideInInspector]
	public StarCraftHoleItem previousSelectedHole;

	public GameObject StarCraftUpgradeEffect;

	private void Awake()
	{
		// Each wiring is skipped when its widget is not assigned. Every hole shares one click
		// handler, which reads the hole from the clicked object.
		if (starCraftPreviewButton != null)
		{
			UIEventListener.Get(starCraftPreviewButton.gameObject).onClick += OnOpenPreviewPanel;
		}
		if (starCraftHoles != null)
		{
			for (int i = 0; i < starCraftHoles.Length; i++)
			{
				if (starCraftHoles[i] != null)
				{
					UIEventListener.Get(starCraftHoles[i].gameObject).onClick += OnSelectHole;
				}
			}
		}
		if (starCraftReplaceButton != null)
		{
			UIEventListener.Get(starCraftReplaceButton.gameObject).onClick += OnStarCraftReplace;
		}
		if (starCraftUpgradeButton != null)
		{
			UIEventListener.Get(starCraftUpgradeButton.gameObject).onClick += OnStarCraftUpgrade;
		}
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		// Only sends the request; the holes are drawn by InitStarCraftHoles when the manager
		// raises the events bound in HandEvent.
		GameCenter.mainPlayerMng.starCraftMng.C2S_AskStarCraftHolesInfo();
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		if (_bind)
		{
			// Each handler attached here is detached in the else branch. OnStarCraftUpgrade is
			// chosen by the event's delegate type: this is the (int, int) overload, while Awake
			// attaches the GameObject overload to the button.
			GameCenter.mainPlayerMng.starCraftMng.OnUpdateStarCraftHoleEvent += UpdateStarCraftHoleInfo;
			GameCenter.mainPlayerMng.starCraftMng.OnStarCraftHoleInlayEvent += OnStarCraftHoleInlay;
			GameCenter.mainPlayerMng.starCraftMng.OnStarCraftHoleReplaceEvent += OnStarCraftHoleReplace;
			GameCenter.mainPlayerMng.starCraftMng.OnStarCraftUpgradeEvent += OnStarCraftUpgrade;
		}
		else
		{
			GameCenter.mainPlayerMng.starCraftMng.OnUpdateStarCraftHoleEvent -= UpdateStarCraftHoleInfo;
			GameCenter.mainPlayerMng.starCraftMng.OnStarCraftHoleInlayEvent -= OnStarCraftHoleInlay;
			GameCenter.mainPlayerMng.starCraftMng.OnStarCraftHoleReplaceEvent -= OnStarCraftHoleReplace;
			GameCenter.mainPlayerMng.starCraftMng.OnStarCraftUpgradeEvent -= OnStarCraftUpgrade;
		}
	}

	public void SetStarCraftUpgradeInfo(EquipmentInfo _starCraftInfo)
	{
		if (_starCraftInfo == null)
		{
			Debug.Log("Method:SetStarCraftUpgradeInfo---->_starCraftInfo is null");
			return;
		}
		// Config for the current level drives the progress bar, base properties and cost; the
		// equipment config gives the icon and name. Without equipment config nothing is shown;
		// without level config only the header is filled.
		StarSoulSetRef starSoulSetRef = ConfigMng.Instance.GetStarSoulSetRef(_starCraftInfo.EID, _starCraftInfo.starSoulLevel);
		EquipmentRef equipmentRef = ConfigMng.Instance.GetEquipmentRef(_starCraftInfo.EID);
		if (equipmentRef != null)
		{
			if (starCraftShowItemIcon != null)
			{
				starCraftShowItemIcon.spriteName = equipmentRef.item_res;
			}
			if (starCraftShowItemNameLabel != null)
			{
				starCraftShowItemNameLabel.text = equipmentRef.name;
				starCraftShowItemNameLabel.color = _starCraftInfo.ItemColor;
			}
			if (starCraftShowLevelLabel != null)
			{
				starCraftShowLevelLabel.text = _starCraftInfo.starSoulLevel.ToString();
			}
		}
		else
		{
			Debug.LogError("Method:SetStarCraftUpgradeInfo---->equipmentRef is null");
			return;
		}
		if (!(starSoulSetRef != null))
		{
			return;
		}
		// Fraction of break items over the level total. Example: breakItemNum 3 and upCostNum 7
		// give 3 / 10 = 0.3 on the slider and 3 and 10 in the label.
		float value = (float)starSoulSetRef.breakItemNum / (float)(starSoulSetRef.upCostNum + starSoulSetRef.breakItemNum);
		starCraftShowLevelSlider.value = value;
		if (starCraftShowSliderValueLabel != null)
		{
			starCraftShowSliderValueLabel.text = string.Concat(starSoulSetRef.breakItemNum, "\\", starSoulSetRef.upCostNum + starSoulSetRef.breakItemNum);
		}
		SetStarCraftBaseProp(starSoulSetRef.propertyList);
		// An isUp of 0 is handled as the top level: the upgrade button and cost row are hidden,
		// the max level label is shown, and the upgrade grid shows current values only.
		if (starSoulSetRef.isUp == 0)
		{
			if (starCraftUpgradeButton != null)
			{
				starCraftUpgradeButton.gameObject.SetActive(false);
			}
			SetStarCraftUpgradeProp(starSoulSetRef.propertyList, null, true);
			if (MaxLevelLabel != null)
			{
				MaxLevelLabel.SetActive(true);
			}
			if (upgradeNeedCostLabel != null)
			{
				upgradeNeedCostLabel.transform.parent.gameObject.SetActive(false);
			}
			return;
		}
		if (MaxLevelLabel != null)
		{
			MaxLevelLabel.SetActive(false);
		}
		if (upgradeNeedCostLabel != null)
		{
			upgradeNeedCostLabel.transform.parent.gameObject.SetActive(true);
		}
		if (starCraftUpgradeButton != null)
		{
			starCraftUpgradeButton.gameObject.SetActive(true);
		}
		// The next level's property list pairs with the current one, so each upgrade row can show
		// the value before and after.
		StarSoulSetRef starSoulSetRef2 = ConfigMng.Instance.GetStarSoulSetRef(_starCraftInfo.EID, _starCraftInfo.starSoulLevel + 1);
		if (starSoulSetRef2 == null)
		{
			Debug.Log("Method:SetStarCraftUpgradeInfo----> nextStarSoulSetRef is null");
			return;
		}
		SetStarCraftUpgradeProp(starSoulSetRef.propertyList, starSoulSetRef2.propertyList, false);
		if (upgradeCostTypeIcon != null)
		{
			upgradeCostTypeIcon.spriteName = new EquipmentInfo(starSoulSetRef.upCostType, EquipmentBelongTo.PREVIEW).IconName;
		}
		// Example: 5 pieces against a cost of 8 greys the button and shows the owned count in the
		// [FF0000] colour tag, giving "5/8" with the 5 tinted; 8 or more keeps the button active
		// with the [F0E0C8] tag.
		if (GameCenter.mainPlayerMng.MainPlayerInfo.StarSoulPiecesCount < starSoulSetRef.upCostNum)
		{
			SetButtonEnable(starCraftUpgradeButton.gameObject, false);
			upgradeNeedCostLabel.text = "[FF0000]" + GameCenter.mainPlayerMng.MainPlayerInfo.StarSoulPiecesCount + "[-]/" + starSoulSetRef.upCostNum;
		}
		else
		{
			SetButtonEnable(starCraftUpgradeButton.gameObject, true);
			upgradeNeedCostLabel.text = "[F0E0C8]" + GameCenter.mainPlayerMng.MainPlayerInfo.StarSoulPiecesCount + "[-]/" + starSoulSetRef.upCostNum;
		}
	}

	public void InitStarCraftHoles()
	{
		SetHoleUnlockTip();
		// The right panel is hidden first and shown again only when a hole with an item ends up
		// selected.
		rightSidePanel.SetActive(false);
		List<StarCraftMng.StarCraftHole> starCraftHoleList = GameCenter.mainPlayerMng.starCraftMng.StarCraftHoleList;
		// Every hole widget needs one hole record; when the counts differ nothing is drawn.
		if (starCraftHoleList.Count != starCraftHoles.Length)
		{
			Debug.Log("InitStarCraftHoles holes number not equial!");
			return;
		}
		for (int i = 0; i < starCraftHoles.Length; i++)
		{
			// Maps array index to 1-based position, so i = 0 finds HolePos 1.
			StarCraftMng.StarCraftHole _starCraftHole = starCraftHoleList.Find((StarCraftMng.StarCraftHole holeItem) => holeItem.HolePos - 1 == i);
			starCraftHoles[i].SetData(_starCraftHole);
			// Every hole is unselected here, which is why the block after the loop selects
			// previousSelectedHole again.
			starCraftHoles[i].HoleUnSelected();
			if (!_starCraftHole.IsLocked && _starCraftHole.IsInlaied)
			{
				EquipmentInfo starCraftInlieyInHole = GameCenter.mainPlayerMng.starCraftMng.GetStarCraftInlieyInHole(_starCraftHole.HolePos);
				if (starCraftInlieyInHole != null)
				{
					starCraftHoles[i].starCraftInLay(starCraftInlieyInHole);
					// Picks the first hole as the default selection only when it holds an item and
					// nothing was selected before.
					if (i == 0 && previousSelectedHole == null)
					{
						SetStarCraftUpgradeInfo(starCraftInlieyInHole);
						rightSidePanel.SetActive(true);
						previousSelectedHole = starCraftHoles[i].HoleSelected();
					}
				}
				else
				{
					Debug.Log("Method:InitStarCraftHoles --->equipmentInfo is null");
				}
			}
		}
		// Keeps the earlier selection across refreshes after inlay, replace or upgrade, and
		// reloads its panel so new levels and costs appear.
		if (previousSelectedHole != null)
		{
			EquipmentInfo starCraftInlieyInHole2 = GameCenter.mainPlayerMng.starCraftMng.GetStarCraftInlieyInHole(previousSelectedHole.HolePos);
			if (starCraftInlieyInHole2 != null)
			{
				previousSelectedHole.HoleSelected();
				rightSidePanel.SetActive(true);
				SetStarCraftUpgradeInfo(starCraftInlieyInHole2);
			}
		}
		RefreshStarCraftRedDots();
	}

	private void SetRedDot(bool _enable)
	{
		if (redDot != null)
		{
			redDot.SetActive(_enable);
		}
	}

	/// <summary>
	/// Sets each unlocked hole's dot and then the window dot, which is on when any hole got one. A
	/// filled hole gets a dot when it can upgrade and the player holds at least upCostNum pieces.
	/// An empty hole gets one when the manager reports an item that can go in it. Locked holes are
	/// skipped, so their dot is left as it was.
	/// </summary>
	private void RefreshStarCraftRedDots()
	{
		List<StarCraftMng.StarCraftHole> starCraftHoleList = GameCenter.mainPlayerMng.starCraftMng.StarCraftHoleList;
		if (starCraftHoleList.Count != starCraftHoles.Length)
		{
			Debug.Log("RefreshStarCraftRedDots holes number not equial!");
			return;
		}
		bool anyRedDot = false;
		for (int i = 0; i < starCraftHoles.Length; i++)
		{
			StarCraftMng.StarCraftHole _starCraftHole = starCraftHoleList.Find((StarCraftMng.StarCraftHole holeItem) => holeItem.HolePos - 1 == i);
			if (_starCraftHole.IsLocked)
			{
				continue;
			}
			if (_starCraftHole.IsInlaied)
			{
				EquipmentInfo starCraftInlieyInHole = GameCenter.mainPlayerMng.starCraftMng.GetStarCraftInlieyInHole(_starCraftHole.HolePos);
				if (starCraftInlieyInHole != null)
				{
					StarSoulSetRef starSoulSetRef = ConfigMng.Instance.GetStarSoulSetRef(starCraftInlieyInHole.EID, starCraftInlieyInHole.starSoulLevel);
					if (starSoulSetRef.isUp == 1)
					{
						if (GameCenter.mainPlayerMng.MainPlayerInfo.StarSoulPiecesCount >= starSoulSetRef.upCostNum)
						{
							starCraftHoles[i].SetRedDot(true);
							if (!anyRedDot)
							{
								anyRedDot = true;
							}
						}
						else
						{
							starCraftHoles[i].SetRedDot(false);
						}
					}
					else
					{
						starCraftHoles[i].SetRedDot(false);
					}
				}
				else
				{
					Debug.Log("Method:RefreshStarCraftRedDots --->equipmentInfo is null");
				}
			}
			else if (GameCenter.mainPlayerMng.starCraftMng.CheckHaveStarCraftCanInlyTheHole(_starCraftHole.HolePos))
			{
				starCraftHoles[i].SetRedDot(true);
				anyRedDot = true;
			}
			else
			{
				starCraftHoles[i].SetRedDot(false);
			}
		}
		SetRedDot(anyRedDot);
	}

	private void SetHoleUnlockTip()
	{
		List<StarCraftMng.StarCraftHole> starCraftHoleList = GameCenter.mainPlayerMng.starCraftMng.StarCraftHoleList;
		// Only holes with HoleState 1 count here. The first position from 1 to 7 not in this list
		// gets its unlock text from config. Example: positions 1 to 3 with state 1 give the tip
		// for position 4.
		List<StarCraftMng.StarCraftHole> list = starCraftHoleList.FindAll((StarCraftMng.StarCraftHole item) => item.HoleState == 1);
		bool tipShown = false;
		for (int i = 1; i <= 7; i++)
		{
			if (list.FindAll((StarCraftMng.StarCraftHole hole) => hole.HolePos == i).Count == 0)
			{
				StarSoulHolesRef starSoulHolesRef = ConfigMng.Instance.GetStarSoulHolesRef(i);
				if (starSoulHolesRef != null)
				{
					if (unLockNextHoleTipLabel != null)
					{
						unLockNextHoleTipLabel.text = starSoulHolesRef.words;
					}
					if (unLockNextHoleTipLabel != null)
					{
						unLockNextHoleTipLabel.gameObject.SetActive(true);
					}
					tipShown = true;
					break;
				}
				// With no config for that position, the error is logged and the label is left as
				// it was.
				Debug.LogError("Method----->SetHoleUnlockTip starSoulHolesRef is null!");
				return;
			}
		}
		// Position 8 is checked only after 1 to 7 all have state 1; if 8 has it too, the label is
		// hidden.
		if (!tipShown && list.FindAll((StarCraftMng.StarCraftHole hole) => hole.HolePos == 8).Count == 0)
		{
			StarSoulHolesRef starSoulHolesRef2 = ConfigMng.Instance.GetStarSoulHolesRef(8);
			if (starSoulHolesRef2 != null)
			{
				if (unLockNextHoleTipLabel != null)
				{
					unLockNextHoleTipLabel.text = starSoulHolesRef2.words;
				}
				if (unLockNextHoleTipLabel != null)
				{
					unLockNextHoleTipLabel.gameObject.SetActive(true);
				}
				return;
			}
			Debug.LogError("Method----->SetHoleUnlockTip starSoulHolesRef is null!");
		}
		else if (!tipShown && unLockNextHoleTipLabel != null)
		{
			unLockNextHoleTipLabel.gameObject.SetActive(false);
		}
	}

	private void UpdateStarCraftHoleInfo()
	{
		InitStarCraftHoles();
	}

	private void OnOpenPreviewPanel(GameObject _obj)
	{
		if (starCraftPreviewPanel != null)
		{
			starCraftPreviewPanel.SetActive(true);
		}
	}

	private void OnSelectHole(GameObject _obj)
	{
		StarCraftHoleItem component = _obj.GetComponent<StarCraftHoleItem>();
		if (component != null && starCraftBagSubWnd != null)
		{
			// The position is passed to the bag even for a locked hole, though a locked hole
			// changes nothing else.
			starCraftBagSubWnd.SelectedHole = component.HolePos;
			if (!component.IsLocked)
			{
				// A filled hole moves the highlight and loads its panel. An empty one hides the
				// panel and opens the bag in inlay-new mode (isInlay false).
				if (component.IsInlaied)
				{
					starCraftBagSubWnd.isInlay = true;
					rightSidePanel.gameObject.SetActive(true);
					if (previousSelectedHole != null)
					{
						previousSelectedHole.HoleUnSelected();
					}
					component.HoleSelected();
					previousSelectedHole = component;
					EquipmentInfo starCraftInlieyInHole = GameCenter.mainPlayerMng.starCraftMng.GetStarCraftInlieyInHole(component.HolePos);
					if (starCraftInlieyInHole != null)
					{
						SetStarCraftUpgradeInfo(starCraftInlieyInHole);
					}
				}
				else
				{
					starCraftBagSubWnd.isInlay = false;
					rightSidePanel.SetActive(false);
					starCraftBagSubWnd.craftSubWnd = this;
					starCraftBagPanel.SetActive(true);
				}
			}
			return;
		}
		Debug.LogError("Method:OnSelectHole---> holeItem is null or starCraftBagSubWnd is null ");
	}

	private void OnStarCraftUpgrade(GameObject _obj)
	{
		// -1 is handled here as no item in the hole, and no request is sent.
		if (previousSelectedHole != null && previousSelectedHole.StarCraftInstanceID != -1)
		{
			GameCenter.mainPlayerMng.starCraftMng.C2S_AskStarCraftUpgrade(previousSelectedHole.StarCraftInstanceID);
			StarCraftUpgradeEffect.SetActive(true);
			// Invoke finds the method by its name string, so renaming OnStopEffect stops the
			// effect from being switched off. 0.867 seconds is the delay before it is hidden.
			Invoke("OnStopEffect", 0.867f);
		}
	}

	private void OnStarCraftReplace(GameObject _obj)
	{
		if (previousSelectedHole != null)
		{
			// Opens the bag in replace mode (isInlay true) for the selected hole; with no
			// selection, client message 1053 is shown.
			starCraftBagPanel.SetActive(true);
			starCraftBagSubWnd.SelectedHole = previousSelectedHole.HolePos;
			starCraftBagSubWnd.isInlay = true;
			starCraftBagSubWnd.craftSubWnd = this;
		}
		else
		{
			GameCenter.messageMng.AddClientMsg(1053);
		}
	}

	/// <summary>
	/// Inlay, replace and upgrade events all rebuild the whole hole view instead of patching one
	/// hole.
	/// </summary>
	private void OnStarCraftHoleInlay()
	{
		InitStarCraftHoles();
	}

	private void OnStarCraftHoleReplace()
	{
		InitStarCraftHoles();
	}

	private void OnStarCraftUpgrade(int _starCraftInstanceID, int _inlayPos)
	{
		InitStarCraftHoles();
	}

	private void SetStarCraftBaseProp(List<PropertyType> _propList)
	{
		if (_propList == null)
		{
			Debug.LogError("propList is null!");
		}
		else
		{
			if (starCraftProp == null)
			{
				Debug.LogError("starCraftProp is null");
				return;
			}
			int count = _propList.Count;
			int count2 = basePropUIGrid.GetChildList().Count;
			// Trims extra rows from the end when the new list is shorter. Cache keys equal row
			// indexes, so the keys from count to count + surplus - 1 are dropped to match.
			int surplus = count2 - count;
			if (surplus > 0)
			{
				UsualAPI.UIGrid_RemoveItemImmediate(basePropUIGrid, surplus);
				int key = count;
				for (int i = 0; i < surplus; i++)
				{
					starCraftPropItemsDic.Remove(key);
					key++;
				}
			}
			// Row j shows property j as its attribute name and "+value". Missing rows are cloned
			// from the hidden template starCraftProp; cached rows are refilled. Reposition then
			// lays out the grid again.
			for (int j = 0; j < _propList.Count; j++)
			{
				if (!starCraftPropItemsDic.ContainsKey(j))
				{
					starCraftPropItem starCraftPropItem = UnityEngine.Object.Instantiate(starCraftProp);
					UsualAPI.AddChild(basePropUIGrid.gameObject, starCraftPropItem.gameObject);
					string attributeTypeName = ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)_propList[j].PropId);
					string text = _propList[j].PropVal.ToString();
					starCraftPropItem.SetData(attributeTypeName, "+" + text);
					starCraftPropItem.gameObject.SetActive(true);
					starCraftPropItemsDic.Add(j, starCraftPropItem);
					continue;
				}
				string attributeTypeName2 = ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)_propList[j].PropId);
				string text2 = _propList[j].PropVal.ToString();
				starCraftPropItemsDic[j].SetData(attributeTypeName2, "+" + text2);
				starCraftPropItemsDic[j].gameObject.SetActive(true);
			}
			basePropUIGrid.Reposition();
		}
	}

	private void SetStarCraftUpgradeProp(List<PropertyType> _currentPropList, List<PropertyType> _nextPropList, bool _isIntopLevel)
	{
		if (_currentPropList == null)
		{
			Debug.LogError("_currentPropList is null!");
		}
		else
		{
			if (starCraftPropUPItem == null)
			{
				Debug.LogError("starCraftPropUPItem is null");
				return;
			}
			int count = _currentPropList.Count;
			int count2 = upGradeUIGrid.GetChildList().Count;
			// Extra rows are trimmed and cache keys dropped the same way as in
			// SetStarCraftBaseProp.
			int surplus = count2 - count;
			if (surplus > 0)
			{
				UsualAPI.UIGrid_RemoveItemImmediate(upGradeUIGrid, surplus);
				int key = count;
				for (int i = 0; i < surplus; i++)
				{
					starCraftPropUpItemsDic.Remove(key);
					key++;
				}
			}
			for (int j = 0; j < _currentPropList.Count; j++)
			{
				if (!starCraftPropUpItemsDic.ContainsKey(j))
				{
					PropUpUI propUpUI = UnityEngine.Object.Instantiate(starCraftPropUPItem);
					UsualAPI.AddChild(upGradeUIGrid.gameObject, propUpUI.gameObject);
					ActorPropertyTag _type = (ActorPropertyTag)_currentPropList[j].PropId;
					int num2 = _currentPropList[j].PropVal;
					// Top level uses FillInfoTop with the current value only, so _nextPropList may
					// be null just in that case.
					if (_isIntopLevel)
					{
						propUpUI.FillInfoTop(_type, num2);
						propUpUI.gameObject.SetActive(true);
						starCraftPropUpItemsDic.Add(j, propUpUI);
						continue;
					}
					// Otherwise _nextPropList needs an entry at every index of the current list,
					// because values are paired by index j.
					int num3 = _nextPropList[j].PropVal;
					ProperSinger info = new ProperSinger(_type, num2, num3);
					propUpUI.FillInfo(info, 0);
					propUpUI.gameObject.SetActive(true);
					starCraftPropUpItemsDic.Add(j, propUpUI);
					continue;
				}
				ActorPropertyTag _type2 = (ActorPropertyTag)_currentPropList[j].PropId;
				int num4 = _currentPropList[j].PropVal;
				if (_isIntopLevel)
				{
					starCraftPropUpItemsDic[j].FillInfoTop(_type2, num4);
					starCraftPropUpItemsDic[j].gameObject.SetActive(true);
					continue;
				}
				int num5 = _nextPropList[j].PropVal;
				ProperSinger info2 = new ProperSinger(_type2, num4, num5);
				starCraftPropUpItemsDic[j].FillInfo(info2, 0);
				starCraftPropUpItemsDic[j].gameObject.SetActive(true);
			}
			upGradeUIGrid.Reposition();
		}
	}

	/// <summary>
	/// Both the child UISpriteEx and the BoxCollider must exist; then the sprite turns grey and the
	/// collider is turned off so clicks stop. If either is missing, nothing changes.
	/// </summary>
	private void SetButtonEnable(GameObject _button, bool _enable)
	{
		UISpriteEx componentInChildren = _button.GetComponentInChildren<UISpriteEx>();
		BoxCollider component = _button.GetComponent<BoxCollider>();
		if (componentInChildren != null && component != null)
		{
			componentInChildren.CurMaterialType = ((!_enable) ? UISpriteEx.MaterialType.Gray : UISpriteEx.MaterialType.normal);
			component.enabled = _enable;
		}
	}

	/// <summary>
	/// Runs from the Invoke in OnStarCraftUpgrade, 0.867 seconds after the effect starts.
	/// </summary>
	private void OnStopEffect()
	{
		StarCraftUpgradeEffect.SetActive(false);
	}
}
