/*
 * A top-layer, mutually exclusive window that previews the main player's model in a texture and
 * lights the effect node for the current breakthrough stage. OnOpen captures the player's actor
 * info, which RefreshTex consumes. The window's button switches to the INFORMATION window's PEAKLV
 * sub-window.
 */
using UnityEngine;

/// <summary>
/// 主角突破属性提升提示界面
/// </summary>
public class PlayerUpShowWnd : GUIBase {

		/// <summary>
		/// 跳转到突破界面按钮
		/// </summary>
	public UIButton goToAddPointBtn;

		/// <summary>
		/// 主角3d显示图
		/// </summary>
	public UITexture playerTex;

		/// <summary>
		/// 角色特效节点
		/// </summary>
	public GameObject[] playerEffect;

		/// <summary>
		/// 目标信息
		/// </summary>
	private PlayerBaseInfo curTargetInfo;

	private void Awake()
	{
		// Window behaviour flags inherited from GUIBase: this window is mutually exclusive and
		// sits on the top window layer.
		mutualExclusion = true;

		layer = GUIZLayer.TOPWINDOW;

		if (null != goToAddPointBtn)
		{
			UIEventListener.Get(goToAddPointBtn.gameObject).onClick = GoToAddPoint;
		}

	}

    protected override void OnOpen()
    {
        base.OnOpen();

		// Re-read on every open so the preview always uses the current main player.
		curTargetInfo = GameCenter.curMainPlayer.actorInfo;

		RefreshTex();
    }
    
    protected override void OnClose()
    {
        base.OnClose();

    }

	void GoToAddPoint(GameObject _go)
	{
		GameCenter.uIMng.SwitchToUI(GUIType.INFORMATION,SubGUIType.PEAKLV,GUIType.NONE);
	}

	void RefreshTex()
	{
		if (null != curTargetInfo && playerTex != null)
	    {
			// A worn costume's ConfigID is passed to the preview; with no costume, null and the
			// Idle animation event are passed instead.
			if(GameCenter.fashionMng.CurWearCosInfo != null)
			{
				GameCenter.previewManager.TryPreviewSinglePlayer(curTargetInfo, playerTex, GameCenter.fashionMng.CurWearCosInfo.ConfigID);
			}
			else
			{
				GameCenter.previewManager.TryPreviewSinglePlayer(curTargetInfo, playerTex, null, ActorAnimFSM.EventType.Idle);
			}

	    }

		for (int i = 0 ;i < playerEffect.Length; i++)
		{
			if(null != playerEffect[i])
			{
				// Node i belongs to stage i+1, and every stage above 4 reuses node 3. With four
				// nodes, stage 2 lights only playerEffect[1], stage 6 lights only playerEffect[3],
				// and stage 0 lights none.
				if(GameCenter.mainPlayerMng.curPlayerStage == i + 1 || (GameCenter.mainPlayerMng.curPlayerStage > 4 && i == 3))
				{
					playerEffect[i].SetActive(true);
				}
				else
				{
					playerEffect[i].SetActive(false);
				}

			}
		}



	}

}
