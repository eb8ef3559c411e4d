/*
 * Credits window that shows a fixed list of roles and names. The text is built once into a static
 * StringBuilder guarded by the static hasInit flag, so later opens and other instances reuse it
 * without appending again. OnOpen copies the builder into the label, and the close button switches
 * the UI manager to NONE.
 */
using UnityEngine;
using System.Text;

public class DevoloperWnd : GUIBase {
    public GameObject closeBtn;
    public UILabel devoloperNamesLabel;

    /// <summary>
    /// Static, so the guard outlives the window and covers every instance.
    /// </summary>
    protected static bool hasInit = false;
    protected static StringBuilder test = new StringBuilder(1024*2);

    private void Awake() 
    {
        mutualExclusion = true;
        
        UIEventListener.Get(closeBtn).onClick += OnClickClose;
    }
    
    protected void InitText()
    {
        if (!hasInit)
        {
            hasInit = true;
            // Every line ends with the NGUI [-] tag, and a lone [-] line separates role groups.
            test.Append("制作人[-]\n");
            test.Append("Staff01[-]\n");
            test.Append("[-]\n");

            test.Append("服务端总监[-]\n");
            test.Append("Staff02[-]\n");
            test.Append("[-]\n");

            test.Append("客户端总监[-]\n");
            test.Append("Staff03[-]\n");
            test.Append("[-]\n");

            test.Append("美术总监[-]\n");
            test.Append("Staff04[-]\n");
            test.Append("[-]\n");

            test.Append("QC总监[-]\n");
            test.Append("Staff05[-]\n");
            test.Append("[-]\n");

            test.Append("策划[-]\n");
            test.Append("Staff01 Staff06 Staff07 Staff08 Staff09 Staff10 Staff11 Staff12[-]\n");
            test.Append("[-]\n");
            test.Append("服务端[-]\n");
            test.Append("Staff13  Staff14 Staff15[-]\n");
            test.Append("[-]\n");
            
            test.Append("客户端[-]\n");
            test.Append("Staff16  Staff17 Staff18 Staff19 Staff20[-]\n");
            test.Append("[-]\n");

            test.Append("美术[-]\n");
            test.Append("Staff21  Staff22  Staff23  Staff24  Staff25  Staff26  Staff27  Staff28  Staff29 Staff30  Staff31  Staff32  Staff33  Staff34 Staff35  Staff36 Staff37  Staff38  [-]\n");
            test.Append("[-]\n");

            test.Append("QA[-]\n");
            test.Append("Staff39 Staff40 Staff41 Staff42[-]\n");
            test.Append("[-]\n");

            test.Append("QC[-]\n");
            test.Append("Staff09 Staff43 Staff10[-]\n");
            test.Append("[-]\n");
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        InitText();
        devoloperNamesLabel.text = test.ToString();
    }
    
    void OnClickClose(GameObject _go)
    {
        // Switches the UI manager to NONE instead of hiding only this window.
        GameCenter.uIMng.SwitchToUI(GUIType.NONE);
    }
}
