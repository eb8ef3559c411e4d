/*
 * Top-level angel sword window that holds four sub-windows and switches between them. Opening asks
 * the server for the sword and dimensity levels, and HandEvent connects each sub-window's open and
 * close events to the switch methods.
 */
using UnityEngine;

public class NewAngelSwordMainWnd :GUIBase
{
    public NewAngelSwordWnd NewAngelSwordWnd;
    public AngelSwordAdvanced AngelSwordAdvanced;
    public AngelSwordCulture AngelSwordCulture;
    public NewDimensity NewDimensity;
    public GameObject closeWndBtn;

    private void Awake()
    {
        // The window lives on the top window layer and is set to be mutually exclusive.
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;


        if (closeWndBtn != null)
        {
            UIEventListener.Get(closeWndBtn.gameObject).onClick = TryClose;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Both level requests go out on every open, so the sub-windows can redraw when the
        // manager's update events arrive.
        GameCenter.angelSwordMng.C2S_ReqAngelSwordLev();
        GameCenter.angelSwordMng.C2S_ReqDimensityLev();
        
    }
     
    protected override void OnClose()
    {
        base.OnClose();
    }


    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        // Each handler is removed before it is added, so binding twice never makes one event
        // switch twice; the else branch removes the same six handlers.
        if (_bind)
        {
            this.NewAngelSwordWnd.OnOpenAdvancedEvent -= this.OpenAdvanced;
            this.NewAngelSwordWnd.OnOpenCultureEvent -= this.OpenColture;
            this.NewAngelSwordWnd.OnOpenDimensityEvent -= this.OpenDimensity;

            this.AngelSwordAdvanced.OnCloseAdvancedEvent -= this.OpenChoose;
            this.AngelSwordCulture.OnCloseCultureEvent -= this.OpenChoose;
            this.NewDimensity.OnCloseDimensityEvent -= this.OpenChoose;


            this.NewAngelSwordWnd.OnOpenAdvancedEvent += this.OpenAdvanced;
            this.NewAngelSwordWnd.OnOpenCultureEvent += this.OpenColture;
            this.NewAngelSwordWnd.OnOpenDimensityEvent += this.OpenDimensity;

            // Closing the advanced, culture or dimensity sub-window always returns to the Choose
            // sub-window.
            this.AngelSwordAdvanced.OnCloseAdvancedEvent += this.OpenChoose;
            this.AngelSwordCulture.OnCloseCultureEvent += this.OpenChoose;
            this.NewDimensity.OnCloseDimensityEvent += this.OpenChoose;
        }
        else
        {
            this.NewAngelSwordWnd.OnOpenAdvancedEvent -= this.OpenAdvanced;
            this.NewAngelSwordWnd.OnOpenCultureEvent -= this.OpenColture;
            this.NewAngelSwordWnd.OnOpenDimensityEvent -= this.OpenDimensity;

            this.AngelSwordAdvanced.OnCloseAdvancedEvent -= this.OpenChoose;
            this.AngelSwordCulture.OnCloseCultureEvent -= this.OpenChoose;

            this.NewDimensity.OnCloseDimensityEvent -= this.OpenChoose;

        }
    }

  

    private void OnClickClose(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
    }
   

    private void OpenChoose()
    {
        this.SwitchToSubWnd(SubGUIType.Choose);
    }

    private void OpenAdvanced()
    {
        this.SwitchToSubWnd(SubGUIType.Advanced);
    }

    private void OpenColture()
    {
        this.SwitchToSubWnd(SubGUIType.Culture);
    }

    private void OpenDimensity()
    {
        this.SwitchToSubWnd(SubGUIType.Dimensity);
    }

}
