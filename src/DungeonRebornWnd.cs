/*
 * Death window for a dungeon: on wake it asks the server for the reborn count, and when that count
 * arrives it shows the diamond cost and enables the reborn button only if the player can pay.
 * Opening greys the main camera and starts a 30-second countdown; if the countdown runs out, or
 * the player confirms quitting, the client leaves the dungeon. A paid reborn is requested as type
 * 3, and the window hides itself only when the reborn event reports that same type.
 */
using UnityEngine;

public class DungeonRebornWnd : GUIBase
{
	public UILabel leftTimesLab;

	public UILabel costNumLab;

	public UIButton rebornBtn;

	public UIButton quitBtn;

	public GameObject costObj;

	public UITimer rightTime;

	public UISprite headIcon;

	/// <summary>
	/// Set by Refresh; ClickReborn reads it to refuse a request the player cannot pay for.
	/// </summary>
	protected bool isEnough;

	protected void Awake()
	{
		if (leftTimesLab == null)
		{
			UnityEngine.Debug.LogError("预制 leftTimesLab 为空");
		}
		if (costNumLab == null)
		{
			UnityEngine.Debug.LogError("预制 costNumLab 为空");
		}
		if (rebornBtn == null)
		{
			UnityEngine.Debug.LogError("预制 rebornBtn 为空");
		}
		if (quitBtn == null)
		{
			UnityEngine.Debug.LogError("预制 quitBtn 为空");
		}
		if (costObj == null)
		{
			UnityEngine.Debug.LogError("预制 costObj 为空");
		}
		if (rightTime == null)
		{
			UnityEngine.Debug.LogError("预制 rightTime 为空");
		}
		if (rebornBtn != null)
		{
			UIEventListener.Get(rebornBtn.gameObject).onClick = ClickReborn;
		}
		if (quitBtn != null)
		{
			UIEventListener.Get(quitBtn.gameObject).onClick = ClickQuit;
		}
		mutualExclusion = false;
		// The reply raises OnGetRebornTimesEvent, which HandEvent binds to Refresh; Refresh treats
		// a RebornTimes of -1 as not yet received.
		GameCenter.rebornMng.C2S_GetRebornTimes();
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		RefCountDown();
		if (GameCenter.cameraMng != null)
		{
			GameCenter.cameraMng.MainCameraSetGray(true);
		}
	}

	protected void OnDisable()
	{
		// Undoes the grey effect from OnOpen whenever the window is disabled, however it was
		// closed.
		if (GameCenter.cameraMng != null)
		{
			GameCenter.cameraMng.MainCameraSetGray(false);
		}
	}

	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		if (_bind)
		{
			GameCenter.rebornMng.OnRebornEvent += CloseRebornWnd;
			GameCenter.rebornMng.OnGetRebornTimesEvent += Refresh;
		}
		else
		{
			GameCenter.rebornMng.OnRebornEvent -= CloseRebornWnd;
			GameCenter.rebornMng.OnGetRebornTimesEvent -= Refresh;
		}
	}

	protected void Refresh()
	{
		// The labels and button are left untouched until the day's count has arrived.
		if (GameCenter.rebornMng.RebornTimes == -1)
		{
			UnityEngine.Debug.LogError("RebornTimes 为 -1，请确认是否收到当日复活次数");
			return;
		}
		ParaConfigRef paraRef = ConfigMng.Instance.GetParaRef(501);
		ParaConfigRef paraRef2 = ConfigMng.Instance.GetParaRef(502);
		if (paraRef == null || paraRef2 == null)
		{
			UnityEngine.Debug.LogError("找不到id为：501或502的常量配置，策划：林小雨");
			return;
		}
		// Cost grows linearly with reborns already used: constant 501 is the base and 502 the step
		// per reborn, truncated to int, so a base of 10, a step of 5 and 2 reborns give 20.
		int num = (int)(paraRef.val + paraRef2.val * (float)GameCenter.rebornMng.RebornTimes);
		if (costObj != null)
		{
			costObj.gameObject.SetActive(true);
		}
		if (costNumLab != null)
		{
			costNumLab.text = "[b]" + num;
		}
		if (leftTimesLab != null)
		{
			leftTimesLab.text = "[b]" + GameCenter.rebornMng.RebornTimes;
		}
		if (headIcon != null)
		{
			headIcon.spriteName = GameCenter.mainPlayerMng.MainPlayerInfo.IconName;
		}
		int iDToResource = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource(ActorBaseTag.BindDiamond);
		int iDToResource2 = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource(ActorBaseTag.Diamond);
		// Bound and unbound diamonds are pooled, so 15 plus 4 against a cost of 20 disables the
		// button.
		if (iDToResource + iDToResource2 < num)
		{
			isEnough = false;
			if (rebornBtn != null)
			{
				rebornBtn.isEnabled = false;
			}
		}
		else
		{
			isEnough = true;
			if (rebornBtn != null)
			{
				rebornBtn.isEnabled = true;
			}
		}
	}

	protected void RefCountDown()
	{
		if (rightTime != null)
		{
			// The timeout runs the same steps as ClickQuit's confirm action: in a devil-team
			// dungeon it first leaves the team, then asks to quit the dungeon.
			rightTime.StartIntervalTimer(30);
			rightTime.onTimeOut = delegate
			{
				DungeonRef dungeonSceneTypeRef = ConfigMng.Instance.GetDungeonSceneTypeRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
				if (dungeonSceneTypeRef != null && dungeonSceneTypeRef.dungeonsType == DungeonsType.DEVIL)
				{
					GameCenter.devilTeamMng.C2S_LeaveDevilTeam();
				}
				GameCenter.dungeonMng.C2S_RequestQuitDG();
			};
		}
	}

	protected void ClickReborn(GameObject _go)
	{
		if (!isEnough)
		{
			GameCenter.messageMng.AddClientMsg(12, 209, false);
			return;
		}
		// Type 3 must match the check in CloseRebornWnd, or the window stays open after a
		// successful reborn.
		GameCenter.rebornMng.C2S_AskReborn(3);
	}

	protected void ClickQuit(GameObject _go)
	{
		// Message 44 asks for confirmation; the second delegate is an empty cancel action, so
		// declining keeps the window open.
		GameCenter.messageMng.AddClientMsg(44, delegate
		{
			DungeonRef dungeonSceneTypeRef = ConfigMng.Instance.GetDungeonSceneTypeRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
			if (dungeonSceneTypeRef != null && dungeonSceneTypeRef.dungeonsType == DungeonsType.DEVIL)
			{
				GameCenter.devilTeamMng.C2S_LeaveDevilTeam();
			}
			GameCenter.dungeonMng.C2S_RequestQuitDG();
		}, delegate
		{
		});
	}

	protected void CloseRebornWnd(int _rebornType)
	{
		if (_rebornType == 3)
		{
			GameCenter.uIMng.HideGUI(GUIType.DUNGEONDEADWND);
		}
	}
}
