/*
 * Status window for the honour square bosses. Opening it asks the server for boss states, and the
 * manager's state event calls RefreshHonourSquareBossState, which reads the manager's boss list
 * and creates or updates one item per entry. Items are created once per list index at the local
 * position of the matching bossesTransforms entry, so that array needs an entry for every boss
 * index. Later refreshes reuse the items.
 */
using UnityEngine;
using System.Collections.Generic;

public class HonourSquareBossStateWnd : GUIBase
{
	public UIButton CloseButton;
	public GameObject closeBG;
	public Transform[] bossesTransforms;
	public Transform BossesParentTrans;

	private Dictionary<int, HonourSquareBossItem> honourSquareBossItemsDic = new Dictionary<int, HonourSquareBossItem>();

	void Awake()
	{
		layer = GUIZLayer.NORMALWINDOW;
		mutualExclusion = true;

		// The close button and the background both close the window through TryClose.
		if (null != CloseButton)
			UIEventListener.Get(CloseButton.gameObject).onClick += OnClose;

		if(null != closeBG)
			UIEventListener.Get(closeBG).onClick += OnClose;
	}

	protected override void HandEvent(bool _bind)
	{
		if (_bind)
		{
			GameCenter.mainPlayerMng.kingSquareMng.OnHonourSquareBossStateEvent += RefreshHonourSquareBossState;
		}
		else
		{
			GameCenter.mainPlayerMng.kingSquareMng.OnHonourSquareBossStateEvent -= RefreshHonourSquareBossState;
		}
	}

	protected override void OnOpen()
	{
		base.OnOpen();

		GameCenter.mainPlayerMng.kingSquareMng.C2S_AskHonourSquareBossState();
	}

	protected override void OnClose()
	{
		base.OnClose();
	}
	
	void Start ()
	{
	
	}

	public void RefreshHonourSquareBossState()
	{
		List<HonourSquareBossInfo> bossInfoList = GameCenter.mainPlayerMng.kingSquareMng.HonourSquareBossInfoList;

		if (null != bossInfoList)
		{
			for (int i = 0; i < bossInfoList.Count;++i )
			{
				if (!honourSquareBossItemsDic.ContainsKey(i))
				{
					// Only the position is copied from the matching transform; the item itself is
					// parented under BossesParentTrans.
					HonourSquareBossItem honourSquareBossItem = HonourSquareBossItem.CreateNew(BossesParentTrans,bossesTransforms[i].localPosition);
					honourSquareBossItem.SetData(bossInfoList[i]);
					honourSquareBossItemsDic.Add(i,honourSquareBossItem);
				}
				else
				{
					honourSquareBossItemsDic[i].SetData(bossInfoList[i]);
				}
			}
		}
	}

	public void OnClose(GameObject _obj)
	{
        TryClose();
    }
}
