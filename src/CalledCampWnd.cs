/*
 * Confirmation window for a camp-wide call. The close button hides it. The confirm button checks
 * the player's diamonds, sends the call if there are enough, and hides the window whatever the
 * outcome.
 */
using UnityEngine;

public class CalledCampWnd : GUIBase
{
    public GameObject sureBtn;
    public GameObject closeBtn;

    public UILabel inputLabel;

    public UIPopupList popupList;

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
        GameCenter.uIMng.HideGUI(GUIType.CALLEDCAMP);
    }

    private void SendChangeNameMessage(GameObject go)
    {
        // Bound and unbound diamonds are pooled, so 30 bound plus 20 unbound meets the 50
        // threshold.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.BindDiamondCount + GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= 50)
        {
            // The popup's selected text is parsed as an int before widening to ulong, so a
            // non-numeric value throws.
            GameCenter.angelMng.C2S_CallTogether((ulong)(System.Convert.ToInt32(popupList.value)));
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(12, 209, false);
        }

        GameCenter.uIMng.HideGUI(GUIType.CALLEDCAMP);         
    }
}
