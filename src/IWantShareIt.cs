using UnityEngine;

public class IWantShareIt : GUIBase
{
	public GameObject SmallEmailBtn;
	public GameObject QQBtn;
	public GameObject NewSmallBtn;
	public GameObject GetRewardBtn;
		
	protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
			GameCenter.commonRewardMng.OpenGameShare += OpenShareGameWnd;
        }
        else
        {
			GameCenter.commonRewardMng.OpenGameShare -= OpenShareGameWnd;
		}
    }
	
	void Awake()
	{
		layer = GUIZLayer.TOPWINDOW;
		mutualExclusion = true;
		UIEventListener.Get(SmallEmailBtn).onClick = OnClickSmallEmail;
		UIEventListener.Get(QQBtn).onClick = OnClickQQ;
		UIEventListener.Get(NewSmallBtn).onClick = OnClickNewSmall;
		UIEventListener.Get(GetRewardBtn).onClick = OnClickGetReward;
	}
	
	void OnClickSmallEmail(GameObject go)
	{
		#if UNITY_IOS
		LanreroSdkManager.Instance.UCShare(1, 1, null, null);
		#elif UNITY_ANDROID
		LanreroSdkManager.Instance.UCShare(1, 1, null, null);
		#endif
		GameCenter.commonRewardMng.C2S_AskShareGameReward(1256);
	}
	
	void OnClickQQ(GameObject go)
	{
	}
	
	void OnClickNewSmall(GameObject go)
	{
	}
	
	void OnClickGetReward(GameObject go)
	{
		if(GetRewardBtn.GetComponentInChildren<UISpriteEx>().CurMaterialType == UISpriteEx.MaterialType.normal)
		{
			GameCenter.commonRewardMng.C2S_AskShareGameReward(1255);
		}
	}
	
	void OpenShareGameWnd(int state, int times)
	{
		if(state == 0 && times > 0)
		{
			GetRewardBtn.GetComponentInChildren<UISpriteEx>().CurMaterialType = UISpriteEx.MaterialType.normal;
		}
		else
		{
			GetRewardBtn.GetComponentInChildren<UISpriteEx>().CurMaterialType = UISpriteEx.MaterialType.Gray;
		}
	}
}
