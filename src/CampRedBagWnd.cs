/*
 * The camp red bag window lets the player send a password-protected bag of diamonds and lists
 * existing bags. Opening the window asks the server for the list. OnRefreshRedBagInfo, bound
 * through HandEvent, then syncs campRedBagDictionry against campRedBagList: it destroys rows whose
 * id is gone, updates known rows and creates new rows from the template, then sorts the grid and
 * resets the inputs. Sending checks the password, bad words and the diamond balance before a
 * confirmation dialog sends the request.
 */
using UnityEngine;
using System.Collections.Generic;

public class CampRedBagWnd : GUIBase 
{
	public const int CAMPMAXREDBAGNUM = 10;

	#region 成员
	public UIInput redBagPassWordInput;

	public UIPopupList diamondAmountPopupList;

	public UIInput quantityInput;

	public UIButton sendRedBagButton;

	public UIGrid redBagGrid;

	public CampRedBagItem redBagItem;

	public GameObject noRedbag;

	public UIButton CloseButton;

	public UILabel prestigelab;
	#endregion

	/// <summary>
	/// Maps each RedBagID to its row, and each key equals that row's RedBagId.
	/// </summary>
	private Dictionary<int, CampRedBagItem> campRedBagDictionry = new Dictionary<int, CampRedBagItem>();
	
	#region 继承方法
	private void Awake()
	{
		layer = GUIZLayer.NORMALWINDOW;
		
		mutualExclusion = true;
		
		bindControlEvent();
		
	}
	
	protected override void OnOpen()
	{
		// The request goes out before base.OnOpen. The list is drawn later, when OnRefreshRedBag
		// fires.
		GameCenter.mainPlayerMng.campRedBagMng.C2S_RequestCampRedBagInfo();

		base.OnOpen();
		SelectRedDiamond();
	}
	
	protected override void OnClose()
	{
		base.OnClose();
	}
	
	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		
		if(_bind)
		{
			GameCenter.campRedBagMng.OnRefreshRedBag += OnRefreshRedBagInfo;

			GameCenter.campRedBagMng.OnHasNewRedBag += OnHasNewCampRedBag;

			GameCenter.campRedBagMng.OnRedBagHasSended += OnRedBagSendResult;

			GameCenter.campRedBagMng.OnRedBagCatched += OnRedBagCatchResult;
		}
		else
		{
			GameCenter.campRedBagMng.OnRefreshRedBag -= OnRefreshRedBagInfo;

			GameCenter.campRedBagMng.OnHasNewRedBag -= OnHasNewCampRedBag;
			
			GameCenter.campRedBagMng.OnRedBagHasSended -= OnRedBagSendResult;

			GameCenter.campRedBagMng.OnRedBagCatched -= OnRedBagCatchResult;
		}
	}
	#endregion

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	#region 初始化
	private void bindControlEvent()
	{
		if(sendRedBagButton != null)
		{
			UIEventListener.Get(sendRedBagButton.gameObject).onClick +=  OnSendRedBag;
		}

		if(CloseButton != null)
		{
			UIEventListener.Get(CloseButton.gameObject).onClick = OnCloseWnd;
		}
	}
	#endregion

	#region 按钮响应
	private void OnCloseWnd(GameObject _obj)
	{
		TryClose();
		// After closing, if the manager reports new bags in its list, OnRefreshRedBag is invoked
		// directly so every subscriber runs.
		if(GameCenter.mainPlayerMng.campRedBagMng.HasNewCampRedBag(GameCenter.mainPlayerMng.campRedBagMng.campRedBagList))
		{
			if(GameCenter.mainPlayerMng.campRedBagMng.OnRefreshRedBag !=null)
			{
				GameCenter.mainPlayerMng.campRedBagMng.OnRefreshRedBag();
			}

		}
	}

	public void SelectRedDiamond()
	{
		if(prestigelab !=null)
		{
			prestigelab.text = diamondAmountPopupList.value;
		}
	}

	private void OnSendRedBag(GameObject _obj)
	{
		int redBagPassWordLength = redBagPassWordInput.value.Length;
		
		// Rejects with message 47 a password that is empty or only whitespace, contains any space
		// (so "ab c" fails), or is longer than the input's characterLimit.
		if(redBagPassWordInput.value.Trim().Equals(string.Empty) || redBagPassWordInput.value.IndexOf(" ")!= -1 ||  redBagPassWordLength > redBagPassWordInput.characterLimit)
		{
			GameCenter.messageMng.AddClientMsg(47);
			
			return;
		}

        // On a bad word, shows message 1046 and resets the amount and quantity to 100 and 20. The
        // password text is kept.
        if (BadWordChecker.checkBadWord(redBagPassWordInput.value) != null) {
            GameCenter.messageMng.AddClientMsg(1046);
            reSetContent();
            return;
        }

		// Convert.ToInt32 throws FormatException if the popup value is not a number.
		int diamondWandSend = System.Convert.ToInt32(diamondAmountPopupList.value);

		// If the player holds fewer diamonds than the amount, message 12 names item 2 and a
		// recharge prompt follows.
		if(GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource(ActorBaseTag.Diamond) < diamondWandSend)
		{
			GameCenter.messageMng.AddClientMsg(12, new string[]{
				(new EquipmentInfo(2, EquipmentBelongTo.PREVIEW)).ItemName});

			GameCenter.rechargeMng.TipRechargeDiamond();

			return;
		}
		
		// Only the confirm delegate of message 1058 sends the request and shows 426. The quantity
		// is parsed at that moment.
		GameCenter.messageMng.AddClientMsg(1058,delegate(object[] args) {
			
			GameCenter.campRedBagMng.C2S_RequestSendCampRedBag(redBagPassWordInput.value, diamondWandSend,
			                                                   System.Convert.ToInt32(quantityInput.value));

			GameCenter.messageMng.AddClientMsg(426);
		},
		delegate(object[] args) {
		}
		);

	}
	#endregion

	#region private method
	/// <summary>
	/// True only for a guild member whose position is chairman, elder or vice-chairman.
	/// </summary>
	protected bool isHaveRightToSend()
	{
		return GameCenter.curMainPlayer.actorInfo.IsJoinedGuild 
			&& (GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.CHAIRMAN 
			    || GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.ELDER
			    || GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.VICECHAIRMAN
			    );
	}

	#region 委托响应
	protected void OnRefreshRedBagInfo()
	{
		if(redBagItem!= null)
		{
			var campRedBagList = GameCenter.campRedBagMng.campRedBagList;

			// noRedbag shows when the list is empty, and RemoveDirtyData still clears out the old
			// rows.
			noRedbag.SetActive(campRedBagList.Count == 0);

			// Stale rows are removed first, so the loop below only updates or creates rows.
			RemoveDirtyData(campRedBagList);

			for(int i = 0; i < campRedBagList.Count; i ++)
			{
				if(campRedBagDictionry.ContainsKey(campRedBagList[i].RedBagID))
				{
					campRedBagDictionry[campRedBagList[i].RedBagID].SetData(campRedBagList[i]);
				}
				else
				{
					var campRedBagItem = CampRedBagItem.CreateNew(redBagGrid.transform, redBagItem);

					campRedBagItem.SetData(campRedBagList[i]);

					campRedBagDictionry.Add(campRedBagList[i].RedBagID, campRedBagItem);
				}
			}

			// The sort is set before Reposition so the layout uses redBagSort.
			redBagGrid.onCustomSort = redBagSort;

			redBagGrid.Reposition();

			reSetContent();
		}
	}

	private void OnHasNewCampRedBag()
	{

	}

	private void OnRedBagSendResult()
	{
	}

	private void OnRedBagCatchResult()
	{
	}

	private void reSetContent()
	{
		diamondAmountPopupList.value = "100";
		quantityInput.value = "20";
	}

	/// <summary>
	/// Each comparison puts right before left, so true flags and later times come first. Available
	/// rows lead, then caught, then out-of-grab, then newest. For example, two otherwise equal rows
	/// with sendTime 200 and 100 order as 200 first.
	/// </summary>
	private int redBagSort(Transform _leftTransform,Transform _rightTransform)
	{
		CampRedBagItem leftItem = _leftTransform.GetComponent<CampRedBagItem>();
		
		CampRedBagItem rightItem = _rightTransform.GetComponent<CampRedBagItem>();
		
		if(_leftTransform == null || _rightTransform == null)
		{
			return 0;
		}
		
		int cmp = rightItem.available.CompareTo(leftItem.available);
		
		if(cmp != 0) 
		{
			return cmp;
		}
		
		cmp = rightItem.catched.CompareTo(leftItem.catched);
		
		if(cmp != 0)
		{
			return cmp;
		}
		
		cmp = rightItem.outofCatch.CompareTo(leftItem.outofCatch);
		
		if(cmp != 0)
		{
			return cmp;
		}
		
		cmp = rightItem.sendTime.CompareTo(leftItem.sendTime);
		
		if(cmp != 0)
		{
			return cmp;
		}
		
		return cmp;
	}

	private void RemoveDirtyData(List<CampRedBagInfor> _campRedBagList)
	{
		// Iterates over a copy, because removing from a Dictionary while enumerating it throws
		// InvalidOperationException.
		Dictionary<int, CampRedBagItem> tempCampRedBagDictionry = new Dictionary<int, CampRedBagItem>(campRedBagDictionry);

		foreach(var item in tempCampRedBagDictionry)
		{
			// Matches on the row's own RedBagId. A row is dropped when no record in the list has
			// that id.
			CampRedBagInfor redBagInfo = _campRedBagList.Find(campRedBagItem => campRedBagItem.RedBagID == item.Value.RedBagId);
			
			if(redBagInfo == null)
			{
				CampRedBagItem removeItem = campRedBagDictionry[item.Key];
				
				campRedBagDictionry.Remove(item.Key);
				
				// DestroyImmediate removes the row at once, so the Reposition later in the same
				// refresh no longer lays it out.
				DestroyImmediate(removeItem.gameObject);

				DestroyImmediate(removeItem);
			}

		}
	}
	#endregion

	#endregion
}
