/*
 * Growth guide window with shortcut buttons to the growth book, AngelSword, forging, skill and
 * mount windows. Each feature button asks the main player manager whether the feature is unlocked;
 * if so it switches to that window and hides this guide, otherwise it shows client message 163 and
 * stays open. Hiding clears the settlement manager's NeedStongWnd flag.
 */
using UnityEngine;

public class GrowCanonWnd : GUIBase
{
	public UIButton growBtn;

	public GameObject closeBtn;

	public UIButton shenBingBtn;

	public UIButton strengBtn;

	public UIButton skillBtn;

	public UIButton mountBtn;

	protected void Awake()
	{
		mutualExclusion = true;
		if (growBtn == null)
		{
			UnityEngine.Debug.LogError("预制 growBtn 为空");
		}
		if (closeBtn == null)
		{
			UnityEngine.Debug.LogError("预制 closeBtn 为空");
		}
		if (growBtn != null)
		{
			UIEventListener.Get(growBtn.gameObject).onClick = OpenGrowWnd;
		}
		if (closeBtn != null)
		{
			UIEventListener.Get(closeBtn).onClick = CloseGrowWnd;
		}
		if (shenBingBtn != null)
		{
			UIEventListener.Get(shenBingBtn.gameObject).onClick = OnClickShenBingBtn;
		}
		if (strengBtn != null)
		{
			UIEventListener.Get(strengBtn.gameObject).onClick = OnClickStrengBtn;
		}
		if (skillBtn != null)
		{
			UIEventListener.Get(skillBtn.gameObject).onClick = OnClickSkillBtn;
		}
		if (mountBtn != null)
		{
			UIEventListener.Get(mountBtn.gameObject).onClick = OnClickMountBtn;
		}
	}

	protected override void OnOpen()
	{
		base.OnOpen();
	}

	protected override void OnClose()
	{
		base.OnClose();
		// Closing resets the flag as well, so it is cleared even when the window is closed by
		// something other than its own buttons.
		GameCenter.settlementMng.NeedStongWnd = false;
	}

	protected void OpenGrowWnd(GameObject go)
	{
		GameCenter.uIMng.SwitchToUI(GUIType.GROWBOOK, SubGUIType.TREASUERBOOKSUBWND, GUIType.NONE);
		CloseThisGrowWnd();
	}

	protected void CloseGrowWnd(GameObject go)
	{
		CloseThisGrowWnd();
	}

	protected void CloseThisGrowWnd()
	{
		GameCenter.settlementMng.NeedStongWnd = false;
		GameCenter.uIMng.HideGUI(GUIType.GROWCANONGUIDE);
	}

	protected void OnClickShenBingBtn(GameObject _go)
	{
		// AngelSword and Skill pass 1 as a second argument to IsOpenFun, while Forging and Mount
		// use the single-argument call.
		if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.AngelSword, 1))
		{
			GameCenter.uIMng.SwitchToUI(GUIType.ANGELSWORD, SubGUIType.Choose, GUIType.NONE);
			CloseThisGrowWnd();
		}
		else
		{
			GameCenter.messageMng.AddClientMsg(163);
		}
	}

	protected void OnClickStrengBtn(GameObject _go)
	{
		if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging))
		{
			GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.STRENG, GUIType.NONE);
			CloseThisGrowWnd();
		}
		else
		{
			GameCenter.messageMng.AddClientMsg(163);
		}
	}

	protected void OnClickSkillBtn(GameObject _go)
	{
		if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Skill, 1))
		{
			GameCenter.uIMng.SwitchToUI(GUIType.SKILLUPGRADE, SubGUIType.SKILLUPGRUADE, GUIType.NONE);
			CloseThisGrowWnd();
		}
		else
		{
			GameCenter.messageMng.AddClientMsg(163);
		}
	}

	protected void OnClickMountBtn(GameObject _go)
	{
		if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Mount))
		{
			// Mount switches with the overload that takes no sub-window type.
			GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, GUIType.NONE);
			CloseThisGrowWnd();
		}
		else
		{
			GameCenter.messageMng.AddClientMsg(163);
		}
	}
}
