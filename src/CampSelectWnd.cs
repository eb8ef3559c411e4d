/*
 * A camp choice window that shows two camps read from config ids 3 and 2, each with a description
 * and a big icon. Awake logs every unassigned prefab reference and then draws; OnOpen draws again.
 * The click methods send a join request with that camp's config id. When OnJoinCampEvent fires,
 * the CAMPJOIN GUI is hidden.
 */
using UnityEngine;

public class CampSelectWnd : GUIBase
{	
	public UIButton tripeBtn;
	public UILabel tripeDes;
	public UISprite tripeIcon;
	
	public UIButton unionBtn;
	public UILabel unionDes;
	public UISprite unionIcon;

	/// <summary>
	/// Looked up from config on every access; nothing is cached.
	/// </summary>
	protected CampRef tripeRef
	{
		get
		{
			return ConfigMng.Instance.GetCampRef(3);
		}
	}

	protected CampRef unionRef
	{
		get
		{
			return ConfigMng.Instance.GetCampRef(2);
		}
	}

	protected void Awake()
	{
		// A missing reference is only logged. Refresh skips null widgets, so the window still
		// opens.
		if(tripeBtn == null)
		{
			Debug.Log("预制  tripeBtn  为空");
		}
		if(tripeDes == null)
		{
			Debug.Log("预制  tripeDes  为空");
		}
		if(tripeIcon == null)
		{
			Debug.Log("预制  tripeIcon  为空");
		}
		if(unionBtn == null)
		{
			Debug.Log("预制  unionBtn  为空");
		}
		if(unionDes == null)
		{
			Debug.Log("预制  unionDes  为空");
		}
		if(unionIcon == null)
		{
			Debug.Log("预制  unionIcon  为空");
		}

		mutualExclusion = true;
		
		layer = GUIZLayer.TOPWINDOW;
		
		Refresh();

	}

	protected override void OnOpen()
	{
		base.OnOpen();

		Refresh();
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
			GameCenter.campMng.OnJoinCampEvent += AfterJoin;

		}
		else
		{
			GameCenter.campMng.OnJoinCampEvent -= AfterJoin;

		}
	}

	protected void Refresh()
	{
		if(tripeDes != null)
		{
			// The "[b]" prefix is NGUI bold markup, used the same way on labels throughout these
			// windows.
			tripeDes.text = ("[b]" + tripeRef.campDes);
		}

		if(tripeIcon != null)
		{
			tripeIcon.spriteName = tripeRef.campBigIcon;
		}

		if(unionDes != null)
		{
			unionDes.text = ("[b]" + unionRef.campDes);
		}

		if(unionIcon != null)
		{
			unionIcon.spriteName = unionRef.campBigIcon;
		}
	}

	public void ClickTripe()
	{
		// The camp id from config is cast to ulong for the join request.
		GameCenter.campMng.C2S_AskJoinCamp(CampAction.JOINCAMP, (ulong)tripeRef.campId);
	}

	public void ClickUnion()
	{
		GameCenter.campMng.C2S_AskJoinCamp(CampAction.JOINCAMP, (ulong)unionRef.campId);
	}

	protected void AfterJoin()
	{
		GameCenter.uIMng.HideGUI(GUIType.CAMPJOIN);
	}
}
