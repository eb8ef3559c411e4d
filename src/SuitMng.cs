/*
 * Stores dress-suit data from the server in suitDic, keyed by position in the received list, and
 * raises OnGetSuitEvent after each update. C2S_AskSuitData sends the request, and S2C_GetSuit
 * handles message 53858.
 */
using System;
using st.net.NetBase;
using UnityEngine;

public class SuitMng
{
	public Action OnChangeSuit;

	public Action<int> OnSuitPreview;

	public Action OnGetSuitEvent;

	protected FDictionary suitDic = new FDictionary();

	public bool isWear;

	public FDictionary SuitDic => suitDic;

	/// <summary>
	/// Returns a new instance when none exists, without storing it on main; otherwise it
	/// re-registers the existing one.
	/// </summary>
	public static SuitMng CreateNew(MainPlayerMng main)
	{
		if (main == null)
		{
			Debug.LogError("MainPlayerMng 为空");
			return null;
		}
		if (main.suitMng == null)
		{
			SuitMng suitMng = new SuitMng();
			suitMng.Init();
			return suitMng;
		}
		// Unregistering before Init keeps the handler from being registered twice.
		main.suitMng.UnRegist();
		main.suitMng.Init();
		return main.suitMng;
	}

	protected void Init()
	{
		MsgHander.Regist(53858, S2C_GetSuit);
	}

	protected void UnRegist()
	{
		MsgHander.UnRegist(53858, S2C_GetSuit);
	}

	protected void S2C_GetSuit(Pt pt)
	{
		if (pt is pt_dress_suit_data_d262 suitData)
		{
			// Entries are updated by index, and ones beyond the received list length remain.
			for (int i = 0; i < suitData.dress_suit_list.Count; i++)
			{
				if (!suitDic.ContainsKey(i))
				{
					MSuitInfo suitInfo = new MSuitInfo((int)suitData.dress_suit_list[i].id);
					suitDic.Add(i, suitInfo);
				}
				else
				{
					(suitDic[i] as MSuitInfo).Update((int)suitData.dress_suit_list[i].id);
				}
			}
			if (OnGetSuitEvent != null)
			{
				OnGetSuitEvent();
			}
		}
		else
		{
			Debug.LogError("返回套装数据为空");
		}
	}

	public void C2S_AskSuitData()
	{
		NetMsgMng.SendMsg(new pt_action_d002
		{
			action = 85
		});
	}
}
