/*
 * Pages through the world news entries in MessageBehaviorDic, whose keys are 1-based page numbers.
 * Setting CurPage records the furthest page reached and shows or hides the arrow buttons; Refresh
 * then writes the counter, text and go button for that page. Closing passes the furthest page
 * reached to RemoveHasCheckMessageBehavior.
 */
using UnityEngine;
/// <summary>
/// 世界资讯行为弹窗
/// </summary>
public class MessageBehaviorWnd : GUIBase
{
    public UILabel numLab;
    public UILabel textLab;
    public GameObject closeBtn;
    public GameObject leftBtn;
    public GameObject rightBtn;
    public GameObject goBtn;

    int curReadMaxPage = 1;
    int page = 1;
    int CurPage
    {
        get { return page; }
        // The arrows follow the page count: with 3 messages, page 1 shows only right, page 2 both,
        // and page 3 only left.
        set
        {
            page = value;
            if (page >= curReadMaxPage)
            {
                // Only grows, so paging back does not lower the count passed on close.
                curReadMaxPage = page;
            }
            if(leftBtn != null)
            {
                leftBtn.SetActive(page > 1);
            }
            if(rightBtn != null)
            {
                rightBtn.SetActive(page < GameCenter.messageMng.MessageBehaviorDic.Count);
            }
        }
    }
    void Awake()
    {
        if (leftBtn != null)
        {
            UIEventListener.Get(leftBtn).onClick = OnClickLeft;
        }
        if (rightBtn != null)
        {
            UIEventListener.Get(rightBtn).onClick = OnClickRight;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }
        if (goBtn != null)
        {
            UIEventListener.Get(goBtn).onClick = OnClickGoto;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        CurPage = 1;
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if(_bind)
        {
            GameCenter.messageMng.OnMessageBehaviorUpdate += Refresh;
        }
        else
        {
            GameCenter.messageMng.OnMessageBehaviorUpdate -= Refresh;
        }
    }

    void OnClickLeft(GameObject go)
    {
        CurPage--;
        Refresh();
    }

    void OnClickRight(GameObject go)
    {
        CurPage++;
        Refresh();       
    }

    void OnClickClose(GameObject go)
    {
        GameCenter.uIMng.HideGUI(GUIType.MESSAGEBEHAVIOR);
        GameCenter.messageMng.RemoveHasCheckMessageBehavior(curReadMaxPage);
    }

    void OnClickGoto(GameObject go)
    {
        // Requires CurPage to be a key; the current page's behavior id is acted on before the
        // window closes.
        GameCenter.messageMng.BehaviorGoto(GameCenter.messageMng.MessageBehaviorDic[CurPage].BehaviorId);
        OnClickClose(this.gameObject);
    }

    void Refresh()
    {
        if(numLab != null)
        {
            numLab.text = CurPage + "/" + GameCenter.messageMng.MessageBehaviorDic.Count;
        }
        // A page with no entry leaves the previous text and go button as they were; the go button
        // shows only for a nonzero BehaviorId.
        if(GameCenter.messageMng.MessageBehaviorDic.ContainsKey(CurPage))
        { 
            if (textLab != null)
            {
                textLab.text = GameCenter.messageMng.MessageBehaviorDic[CurPage].MessStr;
            }
            if(goBtn != null)
            {
                goBtn.SetActive(GameCenter.messageMng.MessageBehaviorDic[CurPage].BehaviorId != 0);
            }
        }
    }
}
