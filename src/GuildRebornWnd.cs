/*
 * A death window for the guild dungeon. It greys the main camera while open and restores it when
 * disabled, sends a revive request from the revive button, and asks for confirmation before
 * leaving the dungeon. While its events are bound it listens for revive notifications and hides
 * itself when the revive type is 2. After each revive click the button's collider is turned off
 * for two seconds, so clicks in that window are ignored.
 */
using UnityEngine;

public class GuildRebornWnd : GUIBase
{
    public UIButton rebornBtn;
    public UIButton quitBtn;
    protected bool isEnough;

    void Awake()
    {
        if (rebornBtn != null)
        {
            UIEventListener.Get(rebornBtn.gameObject).onClick = ClickReborn;
        }
        if (quitBtn != null)
        {
            UIEventListener.Get(quitBtn.gameObject).onClick = ClickQuit;
        }
        mutualExclusion = false;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        if(GameCenter.cameraMng != null)
        {
            GameCenter.cameraMng.MainCameraSetGray(true);
        }
    }

    /// <summary>
    /// The grey is undone in OnDisable rather than in OnClose, so the camera is restored whenever
    /// the object is deactivated.
    /// </summary>
    private void OnDisable()
    {
        if (GameCenter.cameraMng != null)
        {
            GameCenter.cameraMng.MainCameraSetGray(false);
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.rebornMng.OnRebornEvent+= CloseRebornWnd;
        }
        else
        {
            GameCenter.rebornMng.OnRebornEvent-= CloseRebornWnd;
        }
    }

    protected void ClickReborn(GameObject _go)
    {
        GameCenter.rebornMng.C2S_GuildDungeonAskReborn();
        ForbidContinueClick();
    }
    private void ForbidContinueClick()
    {
        BoxCollider box = rebornBtn.GetComponent<BoxCollider>();
        if (box != null)
        {
            box.enabled = false;
        }
        // Invoke finds the method by its name string, so renaming delay stops the button from
        // being re-enabled and gives no compile error.
        Invoke("delay", 2);
    }
    void delay()
    {
        BoxCollider box = rebornBtn.GetComponent<BoxCollider>();
        if (box != null)
        {
            box.enabled = true;
        }
    }

    protected void ClickQuit(GameObject _go)
    {
        // Message 44 takes two callbacks: confirming sends the quit request and hides this window,
        // and cancelling does nothing.
        GameCenter.messageMng.AddClientMsg(44, delegate (object[] a) { GameCenter.dungeonMng.C2S_RequestQuitDG(); GameCenter.uIMng.HideGUI(GUIType.GUILDDUNGEONDEAFWND); },
                                                    delegate (object[] a) {});
    }

    protected void CloseRebornWnd(int _rebornType)
    {
        // Only revive type 2 closes the window; any other type leaves it open.
        if (_rebornType == 2)
            GameCenter.uIMng.HideGUI(GUIType.GUILDDUNGEONDEAFWND);
    }
}
