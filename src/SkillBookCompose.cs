/*
 * Skill book synthesis panel. The right grid lists backpack books with quality below 6 whose item
 * ID appears in the pet skill table, padded to 25 slots. Clicking a book toggles it into
 * petMng.skillBookComposeList, keyed by InstanceID and capped at five. The left slots mirror that
 * list and show the success rate when exactly five are chosen; compose sends those five to the
 * server. While enabled, petMng.OnComposeSkillBookEvent refreshes both sides. Selection and the
 * result preview (composeSkillBookId) live in petMng and are cleared on creation and on close.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//技能书合成
public class SkillBookCompose : MonoBehaviour
{
	public GameObject closeObj = null;			//关闭

	/// <summary>
	/// Orders books by Quality ascending. Equal qualities compare as 0, and a null argument logs an
	/// error and also returns 0. A single instance is created lazily and reused.
	/// </summary>
	public class SkillBookCompare:IComparer<EquipmentInfo>
	{
		private static SkillBookCompare instance;

		public static SkillBookCompare Instance {
			get{
				if (instance == null)
				{
					instance = new SkillBookCompare();
					return instance;
				}
				return instance;
			}
		}

		public int Compare (EquipmentInfo _x, EquipmentInfo _y)
		{
			if (_x == null || _y == null) {
				Debug.LogError("比较数据为空，比较失败");
				return 0;
			}

			// List.Sort is not stable, so books of the same quality may change order between
			// refreshes.
			int cmpRes = _x.Quality.CompareTo(_y.Quality);
			if (cmpRes != 0)
				return cmpRes;

			return 0;
		}
	}

	public UILabel rateLab = null;				//成功的概率
	public GameObject noneObj = null;			//左边的side
	
	public ItemUI composeItem = null;			//升级的技能
	public UILabel composeName = null;			//升级的文字
	
	/// <summary>
	/// Five left slots, matching the five books a compose needs.
	/// </summary>
	public SkillBookComposeItemUI[] skillBookComposeItemUI = new SkillBookComposeItemUI[5];
	
	public ItemUI skillTemp = null;				//右侧的东西模版
	
	public UIGrid itemGrid = null;				//背包
	/// <summary>
	/// Right-grid slots keyed by position 0..n-1, which lets the loops index itemDic[i] up to
	/// itemDic.Count. Slots come from the spawner and are reused, never removed.
	/// </summary>
	private Dictionary<int ,ItemUI> itemDic = new Dictionary<int, ItemUI>();
	private List<EquipmentInfo> equipmentInfoList = new List<EquipmentInfo>();		//背包中的技能书
	/// <summary>
	/// Rebuilt from the shared selection on every RefLeft.
	/// </summary>
	private List<EquipmentInfo> composeList = new List<EquipmentInfo>();		            //所要被分解的技能书（用于计算技能）

	public GameObject composeBtn = null;		//合成按钮
	
	public GameObject oneKeySelectBtn = null;	//一键放入按钮

	
	void Awake()
	{		
		if (null != closeObj)
		{
			UIEventListener.Get(closeObj).onClick = CloseObj;	
		}
		
		if(null != composeBtn)
		{
			UIEventListener.Get(composeBtn).onClick = ClickCompose;
		}
		
		if(null != oneKeySelectBtn)
		{
			UIEventListener.Get(oneKeySelectBtn).onClick = ClickOneKey;
		}
		
		// Starts with no selection and no result preview before the first left refresh.
		GameCenter.petMng.composeSkillBookId = 0;
		GameCenter.petMng.skillBookComposeList.Clear();
		
		RefLeft();
	}
	
	void OnEnable()
	{
		RefRight();
		
		// Removing before adding keeps repeated enables from subscribing the same handler twice.
		GameCenter.petMng.OnComposeSkillBookEvent -= RefLeft;
		GameCenter.petMng.OnComposeSkillBookEvent += RefLeft;
		
		GameCenter.petMng.OnComposeSkillBookEvent -= RefRight;
		GameCenter.petMng.OnComposeSkillBookEvent += RefRight;
	}
	
	void OnDisable()
	{
		GameCenter.petMng.OnComposeSkillBookEvent -= RefLeft;
		GameCenter.petMng.OnComposeSkillBookEvent -= RefRight;
	}
	
	void OnDestroy()
	{
		// Returns every spawned slot to the spawner.
		for (int i = 0; i < itemDic.Count; i++)
		{
			if(null != itemDic[i])
			{
				GameCenter.spawner.DespawnItemUI(itemDic[i]);
			}
		}
	}

	void CloseObj(GameObject go)
	{
		// Deactivating first runs OnDisable, which unsubscribes both refreshes before the shared
		// selection is cleared.
		gameObject.SetActive(false);
		
		GameCenter.petMng.composeSkillBookId = 0;
		GameCenter.petMng.skillBookComposeList.Clear();
		equipmentInfoList.Clear();
		
		//右侧的技能状态复位
		for (int i = 0; i < itemDic.Count; i++)
		{
			itemDic[i].GetComponent<UIToggle>().value = false;
		}
		
		//左侧的技能状态复位
		for (int j = 0; j < skillBookComposeItemUI.Length; j++)
		{
			if(null != skillBookComposeItemUI[j])
			{
				skillBookComposeItemUI[j].SetBookCompose(null);
			}
		}
		
		if(null != rateLab)
		{
			rateLab.gameObject.SetActive(false);
		}

		if(null != noneObj)
		{
			noneObj.SetActive(true);
		}
		
		if(null != composeItem)
		{
			composeItem.FillInfo(null);
		}
		
		if(null != composeName)
		{
			composeName.text = string.Empty;
		}
	}
    
	//合成
	void ClickCompose(GameObject go)
	{
		// Nothing is sent unless exactly five books are selected.
		if (composeList.Count == 5)
		{
			GameCenter.petMng.C2S_ComposeBook(composeList);
		}
	}
	
	//一键放入
	void ClickOneKey(GameObject go)
	{
		// Needs at least five listed books, then sends OnClick to unselected slots in grid order.
		// The selection count is re-read on each pass, so sending stops once the shared list holds
		// five.
		if (equipmentInfoList.Count >= 5)
		{
			for (int i = 0; i < itemDic.Count; i++)
			{
				if (GameCenter.petMng.skillBookComposeList.Count < 5 && !GameCenter.petMng.skillBookComposeList.ContainsKey(itemDic[i].equip.InstanceID))
				{
					itemDic[i].SendMessage("OnClick", itemDic[i].gameObject, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	void ComposeFail()
	{
		// A composeResult of 2 keeps the previous selection. After the grid is rebuilt, the
		// toggles of books still in the list are re-checked.
		if (GameCenter.petMng.composeResult == 2)			//合成失败保留原先选择的技能
		{
			for (int i = 0; i < equipmentInfoList.Count; i++)
			{
				if (GameCenter.petMng.skillBookComposeList.ContainsKey(itemDic[i].equip.InstanceID))
				{
					itemDic[i].GetComponent<UIToggle>().value = true;
				}
			}
		}
	}
	
	//左边被选择的技能书
	void RefLeft()
	{
		// The rate is the sum of the five books' composValue, divided by the nextComposValue of
		// the book with the highest composValue (the first one on a tie), times 100. For example,
		// values 10, 10, 20, 20, 20 with nextComposValue 200 on the first 20 show "40.00%".
		int totalRate = 0;
		int curMaxRate = 0;
		int curSkillSumRate = 0;
		
		composeList.Clear();
		// Built in the dictionary's enumeration order, which is unspecified, so slot order may
		// differ from the click order.
		foreach (int instanceId in GameCenter.petMng.skillBookComposeList.Keys)
		{
			composeList.Add(GameCenter.inventoryMng.BackPackDictionary[instanceId]);
		}
		
		for (int i = 0; i < skillBookComposeItemUI.Length; i++)
		{
			if (null != skillBookComposeItemUI[i])						//已经已选中的技能ui消失
			{
				if (i + 1 <= composeList.Count)
				{
					skillBookComposeItemUI[i].SetBookCompose(composeList[i]);
				}
				else
				{
					skillBookComposeItemUI[i].SetBookCompose(null);
				}
				
				// The rate label is rewritten on each slot pass, so the text left showing is the
				// total after the last slot.
				if (composeList.Count == 5)
				{
					skillBookRef pssRef = ConfigMng.Instance.GetPetSkillItemIdRef(composeList[i].EID);
					if (null != pssRef)
					{
						totalRate += pssRef.composValue;            //计算出选中的技能的总概率
						
						if (curMaxRate < pssRef.composValue)
						{
							curMaxRate = pssRef.composValue;
							curSkillSumRate = pssRef.nextComposValue;
						}
						
						if (null != rateLab)
						{
							rateLab.gameObject.SetActive(true);
							
							rateLab.text = string.Format("{0:F}", ((float)totalRate / (float)curSkillSumRate) * 100) + "%";
						}
					}
				}
				else
				{
					if (null != rateLab)
					{
						rateLab.gameObject.SetActive(false);
					}
				}
			}
		}
		
		//中间的状态显示
		if (0 == GameCenter.petMng.composeSkillBookId)
		{
			if(null != noneObj)
			{
				noneObj.SetActive(true);
			}
			
			if(null != composeName)
			{
				composeName.text = string.Empty;
			}
			
			if(null != composeItem)
			{
				composeItem.FillInfo(null);
			}
		}
		else
		{
			if(null != noneObj)
			{
				noneObj.SetActive(false);
			}
			
			EquipmentInfo equipmentInfo = new EquipmentInfo(GameCenter.petMng.composeSkillBookId, EquipmentBelongTo.PREVIEW);
			if (null != equipmentInfo)
			{
				if(null != composeItem)
				{
					composeItem.FillInfo(equipmentInfo);
				}
				
				if(null != composeName)
				{
					composeName.text = equipmentInfo.ItemName;
				}
			}
		}
	}
	
	//右边背包中被选择的技能书
	void ClickChose(EquipmentInfo info)
	{
		// Any change to the selection clears the result preview.
		GameCenter.petMng.composeSkillBookId = 0;
		
		if(null != info)
		{
			//判断是否以及包含在
			if (!GameCenter.petMng.skillBookComposeList.ContainsKey(info.InstanceID))
			{
				//判断是否已选满
				if (GameCenter.petMng.skillBookComposeList.Count < 5)
				{
					GameCenter.petMng.skillBookComposeList.Add(info.InstanceID, info);
				}
				else
				{
					for (int i = 0; i < itemDic.Count; i++)
					{
						if (null != itemDic[i].equip && itemDic[i].equip.InstanceID == info.InstanceID)
						{
							itemDic[i].GetComponent<UIToggle>().Set(false);
							itemDic[i].GetComponent<UIToggle>().value = false;

								
						}
					}
				}
			}
			else
			{
				GameCenter.petMng.skillBookComposeList.Remove(info.InstanceID);
			}
		}
		
		RefLeft();
	}

	//右边背包的技能书
	void RefRight()
	{
		// Every pooled slot is hidden and unchecked before being refilled.
		for (int i = 0; i < itemDic.Count; i++)
		{
			itemDic[i].gameObject.SetActive(false);
			
			itemDic[i].GetComponent<UIToggle>().value = false;
		}
		
		equipmentInfoList.Clear();

		// Table IDs are assumed to run from 1 to Count. For each entry, every backpack item with a
		// matching EID and quality below 6 is collected.
		for (int i = 0; i < ConfigMng.Instance.GetPetSkillTabel().Count; i++)
		{
			skillBookRef pss = ConfigMng.Instance.GetPetSkillRef(i + 1);
			//遍历背包中装备放到列表中
			foreach (int instanceId in GameCenter.inventoryMng.BackPackDictionary.Keys)
			{
				if (pss.itemId == GameCenter.inventoryMng.BackPackDictionary[instanceId].EID && GameCenter.inventoryMng.BackPackDictionary[instanceId].Quality < 6)
				{
					equipmentInfoList.Add(GameCenter.inventoryMng.BackPackDictionary[instanceId]);
				}
			}
		}
		
		ItemUI ui;
		
		equipmentInfoList.Sort(SkillBookCompare.Instance);
		//列表排序
		for (int i = 0; i < equipmentInfoList.Count; i++)
		{	
			if (!itemDic.ContainsKey(i))
			{			
				ui = GameCenter.spawner.SpawnItemUI(itemGrid.transform, Vector3.zero, Vector3.one, true);
				
				ui.GetComponent<UIToggle>().group = 0;
				
				ui.FillInfo(equipmentInfoList[i]);
				ui.equip = equipmentInfoList[i];
				ui.ShowTooltip = false;
				ui.isDevour = false;						//消掉可吞噬图标
				
				itemDic.Add(i, ui);
			}
			else
			{
				itemDic[i].GetComponent<UIToggle>().group = 0;
				
				itemDic[i].FillInfo(equipmentInfoList[i]);
				itemDic[i].equip = equipmentInfoList[i];
				itemDic[i].ShowTooltip = false;
				itemDic[i].isDevour = false;				//消掉可吞噬图标
			}
			
			// Real books are clickable; padding slots get their collider disabled further down.
			itemDic[i].GetComponent<BoxCollider>().enabled = true;
			
			// Slots are reused, so the handler is removed before being added to avoid duplicate
			// calls.
			itemDic[i].OnSelectDimensityEvent -= ClickChose;
			itemDic[i].OnSelectDimensityEvent += ClickChose;
			
			itemDic[i].gameObject.SetActive(true);
			
			itemDic[i].HideName();
		}
		
		// Pads the grid to 25 cells. With 7 books, slots 7 to 24 are shown empty; with 25 or more,
		// no padding is added.
		if (equipmentInfoList.Count < 25)
		{
			for (int i = equipmentInfoList.Count; i < 25; i++)
			{
				if (!itemDic.ContainsKey(i))
				{
					ui = GameCenter.spawner.SpawnItemUI(itemGrid.transform, Vector3.zero, Vector3.one, true);	
					
					ui.FillInfo(null);
					
					itemDic.Add(i, ui);
				}
				else
				{
					itemDic[i].FillInfo(null);
				}
				
				itemDic[i].GetComponent<BoxCollider>().enabled = false;
				
				itemDic[i].ShowTooltip = false;
				
				itemDic[i].GetComponent<UIToggle>().group = 0;
				
				itemDic[i].gameObject.SetActive(true);
			}
		}
		
		if(null != itemGrid)
		{
			itemGrid.Reposition();
		}

		// Runs after the grid rebuild so restored toggles land on the final slot order.
		ComposeFail();		//合成失败恢复状态
	}
}
