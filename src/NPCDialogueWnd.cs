/*
 * Window shown while talking to the targeted NPC. Opening flags the task manager, hands the NPC's
 * info to npcWnd and may turn the camera to the NPC. Closing reverses these, refocuses on the
 * player and, in a play stage, reactivates task NPC dialog. Moving the player hides the window.
 */
using UnityEngine;

public class NPCDialogueWnd : GUIBase
{
	public NpcWnd npcWnd;
	
	private void Awake()
	{
		uiDontDestroy = true;
		mutualExclusion = true;
		Layer = GUIZLayer.NORMALWINDOW;
	}
	
	protected override void OnOpen()
	{
		base.OnOpen();
		
		GameCenter.taskMng.IsOpenDialog = true;
		
		NPC npc = GameCenter.curMainPlayer.CurTarget as NPC;
		
		if (npc != null)
		{
			npcWnd.CloseUI();
			
			StateNpcFuction = GameCenter.sceneMng.GetNPCInfo(npc.id);
			//判断是否需要自动对焦 需要就把相机转到NPC位置
			if(npc.FocusX !=0 || npc.FocusY != 0 || npc.FocusDistance != 0)
			{
				GameCenter.cameraMng.FocusOn(npc,npc.FocusX,npc.FocusY,npc.FocusDistance,0.5f);
			}
		}
		
	}
	
	protected override void OnClose()
	{
		base.OnClose();
		
		if(npcWnd != null)
		{
			npcWnd.CloseUI();
		}
		
		GameCenter.taskMng.IsOpenDialog = false;
		GameCenter.cameraMng.FocusOn(GameCenter.curMainPlayer, 0.5f);
		
		ToOtherWnd();
	}
	
	private void ToOtherWnd()
	{
		PlayGameStage playGs = GameCenter.curGameStage as PlayGameStage;
		if (playGs == null)
		{
			return;
		}
		
		GameCenter.taskMng.SetNPCDialogActive(true);
	}
	
	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		if (_bind)
		{
			GameCenter.curMainPlayer.OnMoveStart += OnMainPlayerMove;
		}
		else
		{
			GameCenter.curMainPlayer.OnMoveStart -= OnMainPlayerMove;
		}
	}
	
	protected void OnMainPlayerMove(bool _move)
	{
		if (_move) {
			GameCenter.uIMng.HideGUI (GUIType.NPCDIALOGUE);
		}
	}

	public NPCInfo StateNpcFuction {
		set
		{
			NPCInfo info = value;
			// Function 22 opens no sub-window, so npcWnd stays closed from OnOpen.
			if(info.Function == 22){

			}else{
				npcWnd.CurTarget = info;
				npcWnd.OpenUI();
			}
		}
		
	}
}
