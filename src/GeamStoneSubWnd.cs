/*
 * Drives the gem inlay panel for one selected equipment piece. Opening it marks the inventory
 * manager's open sub-window, builds the material slots and asks the gem manager for the piece's
 * hole data. A selected-equipment event repeats that request, and the gem manager's
 * OnGetGemIntoInfo event triggers RefreshGemStone, which fills each GemStoneUI from GemIntoDic and
 * re-clicks the remembered hole. A hole click comes back through OnSelectGem, which switches
 * between the inlay view (an empty hole, with owned materials listed) and the upgrade view (a
 * filled hole, with stats and diamond cost). curSlectEquInfo, curOrder and the picked material
 * feed the inlay, unload and upgrade requests.
 */
using UnityEngine;
using System.Collections.Generic;
public class GeamStoneSubWnd : SubWnd
{
	public UILabel equName;
	public GemStoneUI[] gemStoneUI;
	public GameObject gemIntoGo;
	public GameObject gemUpGo;
	public UIButton goToMallBtn;
	public UIGrid needItemGird;
	public UIButton leftBtn;
	public UIButton rightBtn;
	public UIGrid itemGird;
	public UIButton gemIntoBtn;
	public UIButton unlodBtn;
	public UILabel consumeLabel;
	public UIButton upLevBtn;
	public PropUpUI[] propUpUI;
	public GameObject maxLevGo;
	public GameObject consumeGo;
	/// <summary>
	/// Material slots built by CreateNeedItem; they are reused across opens and handed back to the
	/// spawner in OnDestroy.
	/// </summary>
	List<ItemUI> needItemList = new List<ItemUI>();

	EquipmentInfo curSlectEquInfo;
	EquipmentInfo curSlectNeedsItem;
	/// <summary>
	/// Hole number chosen last, stored 1-based by OnSelectGem (hole index 0 gives 1) and passed as
	/// is to the inlay, unload and upgrade requests; 0 means no hole has been picked since the
	/// window opened.
	/// </summary>
	int curOrder = 0;
	/// <summary>
	/// Data of the last filled hole selected; OnclickUpLvBtn checks its diamond cost before sending
	/// an upgrade.
	/// </summary>
	GemInfo curGetmInfo;

	void Awake() {
		if(leftBtn!=null){
			UIEventListener.Get(leftBtn.gameObject).onClick = OnClickLeftBtn;
		}
		if(rightBtn!=null){
			UIEventListener.Get(rightBtn.gameObject).onClick = OnClickRightBtn;
		}
		if(gemIntoBtn != null){
			UIEventListener.Get(gemIntoBtn.gameObject).onClick = OnClickGemIntoBtn;
		}
		if(unlodBtn != null){
			UIEventListener.Get(unlodBtn.gameObject).onClick = OnClickUnlodBtn;
		}
		if(goToMallBtn!=null){
			UIEventListener.Get(goToMallBtn.gameObject).onClick = OnClickGotoMallBtn;	
		}
		if(upLevBtn!=null){
			UIEventListener.Get(upLevBtn.gameObject).onClick = OnclickUpLvBtn;
		}
	}

	protected override void OnOpen ()
	{
		base.OnOpen ();
        GameCenter.inventoryMng.CurOpenStrengType = SubGUIType.GemIntoSubWnd;
		CreateNeedItem();
		// Loads the equipment already selected in the inventory manager; a null selection makes
		// ReqGetGemPartInfo return without sending a request.
		ReqGetGemPartInfo(GameCenter.inventoryMng.CurSelectEquip);
	}

    protected override void OnClose ()
	{
		base.OnClose ();
		// Clearing these means the next open starts from the first hole and needs a new material
		// pick.
		curSlectEquInfo = null;
		curSlectNeedsItem = null;
		curOrder = 0;
		curGetmInfo = null;
        GameCenter.inventoryMng.CurOpenStrengType = SubGUIType.NONE;
    }

    protected override void HandEvent (bool _bind)
	{
		base.HandEvent (_bind);
		if(_bind)
		{
			// A new equipment selection re-requests hole data, and the reply event redraws the
			// holes.
			GameCenter.inventoryMng.OnSelectEquip += ReqGetGemPartInfo;
			GameCenter.gemMng.OnGetGemIntoInfo+=RefreshGemStone;
		}
		else
		{
			GameCenter.inventoryMng.OnSelectEquip -= ReqGetGemPartInfo;
			GameCenter.gemMng.OnGetGemIntoInfo-=RefreshGemStone;
		}
	}

	void CreateNeedItem()
	{
		// Spawns only the missing slots up to 14, so reopening the window adds no more slots.
		for(int i =0; i<14;i++)
		{
			if(needItemList.Count<=i)
			{
				ItemUI itemUI = GameCenter.spawner.SpawnItemUI(needItemGird.transform, Vector3.zero,Vector3.one,false);
				if(itemUI!=null)
				{
					UIToggle toggle = itemUI.GetComponent<UIToggle>();
					if (toggle != null) {
						// Sharing one NGUI toggle group makes the slots act as a radio set:
						// checking one unchecks the others.
						toggle.group = 15;
					}
					needItemList.Add(itemUI);
					// Removing before adding keeps exactly one OnSelectItem subscription per slot.
					itemUI.OnSelectEvent-=OnSelectItem;
					itemUI.OnSelectEvent+=OnSelectItem;
				}
			}
		}
	}

	void RefreshGemStone()
	{
		if(curSlectEquInfo!=null)
		{
			// Falls back to an empty map when there is no entry for this slot, so every hole is
			// then drawn with null info, which is the locked state.
			Dictionary<int,GemInfo> dic =  new Dictionary<int, GemInfo>();
			if(GameCenter.gemMng.GemIntoDic.ContainsKey((int)curSlectEquInfo.Slot))
			{
				dic = GameCenter.gemMng.GemIntoDic[(int)curSlectEquInfo.Slot];
			}
			for(int i = 0; i<gemStoneUI.Length ;i++)
			{
				// GemIntoDic keys holes from 1, while the UI array is 0-based, hence i+1.
				if(dic.ContainsKey(i+1))
				{
					gemStoneUI[i].SetGemStoneInfo(dic[i+1] , i , curSlectEquInfo , OnSelectGem);
				}
				else
				{
					gemStoneUI[i].SetGemStoneInfo(null , i ,curSlectEquInfo , OnSelectGem);
				}
			}

			// Turns the stored 1-based hole back into an array index. For example, curOrder 3
			// becomes 2, and the click below makes OnSelectGem set it back to 3. A 0 stays 0, so
			// the first hole is picked.
			curOrder  = curOrder>0?curOrder-1:curOrder;
			if(gemStoneUI.Length>curOrder)
			{
				// Simulated click, so the same hole stays selected and the side panel is redrawn
				// with the fresh data.
				gemStoneUI[curOrder].SendMessage("OnClick",gemStoneUI[curOrder].gameObject,SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	void OnSelectGem(GemInfo _info , int _oder)
	{
		// Stored 1-based, matching the GemIntoDic keys.
		curOrder = _oder+1;
		if(gemIntoGo!=null)
		{
			// A null info is a locked hole, GemIntoData 0 is an empty hole and any other value is
			// a filled one; locked holes show neither view.
			gemIntoGo.SetActive((_info!=null&&_info.GemIntoData==0));
		}
		if(gemUpGo!=null)
		{
			gemUpGo.SetActive((_info!=null&&_info.GemIntoData!=0));
		}
		// Any earlier material pick is dropped, so inlaying into this hole needs a fresh pick.
		curSlectNeedsItem = null;

		if(_info!=null)
		{
			if(_info.GemIntoData!=0)
			{
				curGetmInfo = _info;
				for(int i = 0 ; i<propUpUI.Length ; i++)
				{
					if(_info.propTag.Count>i)
					{
						propUpUI[i].gameObject.SetActive(true);
						ProperSinger singelProp ;
						if(_info.IsCanUpLev)
						{
							// Upgradable gems show the next level's value beside the current one;
							// at max level the next value is passed as 0.
							singelProp = new ProperSinger((ActorPropertyTag)_info.propTag[i].tagPropOne , _info.propTag[i].tagPropTwo , _info.nextPropVal[i].tagPropTwo );
						}
						else
						{
							singelProp = new ProperSinger((ActorPropertyTag)_info.propTag[i].tagPropOne , _info.propTag[i].tagPropTwo ,0);
						}
						propUpUI[i].FillGemInfo(singelProp);
					}
					else
					{
						propUpUI[i].gameObject.SetActive(false);
					}
				}

				// NGUI colour tag: white when diamonds cover the cost, red otherwise.
				string costColor = GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount>=_info.ConsumeNum?"[ffffffff]":"[FF3838FF]";
				if(consumeLabel!=null)
				{
					consumeLabel.text = costColor+_info.ConsumeNum;
				}
				if(maxLevGo!=null)
				{
					maxLevGo.SetActive(!_info.IsCanUpLev);
				}
				if(consumeGo!=null)
				{
					consumeGo.SetActive(_info.IsCanUpLev);
				}
            }
            else
            {
                if (_info.GemIntoData == 0)
				{
					// Clears every slot first, so materials from a previous hole or equipment
					// piece don't linger.
					for (int i = 0; i < needItemList.Count; i++)
					{
						if(needItemList[i]!=null)
						{
							needItemList[i].FillInfo(null);
						}
					}

					if(curSlectEquInfo!=null)
					{
						GemIntoRef gemIntoRef = ConfigMng.Instance.GetGemIntoRefFormSlot((int)(curSlectEquInfo.Slot));
						if(gemIntoRef!=null)
						{
							List<int> itemIds = gemIntoRef.needItemList;
							int needItemCount = 0;
							// Only items the player holds are shown, packed into the first slots.
							// For example, three ids with counts 2, 0 and 5 fill slots 0 and 1
							// with the first and third ids. Ids beyond the slot count are dropped.
							for(int i = 0;i<itemIds.Count;i++)
							{
								int num =  GameCenter.inventoryMng.GetNumberByType(itemIds[i]);
								
								if(num!=0&&needItemCount< needItemList.Count)
								{
									EquipmentInfo eqInfo = new EquipmentInfo(itemIds[i] ,num,EquipmentBelongTo.PREVIEW);
									needItemList[needItemCount].FillInfo(eqInfo);

									if(GameCenter.gemMng.curSelectItem!=null)
									{
										// curSlectNeedsItem was set to null above, so this
										// comparison is skipped while it stays null.
										if(eqInfo!=null && curSlectNeedsItem!=null && eqInfo.EID ==  curSlectNeedsItem.EID)
										{
											UIToggle toggle = needItemList[needItemCount].GetComponent<UIToggle>();
											if(toggle!=null)
											{
												toggle.value = true;
											}
										}
									}
									needItemCount++;
								}
							}
						}
					}
				}
			}
		}
	}

	void ReqGetGemPartInfo(EquipmentInfo _info)
	{
		if(_info == null)
		{
			return;
		}
		// Switching equipment drops the material pick, since that pick was made for the previous
		// piece's holes.
		curSlectNeedsItem = null;
		curSlectEquInfo = _info;

		if(equName!=null)
		{
			equName.text = _info.ItemName;
		}
		// Hole data is drawn only when gemMng raises OnGetGemIntoInfo, which calls
		// RefreshGemStone.
		GameCenter.gemMng.C2S_GetGemPartInfo((int)_info.Slot);
	}


	void OnSelectItem(ItemUI _itemUI)
	{
		// Set from the material slots through ItemUI.OnSelectEvent; OnClickGemIntoBtn requires it.
		curSlectNeedsItem = _itemUI.EQInfo;
	}

	void OnClickGemIntoBtn(GameObject _go)
	{
		// Both an equipment piece and a material must be chosen; each missing one shows its own
		// client message instead of sending.
		if(curSlectEquInfo == null)
		{
			GameCenter.messageMng.AddClientMsg(1049);
			return;
		}
		if(curSlectNeedsItem == null)
		{
			GameCenter.messageMng.AddClientMsg(1048);
			return;
		}
		GameCenter.gemMng.C2S_ReqIntoGem((int)curSlectEquInfo.Slot , curOrder,curSlectNeedsItem.EID);
	}

	void OnClickUnlodBtn(GameObject _go)
	{
		if(curSlectEquInfo != null)
		{
			GameCenter.gemMng.C2S_UnlodGem((int)curSlectEquInfo.Slot,curOrder);
		}
	}

	void OnclickUpLvBtn(GameObject _go)
	{
		if(curSlectEquInfo!=null)
		{
			if(curGetmInfo!=null)
			{
				// Checks the diamond cost locally; if it falls short, a client message appears and
				// nothing is sent.
				if(GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount>=curGetmInfo.ConsumeNum)
				{
					GameCenter.gemMng.C2S_ReqUpGem((int)curSlectEquInfo.Slot , curOrder);
					// curOrder is 1-based, so the effect plays on gemStoneUI[curOrder-1]; hole 3
					// plays on element 2.
					if(gemStoneUI.Length>curOrder-1 && gemStoneUI[curOrder-1].effectGo!=null)
					{
						gemStoneUI[curOrder-1].effectGo.ReShowFx(null);
					}

				}
				else
				{
					GameCenter.messageMng.AddClientMsg(MsgCodeType.Client ,206);
				}
			}
			else
			{
				// When no filled hole has been seen since the window opened, there is no cost to
				// check, so the request is sent directly.
				GameCenter.gemMng.C2S_ReqUpGem((int)curSlectEquInfo.Slot , curOrder);
			}
		}
	}

    void OnClickLeftBtn(GameObject _go) {
		if (itemGird != null)
		{
			// The material grid snaps between three x positions: -160, -550 and -934. Left steps
			// one position more negative: -160 goes to -550, -550 goes to -934, and -934 stays
			// where it is.
			if(itemGird.transform.localPosition.x<=-160&&itemGird.transform.localPosition.x>-550)
			{
				itemGird.transform.localPosition =  new Vector3(-550, -9, 0);
			}
			else if(itemGird.transform.localPosition.x<= -550)
			{
				itemGird.transform.localPosition =  new Vector3(-934, -9, 0);
			}
		}
	}
	void OnClickRightBtn(GameObject _go) {
		if (itemGird != null)
		{
			// Right steps the other way: -934 goes to -550, and anything at or right of -550 lands
			// on -160.
			if(itemGird.transform.localPosition.x>=-934&&itemGird.transform.localPosition.x<-550)
			{
				itemGird.transform.localPosition =  new Vector3(-550, -9, 0);
			}
			else if (itemGird.transform.localPosition.x >= -550) 
			{
				itemGird.transform.localPosition =  new Vector3(-160, -9, 0);
			}
		}
	}
    void OnClickGotoMallBtn(GameObject _go)
    {
		GameCenter.uIMng.SwitchToUI(GUIType.MALL,GUIType.NONE);
    }

    void OnDestroy()
	{
		// Hands the spawned slots back to the spawner when the window object is destroyed.
		for (int i =0 ; i<needItemList.Count;i++)
		{
			if(needItemList[i]!=null)
			{
				GameCenter.spawner.DespawnItemUI(needItemList[i]);
			}
		}
	}
}
