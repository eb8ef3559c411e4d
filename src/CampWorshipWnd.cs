/*
 * A worship window with normal and sincere buttons that are enabled only while campMng.CanWorship
 * is true, plus a label showing 1 or 0 remaining. Awake logs missing references, draws, and wires
 * both buttons. OnOpen redraws from CanWorship. OnWorshipSucEvent disables both buttons and shows
 * 0 without reading CanWorship again.
 */
using UnityEngine;

public class CampWorshipWnd : GUIBase
{
	/// <summary>
	/// These values are the ints sent to C2S_Worship: 1 for normal and 2 for sincere.
	/// </summary>
	public enum WorShipType{
		NORMAL = 1,
		SINCERELY = 2
	}

	public UIButton normalBtn;
	public UIButton sincerelyBtn; 
	public UILabel leftTimesLab;
	
	private void Awake()
	{
		if(normalBtn == null)
		{
			Debug.Log("预制 normalBtn 为空");
		}

		if(sincerelyBtn == null)
		{
			Debug.Log("预制 sincerelyBtn 为空");
		}

		if(leftTimesLab == null)
		{
			Debug.Log("预制 leftTimesLab 为空");
		}

		RefreshBase();

		if(normalBtn != null)
		{
			UIEventListener.Get(normalBtn.gameObject).onClick = NormalWorShip;
		}

		if(sincerelyBtn != null)
		{
			UIEventListener.Get(sincerelyBtn.gameObject).onClick = SincerelyWorShip;
		}
	}

	protected override void OnOpen()
	{
		base.OnOpen();

		RefreshBase();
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
			GameCenter.campMng.OnWorshipSucEvent += RefreshBtn;
		}
		else
		{
			GameCenter.campMng.OnWorshipSucEvent -= RefreshBtn;
		}
	}

	protected void RefreshBase()
	{
		if(normalBtn != null)
		{
			normalBtn.isEnabled = GameCenter.campMng.CanWorship;
		}

		if(sincerelyBtn != null)
		{
			sincerelyBtn.isEnabled = GameCenter.campMng.CanWorship;
		}

		if(leftTimesLab != null)
		{
			// The label can only read 1 or 0.
			leftTimesLab.text = GameCenter.campMng.CanWorship ? "[b]1" : "[b]0";
		}
	}

	/// <summary>
	/// Does not read CanWorship. The next OnOpen sets the buttons from CanWorship again.
	/// </summary>
	protected void RefreshBtn()
	{
		if(normalBtn != null)
		{
			normalBtn.isEnabled = false;
		}
		
		if(sincerelyBtn != null)
		{
			sincerelyBtn.isEnabled = false;
		}
		
		if(leftTimesLab != null)
		{
			leftTimesLab.text = "[b]0";
		}
	}

	protected void NormalWorShip(GameObject go)
	{
		GameCenter.campMng.C2S_Worship((int)WorShipType.NORMAL);
	}

	protected void SincerelyWorShip(GameObject go)
	{
		GameCenter.campMng.C2S_Worship((int)WorShipType.SINCERELY);
	}

	public void CloseThisWnd()
	{
		GameCenter.uIMng.HideGUI(GUIType.WORSHIP);
	}

}
