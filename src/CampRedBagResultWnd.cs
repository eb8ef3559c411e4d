/*
 * A top-layer popup that shows the result of the last red bag grab: diamonds gained, a
 * remaining/max count, and a marker when none remain. Each time it opens, it reads the values
 * fresh from CampRedBagCatchedResult. Tapping the background object closes it.
 */
using UnityEngine;
public class CampRedBagResultWnd : GUIBase 
{
	#region 成员
	public GameObject CanNotGotObj;

	public UILabel DiamondNumLabel;

	public UILabel RedBagRemainderLabel;

	public GameObject closeBG;
	#endregion

	private void Awake()
	{
		mutualExclusion = false;
		
		layer = GUIZLayer.TOPWINDOW;

		if(closeBG != null )
		{
			// Added with +=, but Awake runs once per instance, so only one handler is attached.
			UIEventListener.Get(closeBG).onClick += (GameObject go) =>
			{
				TryClose();
			};
		}
	}

	protected override void OnOpen()
	{
		base.OnOpen();

		RefreshRedBagInfo();
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
	}

	private void RefreshRedBagInfo()
	{
		if(CanNotGotObj != null)
		{
			// A remainder of 0 shows the marker. A remainder of 3 out of a maximum of 10 leaves it
			// hidden and sets the label below to "3/10".
			CanNotGotObj.SetActive(GameCenter.mainPlayerMng.campRedBagMng.CampRedBagCatchedResult.Remainder == 0);
		}

		if(DiamondNumLabel != null)
		{
			DiamondNumLabel.text = GameCenter.mainPlayerMng.campRedBagMng.CampRedBagCatchedResult.Diamond.ToString();
		}

		if(RedBagRemainderLabel != null)
		{
			RedBagRemainderLabel.text = GameCenter.mainPlayerMng.campRedBagMng.CampRedBagCatchedResult.Remainder 
				+ "/"
					+ GameCenter.mainPlayerMng.campRedBagMng.CampRedBagCatchedResult.MaxNumber;
		}

	}
}
