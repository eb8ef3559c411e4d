/*
 * Achievement window on the top layer. Its close button calls TryClose, and the type toggles call
 * SwitchToSubWnd, which routes an achievement type either to the total sub-window or to the
 * per-kind sub-window shared by all kinds.
 */
using UnityEngine;

public class AchievementWnd :  GUIBase{

    public AchieveKindSubWnd achieveKindSubWnd;

    public UIButton closeBtn;
    private void Awake()
    {
        this.mutualExclusion = true;
        layer = GUIZLayer.TOPWINDOW;

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
    }
    void OnEnable () {
		
	}

    void OnDisable()
    {

    }

    void Refresh()
    {

    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }



    public void SwitchToSubWnd(AchieveTotalInfo.Type _type)
    {
        // None opens the total page. The six kind types fall through to one branch that opens the
        // kind page and then sets its CurType, so a single sub-window serves every kind; any other
        // value is ignored.
        switch(_type)
        {
            case AchieveTotalInfo.Type.None:
                base.SwitchToSubWnd(SubGUIType.ACHIEVETOTAL);
                break;
            case AchieveTotalInfo.Type.Challenge:

            case AchieveTotalInfo.Type.Collection:

            case AchieveTotalInfo.Type.Friends:

            case AchieveTotalInfo.Type.Power:

            case AchieveTotalInfo.Type.Special:
            case AchieveTotalInfo.Type.Endurance:
                base.SwitchToSubWnd(SubGUIType.ACHIEVEKIND);
                achieveKindSubWnd.CurType = _type;
                break;
            default:
                break;
        }
    }
}
