/*
 * Hosts the fitting-room window, switching between CLOTH and SUIT sub-windows with two toggles and
 * showing the player's fight value. It also renders a player model into dressRoom and toggles a
 * description panel. OnOpen calls RefreshFightData, which also caches the main player info in
 * curInfo. The preview handlers pass that cached info to the preview manager. Fashion events drive
 * the preview: OnPreviewFashionEvent shows a given cosmetic, and OnChangeFashionEvent shows the
 * worn one or the base look.
 */
using System.Collections.Generic;
using UnityEngine;

public class FittingRoomWnd : GUIBase
{
	public UIToggle[] changeBtn = new UIToggle[2];

	public UILabel nameLab;

	public UILabel fightvalue;

	public UITexture dressRoom;

	public GameObject closeBtn;

	public GameObject desBtn;

	public GameObject desObj;

	public GameObject[] desLab = new GameObject[2];

	protected bool isOpen;

	private PlayerBaseInfo curInfo;

	private void Awake()
	{
		// Window setup must happen before the base class opens the window; CLOTH is the default
		// sub-window.
		mutualExclusion = true;
		layer = GUIZLayer.TOPWINDOW;
		InitSubGUIType = SubGUIType.CLOTH;
		if (desBtn != null)
		{
			UIEventListener.Get(desBtn).onClick = OnClickDes;
		}
	}

	private void Start()
	{
		if (desObj != null)
		{
			desObj.SetActive(value: false);
		}
		for (int i = 0; i < desLab.Length; i++)
		{
			if (desLab[i] != null)
			{
				desLab[i].SetActive(value: false);
			}
		}
		// Shows the CLOTH description by default, matching the initial sub-window.
		if (desLab[0] != null)
		{
			desLab[0].SetActive(value: true);
		}
		for (int j = 0; j < changeBtn.Length; j++)
		{
			if (changeBtn[j] != null)
			{
				UIEventListener.Get(changeBtn[j].gameObject).onClick = OnClickChange;
			}
		}
		if (closeBtn != null)
		{
			UIEventListener.Get(closeBtn).onClick = ClickClose;
		}
		// Without a task manager, the suit toggle keeps its prefab visibility.
		if (GameCenter.mainPlayerMng.taskMng == null)
		{
			return;
		}
		// The suit toggle appears only once the mail task's SerializeID reaches 83 and its state
		// is ACCEPTABLE or later in the enum order.
		if (GameCenter.mainPlayerMng.taskMng.GetMailTaskInfo().SerializeID >= 83 && GameCenter.mainPlayerMng.taskMng.GetMailTaskInfo().TaskState >= TaskState.ACCEPTABLE)
		{
			changeBtn[1].gameObject.SetActive(value: true);
		}
		else
		{
			changeBtn[1].gameObject.SetActive(value: false);
		}
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		// Also fills curInfo, so fashion-event previews have a player to render.
		RefreshFightData(ActorBaseTag.FightValue, 0, fromAbility: false);
	}

	protected override void OnClose()
	{
		base.OnClose();
		GameCenter.previewManager.ClearModel();
	}

	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		if (_bind)
		{
			// Removing before adding keeps a repeated bind from subscribing twice.
			GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshFightData;
			GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshFightData;
			GameCenter.fashionMng.OnChangeFashionEvent += RefreshView;
			GameCenter.fashionMng.OnPreviewFashionEvent += ViewFashion;
		}
		else
		{
			GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshFightData;
			GameCenter.fashionMng.OnChangeFashionEvent -= RefreshView;
			GameCenter.fashionMng.OnPreviewFashionEvent -= ViewFashion;
		}
	}

	/// <summary>
	/// Syncs the toggle to the sub-window chosen at open.
	/// </summary>
	protected override void InitSubWndState()
	{
		base.InitSubWndState();
		switch (curSubGUIType)
		{
		case SubGUIType.CLOTH:
			if (changeBtn[0] != null)
			{
				changeBtn[0].value = true;
			}
			break;
		case SubGUIType.SUIT:
			if (changeBtn[1] != null)
			{
				changeBtn[1].value = true;
			}
			break;
		}
	}

	/// <summary>
	/// Toggle values are read after the click has updated them; the description panel closes and
	/// isOpen resets on every switch.
	/// </summary>
	private void OnClickChange(GameObject obj)
	{
		isOpen = false;
		if (desObj != null)
		{
			desObj.SetActive(value: false);
		}
		for (int i = 0; i < desLab.Length; i++)
		{
			if (desLab[i] != null)
			{
				desLab[i].SetActive(value: false);
			}
		}
		if (changeBtn[0].value)
		{
			if (desLab[0] != null)
			{
				desLab[0].SetActive(value: true);
			}
			SwitchToSubWnd(SubGUIType.CLOTH);
		}
		else if (changeBtn[1].value)
		{
			if (desLab[1] != null)
			{
				desLab[1].SetActive(value: true);
			}
			SwitchToSubWnd(SubGUIType.SUIT);
		}
	}

	private void ClickClose(GameObject go)
	{
		GameCenter.uIMng.HideGUI(GUIType.FITTINGROOM);
	}

	private void OnClickDes(GameObject obj)
	{
		if (!isOpen)
		{
			if (desObj != null)
			{
				desObj.SetActive(value: true);
			}
			isOpen = true;
		}
		else
		{
			if (desObj != null)
			{
				desObj.SetActive(value: false);
			}
			isOpen = false;
		}
	}

	/// <summary>
	/// Signature matches OnBaseUpdate; only the FightValue tag updates the label, other tags just
	/// refresh curInfo.
	/// </summary>
	private void RefreshFightData(ActorBaseTag tag, int value, bool fromAbility)
	{
		curInfo = GameCenter.mainPlayerMng.MainPlayerInfo;
		if (curInfo == null)
		{
			Debug.LogError("curinfo==null");
			return;
		}
		switch (tag)
		{
		case ActorBaseTag.FightValue:
			if (fightvalue != null)
			{
				fightvalue.text = curInfo.FightValue.ToString();
			}
			break;
		}
	}

	private void RefreshViewSuit()
	{
		GameCenter.previewManager.TryPreviewSinglePlayer(curInfo, dressRoom, (Dictionary<EquipSlot, EquipmentInfo>)null, ActorAnimFSM.EventType.Idle);
	}

	private void ViewFashionSuit(int configID)
	{
		GameCenter.previewManager.TryPreviewSinglePlayer(curInfo, dressRoom, configID);
	}

	/// <summary>
	/// Shows the worn cosmetic's config if one is worn; otherwise previews with no equipment
	/// dictionary in the Idle animation.
	/// </summary>
	private void RefreshView()
	{
		if (curInfo != null && dressRoom != null)
		{
			if (GameCenter.fashionMng.CurWearCosInfo != null)
			{
				GameCenter.previewManager.TryPreviewSinglePlayer(curInfo, dressRoom, GameCenter.fashionMng.CurWearCosInfo.ConfigID);
				return;
			}
			GameCenter.previewManager.TryPreviewSinglePlayer(curInfo, dressRoom, (Dictionary<EquipSlot, EquipmentInfo>)null, ActorAnimFSM.EventType.Idle);
		}
	}

	private void ViewFashion(int configID)
	{
		GameCenter.previewManager.TryPreviewSinglePlayer(curInfo, dressRoom, configID);
	}
}
