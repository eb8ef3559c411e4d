/// <summary>
/// Displays one acquisition source, with its name, a system name looked up in config by sysId, and
/// an icon. Clicking its button closes tooltips, resets the UI and opens the source's window, then
/// raises OnClick. FillSource must run before a click, since TurnToGUI reads the stored sourceInfo.
/// </summary>
public class ObtainObject : UnityEngine.MonoBehaviour
{
    public UILabel obtainName;
    public UILabel obtainSysName;
    public UISprite obtainIcon;

    public UnityEngine.GameObject obtainBtn;

    private SourceRef sourceInfo;

    public System.Action<UnityEngine.GameObject> OnClick;

    private void Awake()
    {
        // Assigning onClick replaces any handler already on that listener, so clicks on the button
        // reach only TurnToGUI.
        UIEventListener.Get(obtainBtn).onClick = TurnToGUI;
    }

    public void FillSource(SourceRef source)
    {
        sourceInfo = source;
        obtainName.text = sourceInfo.sourceName;
        obtainSysName.text = ConfigMng.Instance.GetSysOpenRefBySysID(sourceInfo.sysId).sysName;
        obtainIcon.spriteName = sourceInfo.pic;
    }

    protected void TurnToGUI(UnityEngine.GameObject obj)
    {
        // 清除tip弹窗
        ToolTipMng.CloseAllTooltip();
        //若当前界面是打拳会且要跳转的界面也是打拳会，则直接返回
        if (sourceInfo.guiType == GUIType.BOXINGCLUB && GameCenter.uIMng.CurOpenType == GUIType.BOXINGCLUB)
        {
            return;
        }
        // The UI is reset to NONE before the later checks, so even the early return below leaves
        // the previous window closed.
        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);

        if (sourceInfo.guiType == GUIType.COMMONDREWARD)
        {
             // These manager fields are set before the target window is switched to at the end of
             // the method.
             GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.Sign;
        }
        else if (sourceInfo.guiType == GUIType.RANDCHEST)
        {
            GameCenter.randomChestMng.JacketPotOpenType = JacketPotType.RANDCHEST;
        }

        // When this returns true the method stops here: no target window opens and OnClick is not
        // raised.
        if (GameCenter.mainPlayerMng.ThisFunctionCanClick()) { return; }
        // With no guild info, a guild main target opens the guild creation window instead.
        if (sourceInfo.guiType == GUIType.GUILDMAIN && GameCenter.guildMng.MyGuildInfo == null)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.GUILDCREATE, GUIType.NONE);
        }
        else
        {
            GameCenter.uIMng.SwitchToUI(sourceInfo.guiType, sourceInfo.subWndType, GUIType.NONE);
        }
        // 如果有关闭界面的回调方法则调用
        if (OnClick != null)
        {
            OnClick(obj);
        }
    }
}
