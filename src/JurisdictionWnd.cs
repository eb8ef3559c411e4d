/*
 * Shows the power items that the main player's camp office grants, and wires up their buttons. On
 * enable it asks the angel manager for power data and subscribes to two of its events. Each reply
 * reruns a refresh that first shows every item, then hides the ones the rank lacks, repositions
 * the grid and attaches click handlers. A reward flag cached from the manager's data decides
 * whether the reward click sends a server request or shows a client message, and the command item
 * opens the mass window.
 */
using UnityEngine;

public class JurisdictionWnd : MonoBehaviour
{
	/// <summary>
	/// Compared against each item's powerType to pick which entries are hidden and which handler
	/// they get.
	/// </summary>
	public enum AngelLoaderPower
	{
		GIFT_OF_GOD = 0,
		COMMAND_OF_ANGELLOADER = 1,
		BATTLE_OF_ANGEL = 2,
		SCROLL_OF_MUTE = 3,
		STRENGTH_OF_ANGELLOADER = 4,
		MATE_OF_ANGELLOADER = 5,
		BENEDITION_OF_ANGELLOADER = 6,
		STRENGTH_OF_ANGEL = 7,
	}

	public GameObject close;
	public UIGrid jurisdParent;
	/// <summary>
	/// 滚动条
	/// </summary>
	public UIScrollView angelPowerScrollView;
	/// <summary>
	/// Angels the loader power.
	/// </summary>
	public JurisdSetItem[] jurisdList;

	public MassWnd massWnd;
	//是否可以领取天使奖励
	bool canGetReward;

	private void Awake()
	{
		if (close != null) {
			UIEventListener.Get(close).onClick = delegate {
				gameObject.SetActive(false);
			};
		}
	}

	void OnEnable()
	{
		GameCenter.angelMng.C2S_AskJurisd();
		// Both events go to the same refresh; OnDisable removes them, otherwise every re-enable
		// would add another handler.
		GameCenter.angelMng.OnJurisdEvent += RefreshJurisdInfo;
		GameCenter.angelMng.OnJurisdRefreshEvent += RefreshJurisdInfo;

		//滚动条回到初始位置
		angelPowerScrollView.ResetPosition ();
	}

	void OnDisable()
	{
		GameCenter.angelMng.OnJurisdEvent -= RefreshJurisdInfo;
		GameCenter.angelMng.OnJurisdRefreshEvent -= RefreshJurisdInfo;
	}

	void RefreshJurisdInfo ()
	{
		// Leader and deputy get different layouts; any other rank skips both, leaving items as
		// they were.
		switch (GameCenter.curMainPlayer.actorInfo.CampLeaderID)
		{
			//天使长
			case CampLeaderTag.CAMP_OFFICE_LEADER:
				SetAngelLoaderPower();
				break;
			//天使副官
			case CampLeaderTag.CAMP_OFFICE_DEPUTY:
				SetAngelMatePower();
				break;
			default:break;
		}

		// Items were just activated or hidden, so the grid must lay them out again.
		jurisdParent.Reposition();

		canGetReward = GameCenter.angelMng.CurJurisInfo.cangetreward;

		// Runs after the layout methods and overwrites the handlers they set, so on this path the
		// reward item always ends with OnClickGetReward.
		SetAngelLoaderPowerEvent();
	}

	void SetAngelLoaderPower()
	{
		if(jurisdList == null)
		{
			return;
		}

		// Shows every item first so each refresh starts from the same state before hiding.
		ResetLoaderPower();

		for (int i = 0; i < jurisdList.Length; i++)
		{
			if(jurisdList[i].powerType == AngelLoaderPower.GIFT_OF_GOD)
			{
				//上帝礼物
				if(GameCenter.angelMng.CurJurisInfo.cangetreward)
				{
					jurisdList[i].JurisdSet(OnClickGetReward);
					jurisdList[i].SetEventButton(true);
				}
				else
				{
					jurisdList[i].JurisdSet(OnClickGetReward);
					jurisdList[i].SetEventButton(false);
				}
			}
			//天使的力量
			if(jurisdList[i].powerType == AngelLoaderPower.STRENGTH_OF_ANGEL)
			{
				jurisdList[i].gameObject.SetActive(false);
			}
			//天使长的祝福
			if(jurisdList[i].powerType == AngelLoaderPower.BENEDITION_OF_ANGELLOADER)
			{
				jurisdList[i].gameObject.SetActive(false);
			}
			//天使长的命令
			if(jurisdList[i].powerType == AngelLoaderPower.COMMAND_OF_ANGELLOADER)
			{
				// Visible only in a camp field scene.
				jurisdList[i].gameObject.SetActive(GameCenter.curGameStage.SceneType == SceneType.CAMPFIELD);
			}
		}
	}

	/// <summary>
	/// 设置天使副官权限
	/// </summary>
	void SetAngelMatePower()
	{
		if(jurisdList == null)
		{
			return;
		}

		ResetLoaderPower();

		for (int i = 0; i < jurisdList.Length; i++)
		{
			if(jurisdList[i] == null)
				continue;

			//天使的战争
			if(jurisdList[i].powerType == AngelLoaderPower.BATTLE_OF_ANGEL)
			{
				jurisdList[i].gameObject.SetActive (false);
			}
			//天使副官的伙伴
			if(jurisdList[i].powerType == AngelLoaderPower.MATE_OF_ANGELLOADER)
			{
				jurisdList[i].gameObject.SetActive (false);
			}
			//天使长的命令
			if(jurisdList[i].powerType == AngelLoaderPower.COMMAND_OF_ANGELLOADER)
			{
				jurisdList[i].gameObject.SetActive(false);
				jurisdList[i].gameObject.SetActive(GameCenter.curGameStage.SceneType == SceneType.CAMPFIELD);
			}
			//上帝礼物
			if(jurisdList[i].powerType == AngelLoaderPower.GIFT_OF_GOD)
			{
				// With a reward available the item gets no handler here; the parameterless refresh
				// attaches one afterwards anyway.
				if(GameCenter.angelMng.CurJurisInfo.cangetreward)
				{
					jurisdList[i].JurisdSet(null);
					jurisdList[i].SetEventButton(true);
				}
				else
				{
					jurisdList[i].JurisdSet(OnClickGetReward);
					jurisdList[i].SetEventButton(false);
				}
			}
		}
	}

	void ResetLoaderPower()
	{
		if(jurisdList == null)
		{
			return;
		}

		for (int i = 0; i < jurisdList.Length; i++)
		{
			if(jurisdList[i] == null)
				continue;

			jurisdList[i].gameObject.SetActive(true);
			jurisdList[i].DisableUselessPower();
		}
	}

	void SetAngelLoaderPowerEvent()
	{
		if(jurisdList == null)
		{
			return;
		}

		for (int i = 0; i < jurisdList.Length; i++)
		{
			if(jurisdList[i].powerType == AngelLoaderPower.GIFT_OF_GOD)
			{
				//上帝礼物
				jurisdList[i].JurisdSet(OnClickGetReward);
			}
			if(jurisdList[i].powerType == AngelLoaderPower.COMMAND_OF_ANGELLOADER)
			{
				//天使长的命令
				jurisdList[i].JurisdSet(OnClickMass);
			}
			if(jurisdList[i].powerType == AngelLoaderPower.BATTLE_OF_ANGEL)
			{
				//天使的战争
				jurisdList[i].JurisdSet(OnClickDeclareWar);
			}
		}
	}
	/// <summary>
	/// 更新权限信息
	/// </summary>
	void RefreshJurisdInfo (int action)
	{
		SetAngelLoaderPower();
		canGetReward = GameCenter.angelMng.CurJurisInfo.cangetreward;
		// Action 3 forces the flag off even if the data still reports a reward; 4 and any other
		// value keep the data's flag.
		switch(action)
		{
		case 3:
			canGetReward = false;
			break;
		case 4:
			break;
		}
		//GAG权限数量
		if(jurisdList[3] != null)
		{
			jurisdList[3].GaG_Num(GameCenter.angelMng.CurJurisInfo.gagnum);
		}
	}
	/// <summary>
	/// 点击领取奖励
	/// </summary>
	void OnClickGetReward()
	{
		// Uses the cached flag rather than a fresh read, so it reflects the last refresh.
		if(canGetReward)
		{
			GameCenter.angelMng.C2S_LeaderReward();
		}
		else
		{
			GameCenter.messageMng.AddClientMsg(1014);
		}
	}

	void OnClickMass()
	{
		massWnd.gameObject.SetActive(true);
	}

	void OnClickDeclareWar()
	{
		Debug.Log("OnClickDeclareWar was called");
	}
}
