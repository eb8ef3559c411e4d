/*
 * Shows the outcome of a grab from the result the guild manager stores: the count as
 * current/maximum, the diamond amount, and a not-obtained marker when the count is zero. It
 * refreshes when opened and again on every result update event while its events are bound.
 */
using UnityEngine;

public class GuildRedBoxResultWnd : GUIBase {

    public GameObject clostBtn;
    public GameObject cannotGotObj;
    public UILabel passwordDiamond;
    public UILabel passwordRedNum;

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        if (clostBtn != null)
            UIEventListener.Get(clostBtn.gameObject).onClick = TryClose;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.guildMng.OnGuildRedBoxResultUpdate += Refresh;
        }
        else
        {
            GameCenter.guildMng.OnGuildRedBoxResultUpdate -= Refresh;
        }
    }

    private void Refresh()
    {
        if (passwordRedNum != null)
        {
            passwordRedNum.text = GameCenter.guildMng.guildRedBagResult.RedBagNum + "/" + GameCenter.guildMng.guildRedBagResult.RedBagMaxNum;
        }
        if (cannotGotObj!=null)
        {
            cannotGotObj.SetActive(GameCenter.guildMng.guildRedBagResult.RedBagNum==0);
        }
        if (passwordDiamond != null) {
            // [b] is NGUI bold markup, so the label must have encoding enabled for the tag to
            // render as bold and not as text.
            passwordDiamond.text = "[b]" + GameCenter.guildMng.guildRedBagResult.Diamond.ToString();
        }
    }


}
