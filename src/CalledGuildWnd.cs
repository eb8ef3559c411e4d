/*
 * Confirmation window for a guild call. Confirming is refused in dungeon, arena, battlefield and
 * sky-ladder scenes, then gated by a cooldown read from parameter 919. Only a request that is
 * actually sent hides the window.
 */
using UnityEngine;

public class CalledGuildWnd : GUIBase
{
    public GameObject sureBtn;
    public GameObject closeBtn;

    public UILabel inputLabel;

    void Awake()
    {
        this.mutualExclusion = true;
        this.layer = GUIZLayer.TOPWINDOW;
        if (null != closeBtn)
        {
            UIEventListener.Get(closeBtn).onClick = CloseWnd;

        }

        if (null != sureBtn)
        {
            UIEventListener.Get(sureBtn).onClick = SendChangeNameMessage;
        }


    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }


    private void CloseWnd(GameObject go)
    {
        GameCenter.uIMng.HideGUI(GUIType.CALLEDGUILD);
    }

    private void SendChangeNameMessage(GameObject go)
    {

        // Any of these four scene types blocks the call with message 431 and leaves the window
        // open.
        if (GameCenter.curGameStage.SceneType == SceneType.DUNGEONS || GameCenter.curGameStage.SceneType == SceneType.ARENA 
            || GameCenter.curGameStage.SceneType == SceneType.BATTLEFIELD || GameCenter.curGameStage.SceneType == SceneType.SKYLADDER)
        {
            GameCenter.messageMng.AddClientMsg(431);
        }
        else
        {
            ParaConfigRef paraRef = ConfigMng.Instance.GetParaRef(919);
            if (paraRef != null)
            {
                //召唤公会
                if (GameCenter.mainPlayerMng.CurTime - GameCenter.changeNameMng.SynchroTime < (int)paraRef.val)
                {
                    GameCenter.messageMng.AddClientMsg(428);
                }
                else
                {
                    if (null != inputLabel)
                    {
                        int curCampOrGuildID = 0;
                        if (null != inputLabel)
                        {
                            // int.Parse throws on text that is not a plain integer, so the label
                            // must hold a numeric ID.
                            curCampOrGuildID = int.Parse(inputLabel.text);
                        }

                        GameCenter.changeNameMng.C2S_RequestUseItemCall(curCampOrGuildID);
                        GameCenter.uIMng.HideGUI(GUIType.CALLEDGUILD);

                    }
                }
            }
        
        }


    }
}
