/*
 * Tip window for the first-charge reward: on open it looks up the entry with id 1, fills one
 * reused ItemUI per reward into the grid and picks a picture by the player's profession. The
 * charge button switches to the recharge window, and every way of closing clears the settlement
 * manager's NeedStongWnd flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class FirstChargeTipWnd : GUIBase
{
	public UIButton chargeBtn;

	public GameObject closeBtn;

	public GameObject blackBtn;

	public UITexture pic;

	public UIGrid grid;

	public ItemUI itemui;

	protected FirstChargeInfo curFirstChargeInfo;

	/// <summary>
	/// Reward icons keyed by list index, created when first needed and refilled on later opens.
	/// </summary>
	private Dictionary<int, ItemUI> items = new Dictionary<int, ItemUI>();

	protected void Awake()
	{
		if (chargeBtn != null)
		{
			UIEventListener.Get(chargeBtn.gameObject).onClick = OpenChargeWnd;
		}
		if (closeBtn != null)
		{
			UIEventListener.Get(closeBtn).onClick = CloseTipWnd;
		}
		if (blackBtn != null)
		{
			UIEventListener.Get(blackBtn).onClick = CloseTipWnd;
		}
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		curFirstChargeInfo = null;
		RefItem();
	}

	protected override void OnClose()
	{
		base.OnClose();
		curFirstChargeInfo = null;
	}

	protected void OpenChargeWnd(GameObject go)
	{
		GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
		CloseThisGrowWnd();
	}

	protected void CloseTipWnd(GameObject go)
	{
		CloseThisGrowWnd();
	}

	protected void CloseThisGrowWnd()
	{
		GameCenter.settlementMng.NeedStongWnd = false;
		GameCenter.uIMng.HideGUI(GUIType.FIRSTCHARGETIP);
	}

	private void RefItem()
	{
		// If no entry has id 1, the grid is left as it was and only the picture is updated.
		curFirstChargeInfo = GameCenter.rechargeRewardMng.firstChargeList.Find((FirstChargeInfo info) => info.id == 1);
		if (curFirstChargeInfo != null)
		{
			for (int i = 0; i < curFirstChargeInfo.rewardList.Count; i++)
			{
				EquipmentInfo equipmentInfo = curFirstChargeInfo.rewardList[i];
				if (!items.ContainsKey(i))
				{
					ItemUI itemUI = Object.Instantiate(itemui);
					itemUI.transform.parent = grid.transform;
					itemUI.transform.localPosition = Vector3.zero;
					itemUI.transform.localScale = Vector3.one;
					itemUI.ShowTooltip = true;
					itemUI.FillInfo(equipmentInfo);
					items.Add(i, itemUI);
				}
				else
				{
					items[i].FillInfo(equipmentInfo);
					items[i].gameObject.SetActive(true);
				}
			}
			if (grid != null)
			{
				grid.Reposition();
			}
		}
		string text = string.Empty;
		// Only professions 3, 6 and 9 have a picture name; the texture is looked up by that name
		// and a miss is logged.
		switch (GameCenter.mainPlayerMng.MainPlayerInfo.Prof)
		{
		case 3:
			text = "Pic_sc_wq02";
			break;
		case 6:
			text = "Pic_sc_wq01";
			break;
		case 9:
			text = "Pic_sc_wq03";
			break;
		}
		Texture texture = exResources.GetResource(ResourceType.TEXTURE, text) as Texture;
		if (texture != null)
		{
			if (pic != null)
			{
				pic.mainTexture = texture;
			}
		}
		else
		{
			UnityEngine.Debug.LogError("找不到名为" + text + "的图片预制");
		}
	}
}
