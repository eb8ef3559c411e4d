/*
 * A camp task window that, on each open, shows the union sprite for Alliance, the tribe sprite for
 * Tribe, and neither for None or any other value. OpenAdventureWnd switches to the adventure UI.
 */
using UnityEngine;

public class CampTaskWnd : GUIBase
{
	public UISprite union;
	public UISprite tribe;

	public GameObject rewardBuff;

	private void Awake()
	{
		mutualExclusion = true;
		
		layer = GUIZLayer.TOPWINDOW;
		
	}

	private void OnEnable()
	{
	}
	
	private void OnDisable()
	{

	}

	protected override void OnOpen()
	{
		base.OnOpen();

		Refresh();
	}

	private void Refresh()
	{
		CampType typeCamp = GameCenter.mainPlayerMng.MainPlayerInfo.PlayerCamp;

		switch(typeCamp)
		{
		case CampType.Alliance:
			SetSprite(true, false);
			break;
		case CampType.Tribe:
			SetSprite(false, true);
			break;
		case CampType.None:
		default:
			SetSprite(false, false);
			break;
		}
	}
	
	protected override void OnClose()
	{
		base.OnClose();
	}
	
	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
	}

	/// <summary>
	/// Both sprites are set on every call, so changing camp never leaves both visible.
	/// </summary>
	private void SetSprite(bool _uion, bool _tribe)
	{
		union.gameObject.SetActive(_uion);
		
		tribe.gameObject.SetActive(_tribe);
	}

	protected void OpenAdventureWnd()
	{
		GameCenter.uIMng.SwitchToUI(GUIType.ADVENTURE, GUIType.NONE);
	}

}
