/*
 * Drives the gem inlay panel for the currently selected equipment. HandEvent binds inventory and
 * gem events, spawns the fixed pool of material slots and calls RefreshInlay, which loads the
 * equipment's gem holes from config, overlays the player's gem data and fills up to six hole
 * widgets. Clicking a hole whose level is above zero makes it the shared gemMng.curSelectGem, and
 * InitializeItem then lists the upgrade materials the player owns; picking one sets
 * gemMng.curSelectItem. The upgrade buttons read both shared selections and send the upgrade
 * request, while the left and right buttons step a grid between three fixed x positions.
 */
using UnityEngine;
using System.Collections.Generic;

public class Inlay : SubWnd
{
	public UILabel nameLabel;                                               //名称
	public UIButton GemUpBut;													//升级按钮
	public UIButton GemUpOnceBut;												//连续升级按钮
	public GemUI gem1;														//1号宝石孔    UI
	public GemUI gem2;														//2号宝石孔    UI
	public GemUI gem3;														//3号宝石孔    UI
	public GemUI gem4;														//4号宝石孔    UI
	public GemUI gem5;														//5号宝石孔    UI
	public GemUI gem6;														//6号宝石孔    UI

	public UIGrid needItemGird;                                             //宝石所需物品
	
	public UIButton leftBtn;												//向左滑动按钮
	public UIButton rightBtn;												//向右滑动按钮
	public UIGrid itemGird;													//物品UIGrid

	/// <summary>
	/// Equipment being shown; it is null after OnDisable or when RefreshInlay receives null, and
	/// RefreshInlay() reads its Slot directly, so it must be set before that overload runs.
	/// </summary>
	private EquipmentInfo eInfo;											
	/// <summary>
	/// Gem holes for eInfo's slot, keyed by gem ID; rebuilt on every RefreshInlay().
	/// </summary>
	private Dictionary<int, GemInfo> GemDic = new Dictionary<int, GemInfo>();		//宝石字典
	/// <summary>
	/// Fixed pool of material slots made by CreateNeedItem and handed back to the spawner in
	/// OnDestroy.
	/// </summary>
	private List<ItemUI> needItemList = new List<ItemUI>();						//宝石需要物品List

	private void Start()
	{
		if (GemUpBut != null)
		{
			UIEventListener.Get(GemUpBut.gameObject).onClick += OnClickGemUpBtn;			//监听 宝石界面 升级按钮
		}
		if (GemUpOnceBut != null)
		{
			UIEventListener.Get(GemUpOnceBut.gameObject).onClick += OnClickGemUpOnceBtn;	//监听 宝石界面 连续升级按钮
		}
		if (leftBtn != null)
		{
			// Assignment replaces any earlier click handler on the arrow buttons, unlike the +=
			// used for the upgrade buttons.
			UIEventListener.Get(leftBtn.gameObject).onClick = OnClickLeftBtn;			//监听 宝石界面 左滑按钮
		}
		if (rightBtn != null)
		{
			UIEventListener.Get(rightBtn.gameObject).onClick = OnClickRightBtn;		//监听 宝石界面 右滑按钮
		}		
	}

	void OnDisable()
	{
		// Clears both shared selections and the equipment so a reopened panel starts empty;
		// removing handlers that HandEvent(false) already removed does nothing in C#.
		GameCenter.gemMng.curSelectItem = null;
		GameCenter.inventoryMng.OnBackpackUpdate -= InitializeItem;
		GameCenter.inventoryMng.OnSelectEquip -= RefreshInlay;
		GameCenter.gemMng.OnUpdateGem -= RefreshInlay;

		GameCenter.gemMng.curSelectGem = null;		//当前选中宝石  为空
		eInfo = null;
	}
	
	/// <summary>
	/// 消息处理
	/// </summary>
	/// <param name="_bind"></param>
	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		if (_bind)
		{
			GameCenter.inventoryMng.CurOpenStrengType = SubGUIType.INLAY;
			GameCenter.inventoryMng.OnBackpackUpdate += InitializeItem;  //监听 背包物品更新
			GameCenter.inventoryMng.OnSelectEquip += RefreshInlay;		//监听  装备选择
			GameCenter.gemMng.OnUpdateGem += RefreshInlay;			//监听 宝石更新

			if (gem1 != null)
			{
				UIEventListener.Get(gem1.gameObject).onClick += OnSelectGem;   //监听 宝石UI点击
			}
			if (gem2 != null)
			{
				UIEventListener.Get(gem2.gameObject).onClick += OnSelectGem;   //监听 宝石UI点击
			}
			if (gem3 != null)
			{
				UIEventListener.Get(gem3.gameObject).onClick += OnSelectGem;   //监听 宝石UI点击
			}
			if (gem4 != null)
			{
				UIEventListener.Get(gem4.gameObject).onClick += OnSelectGem;   //监听 宝石UI点击
			}
			if (gem5 != null)
			{
				UIEventListener.Get(gem5.gameObject).onClick += OnSelectGem;   //监听 宝石UI点击
			}
			if (gem6 != null)
			{
				UIEventListener.Get(gem6.gameObject).onClick += OnSelectGem;   //监听 宝石UI点击
			}			

			// Slots must exist before the refresh below, because RefreshInlay ends in
			// InitializeItem, which only fills entries already in needItemList.
			CreateNeedItem();

			RefreshInlay(GameCenter.inventoryMng.CurSelectEquip);
		}
		else
		{			
			GameCenter.inventoryMng.OnBackpackUpdate -= InitializeItem;  //解除 监听 背包物品更新			
			GameCenter.inventoryMng.OnSelectEquip -= RefreshInlay;
			GameCenter.gemMng.OnUpdateGem -= RefreshInlay;  //解除 监听 宝石更新

			if (gem1 != null)
			{
				UIEventListener.Get(gem1.gameObject).onClick -= OnSelectGem;   //解除 监听 宝石UI点击
			}
			if (gem2 != null)
			{
				UIEventListener.Get(gem2.gameObject).onClick -= OnSelectGem;   //解除 监听 宝石UI点击
			}
			if (gem3 != null)
			{
				UIEventListener.Get(gem3.gameObject).onClick -= OnSelectGem;   //解除 监听 宝石UI点击
			}
			if (gem4 != null)
			{
				UIEventListener.Get(gem4.gameObject).onClick -= OnSelectGem;   //解除 监听 宝石UI点击
			}
			if (gem5 != null)
			{
				UIEventListener.Get(gem5.gameObject).onClick -= OnSelectGem;   //解除 监听 宝石UI点击
			}
			if (gem6 != null)
			{
				UIEventListener.Get(gem6.gameObject).onClick -= OnSelectGem;   //解除 监听 宝石UI点击
			}

			GameCenter.inventoryMng.CurOpenStrengType = SubGUIType.NONE;
		}
	}

	/// <summary>
	/// 创建 需要物品
	/// </summary>
	private void CreateNeedItem()
	{
		// Tops the pool up to 14 slots; on later binds the Count check skips existing ones, so
		// slots are not duplicated.
		for (int i = 0;  i < 14; i++ )
		{
			if (needItemList.Count <= i)
			{
				ItemUI _itemUI = GameCenter.spawner.SpawnItemUI(needItemGird.transform, Vector3.zero, Vector3.one,false);
				if (_itemUI != null)
				{
					UIToggle tog = _itemUI.GetComponent<UIToggle>();
					if (tog != null)
					{
						// All slots share toggle group 15, so checking one material unchecks the
						// others.
						tog.group = 15;
					}
					needItemList.Add(_itemUI);
					// Removing before adding keeps exactly one OnSelectItem subscription per slot.
					_itemUI.OnSelectEvent -= OnSelectItem;
					_itemUI.OnSelectEvent += OnSelectItem;
					_itemUI.ShowTooltip = false;
				}
			}
		}
	}

	/// <summary>
	///刷新镶嵌信息
	/// </summary>
	protected void RefreshInlay()
	{
		// Each config entry first becomes a default GemInfo, then entries the player already has
		// in gemMng.GemDictionary replace it, so holes the player has not filled still show.
		GemDic.Clear();
		if (ConfigMng.Instance.GetLevDiamondList((int)eInfo.Slot) == null) return;
		for (int i = 0; i < ConfigMng.Instance.GetLevDiamondList((int)eInfo.Slot).Count; i++)
		{
			GemInfo gemInfo = new GemInfo(ConfigMng.Instance.GetLevDiamondList((int)eInfo.Slot)[i].id);
			GemDic[gemInfo.ID] = gemInfo;
		}

		// Only IDs in this slot's config list are copied; the player's other gems are ignored.
		foreach (int ID in GameCenter.gemMng.GemDictionary.Keys)
		{
			if (GemDic.ContainsKey(ID))
			{
				GemDic[ID] = GameCenter.gemMng.GemDictionary[ID];
			}
		}

		foreach (GemInfo info in GemDic.Values)
		{
			// Order picks the widget, so dictionary iteration order does not matter; two infos
			// with the same Order leave the last one shown.
			switch (info.Order)
			{
				case 1:
					this.gem1.FillInfo(info);
					break;
				case 2:
					this.gem2.FillInfo(info);
					break;
				case 3:
					this.gem3.FillInfo(info);
					break;
				case 4:
					this.gem4.FillInfo(info);
					break;
				case 5:
					this.gem5.FillInfo(info);
					break;
				case 6:
					this.gem6.FillInfo(info);
					break;
				default:
					Debug.Log("已超出范围！");
					break;
			}
		}
	}

	/// <summary>
	/// 刷新宝石
	/// </summary>
	/// <param name="curInfo"></param>
	public void RefreshInlay(EquipmentInfo curInfo)
	{
		// The previous slot is captured before eInfo is overwritten; the simulated gem1 click
		// below runs only when the slot changes, such as from None to a real slot on first open.
		EquipSlot slot = EquipSlot.None;
		if (eInfo != null)
		{
			slot = eInfo.Slot;
		}
		this.eInfo = curInfo;
		// The material choice is cleared on every equipment change, while the selected gem is kept
		// until a hole is clicked.
		GameCenter.gemMng.curSelectItem = null;
		if (eInfo == null)
		{
			this.gameObject.SetActive(false);
			return;
		}
		this.gameObject.SetActive(true);
		if (nameLabel != null)
		{
			nameLabel.text = eInfo.ItemName;
		}

		RefreshInlay();

		if (eInfo.Slot != slot)
		{
			gem1.tog.value = true;
			// Invokes gem1's click delegate directly, which runs OnSelectGem and so selects the
			// first hole as if it were tapped.
			UIEventListener.Get(gem1.gameObject).onClick(gem1.gameObject);		//模拟点击 gem1
		}

		InitializeItem();
	}

	/// <summary>
	/// 选择宝石ui
	/// </summary>
	/// <param name="obj"></param>
	private void OnSelectGem(GameObject obj)
	{
		GameCenter.gemMng.curSelectGem = null;

		GemUI ui = obj.GetComponent<GemUI>();

		if (ui == null)
		{
			Debug.LogError("找不到名为GemUI的组件");
			return;
		}

		if (ui.GetInfo == null)
		{
			Debug.LogError("ui.GetInfo = null");
			return;
		}

		if (ui.GetInfo.LV > 0)
		{
			// curSelectGem was cleared at the top, so old is null here and any hole with LV above
			// zero triggers InitializeItem; a level-0 hole leaves no gem selected.
			GemInfo old = GameCenter.gemMng.curSelectGem;
			GameCenter.gemMng.curSelectGem = ui.GetInfo;

			if (GameCenter.gemMng.curSelectGem != old)
			{
				InitializeItem();
			}
		}
	}

	/// <summary>
	/// 填充
	/// </summary>
	private void InitializeItem()
	{
		// Every slot is emptied first so materials from a previous gem never remain.
		for (int i = 0; i < needItemList.Count; i++)
		{
			if (needItemList[i] != null)
			{
				needItemList[i].FillInfo(null);
			}
		}
		if (GameCenter.gemMng.curSelectGem == null) { return; }

		List<int> itemIds = ConfigMng.Instance.GetDiamondRef(GameCenter.gemMng.curSelectGem.ID).upgradeQuantityList;

		int curIndex = 0;
		// Only materials the player owns are shown, packed from slot 0: with config IDs [a, b, c]
		// and none of b owned, a goes to slot 0 and c to slot 1; owned materials beyond the pool
		// size are dropped.
		for (int i = 0; i < itemIds.Count; i++)
		{
			if (GameCenter.inventoryMng.GetNumberByType(itemIds[i]) == 0)
			{
			}
			else
			{
				if (curIndex < needItemList.Count)
				{
					EquipmentInfo info = new EquipmentInfo(itemIds[i], GameCenter.inventoryMng.GetNumberByType(itemIds[i]), EquipmentBelongTo.PREVIEW);
					needItemList[curIndex].FillInfo(info);

					// Re-checks the slot whose EID matches curSelectItem, so the selection stays
					// visible after a backpack update refills the list.
					if (GameCenter.gemMng.curSelectItem != null && info != null && info.EID == GameCenter.gemMng.curSelectItem.EID)
					{
						UIToggle tog = needItemList[curIndex].GetComponent<UIToggle>();
						if (tog != null)
						{
							needItemList[curIndex].GetComponent<UIToggle>().value = true;
						}									
					}
					curIndex++;
				}
			}
		}
	}

	/// <summary>
	/// 选择物品
	/// </summary>
	/// <param name="_itemUI"></param>
	private void OnSelectItem(ItemUI _itemUI)
	{
		// Stores the clicked slot's equipment info as the material that both upgrade buttons send.
		GameCenter.gemMng.curSelectItem = _itemUI.EQInfo;
		if (GameCenter.gemMng.curSelectItem == null)
		{
			Debug.LogError("GameCenter.gemMng.curSelectItem =null");
			return;
		}
	}

	/// <summary>
	/// 点击宝石升级按钮
	/// </summary>
	/// <param name="obj"></param>
	private void OnClickGemUpBtn(GameObject obj)
	{
		// Checks run in order: no gem gives message 308, no material gives 36, a gem at Maxlv
		// gives 37; otherwise the request goes out with 0 as its last argument.
		if (GameCenter.gemMng.curSelectGem == null)
		{
			GameCenter.messageMng.AddClientMsg(308);
			return;
		}

		if (GameCenter.gemMng.curSelectItem != null)
		{
			if (GameCenter.gemMng.curSelectGem.LV < GameCenter.gemMng.curSelectGem.Maxlv)
			{				
				GameCenter.gemMng.C2S_GemUp(GameCenter.gemMng.curSelectGem.ID, GameCenter.gemMng.curSelectItem.EID,0);		//发送协议：升级宝石
			}
			else
			{
				GameCenter.messageMng.AddClientMsg(37);
			}
		}
		else
		{
			GameCenter.messageMng.AddClientMsg(36);
		}	
	}

	/// <summary>
	///	 点击宝石连续升级按钮
	/// </summary>
	/// <param name="obj"></param>
	private void OnClickGemUpOnceBtn(GameObject obj)
	{	
		// Needs both selections, else message 36; sends the same request with 1 as the last
		// argument and makes no level check here.
		if (GameCenter.gemMng.curSelectGem != null && GameCenter.gemMng.curSelectItem != null)
		{			
			GameCenter.gemMng.C2S_GemUp(GameCenter.gemMng.curSelectGem.ID, GameCenter.gemMng.curSelectItem.EID,1);		//发送协议：升级宝石
		}
		else
		{
			GameCenter.messageMng.AddClientMsg(36);
		}
	}

	/// <summary>
	/// 向左移动
	/// </summary>
	private void OnClickLeftBtn(GameObject _go)
	{
		// Left steps the grid from -160 to -550 to -934: at x = -550 the first branch fails on >
		// -550 and the second moves it to -934, and at -934 or below it stays there.
		if (itemGird != null)
		{
			if (itemGird.transform.localPosition.x <= -160)
			{
				if (itemGird.transform.localPosition.x > -550)
				{
					itemGird.transform.localPosition = new Vector3(-550, -9, 0);
					return;
				}
			}
			if (itemGird.transform.localPosition.x <= -550)
			{
				itemGird.transform.localPosition = new Vector3(-934 , -9, 0);
			}	
		}
	}

	/// <summary>
	/// 向右移动
	/// </summary>
	private void OnClickRightBtn(GameObject _go)
	{
		// Right reverses the steps, -934 to -550 and then -550 to -160; any x at or above -550,
		// including positions above -160, ends at -160.
		if (itemGird != null)
		{
			if (itemGird.transform.localPosition.x >= -934)
			{
				if (itemGird.transform.localPosition.x < -550)
				{
					itemGird.transform.localPosition = new Vector3(-550, -9, 0);
					return;
				}
			}
			if (itemGird.transform.localPosition.x >= -550)
			{
				itemGird.transform.localPosition = new Vector3(-160, -9, 0);
				
			}
		}
	}

	void OnDestroy()
	{
		// Returns each pooled slot to the spawner rather than destroying it directly.
		for (int i = 0; i < needItemList.Count;i++ )
		{
			if (needItemList[i] != null)
			{
				GameCenter.spawner.DespawnItemUI(needItemList[i]);
			}
		}
	}
}
