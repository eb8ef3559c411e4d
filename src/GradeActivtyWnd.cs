/*
 * Shows a popup with a close button and a receive button. Both buttons hide the popup, and receive
 * first calls the SDK manager's U3dToSdk with a fixed code and an empty string.
 */
using UnityEngine;

public class GradeActivtyWnd : GUIBase
{
	public GameObject closeBtn;
	public GameObject receiveBtn;


	void Awake()
	{
		if(closeBtn!=null){
			UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }
        if (receiveBtn != null){
			UIEventListener.Get(receiveBtn).onClick = OnClickReceive;
		}
	}

    protected override void OnOpen ()
	{
		base.OnOpen ();    
    }

	protected override void OnClose ()
	{
		base.OnClose ();
	}

	protected override void HandEvent (bool _bind)
	{
		base.HandEvent (_bind);
	}



	void OnClickClose (GameObject go )
	{
		GameCenter.uIMng.HideGUI(GUIType.GRADEACTIVTY);
	}

    void OnClickReceive(GameObject go)
    {
        // This call runs before the hide, so it goes out even though the window then closes.
        LanreroSdkManager.Instance.U3dToSdk(26,string.Empty);
        GameCenter.uIMng.HideGUI(GUIType.GRADEACTIVTY);
    }
}
