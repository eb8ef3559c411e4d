/*
 * Runs a menu panel of optional buttons, each opening another window through the UI manager, and
 * keeps each button's open state and red dot in step with the main player manager. Awake wires
 * click handlers for whichever buttons are assigned. OnOpen plays the menu animation and does a
 * full refresh of open states, red dots, the unread mail label and the rank button's visibility.
 * While HandEvent has it bound, function-open events open single buttons through SysOpenFunction,
 * and red-point events from the player and angel managers rerun SetRedPoint. Pressing the blank
 * area hides the menu, and ReleaseMenu hides it and requests the map, task and fight windows.
 */
using UnityEngine;
public class MenuWnd : GUIBase
{
    /// <summary>
    /// Played forward from the clip Menu_P11 each time the window opens; the enable and disable
    /// conditions passed leave the object's active state as it is.
    /// </summary>
    public Animation menuAnimation;
    /// <summary>
    /// Template cloned by InstanceButonGray and laid over each grey copy of a button, at the copy's
    /// centre with unit scale.
    /// </summary>
    public UISprite shiledSprite;
    /// <summary>
    /// Area that hides the whole menu when pressed down; it is wired through onPress rather than
    /// onClick, so it receives a press flag.
    /// </summary>
    public GameObject BlankSpaceButton;
    /// <summary>
    /// Every CanDisButton field below is optional: each use sits behind a null check, so a prefab
    /// may leave any of them unassigned, and that button is then skipped in wiring and in every
    /// refresh.
    /// </summary>
    public CanDisButton PlayerButton;
    public CanDisButton SkillButton;
    public CanDisButton entourageBtn;
    public CanDisButton mountButton;
    public CanDisButton beliefBtn;
    public CanDisButton ArtifacBtn;
    public CanDisButton SettingButton;
    public CanDisButton friendBtn;
    public CanDisButton achieveButton;
    public CanDisButton campBtn;
    public CanDisButton guildBtn;
    public CanDisButton rankBtn;
    public CanDisButton mailBtn;
    /// <summary>
    /// Shows the unread mail count; unlike the buttons it is used without a null check, so it has
    /// to be assigned before the window opens.
    /// </summary>
    public UILabel newMailTip;
    public CanDisButton angelSwordBtn;
    public CanDisButton lordRingBtn;
    public CanDisButton SmithyButton;
    public CanDisButton petBtn;
    public CanDisButton wingBtn;
    public CanDisButton starCraftBtn;
    /// <summary>
    /// Hold the most recent copy made by InstanceButonGray and its shield sprite; each call
    /// overwrites both, and OnDisable clears them.
    /// </summary>
    protected CanDisButton tempCanDisButton;
    protected UISprite tempSprite;


    /// <summary>
    /// Recomputes every button from the managers on each open, so what the menu shows does not
    /// depend on events received while it was closed.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        ActiveAnimation.Play(menuAnimation, "Menu_P11", AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.DoNothing, AnimationOrTween.DisableCondition.DoNotDisable);
        SetSysOpenFun();
        SetRedPoint();
        JugeSetMailBoxTip();
        // Refresh requests to the achievement and star-craft managers, made after this window's
        // own red-dot pass.
        GameCenter.achievementMng.UpdateAchieveRedPoint();
        GameCenter.mainPlayerMng.starCraftMng.RefreshStarCraftRedDot();
        // The rank button is shown or hidden outright by the Rand check, on top of the open state
        // SetSysOpenFun already gave it; SysOpenFunction changes only its open state, so its
        // visibility is settled when the menu opens.
        if (rankBtn != null)
        {
            if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Rand))
            {
                rankBtn.gameObject.SetActive(true);
            }
            else
            {
                rankBtn.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Each += under true has a matching -= under false with the same method, so binding and then
    /// unbinding leaves no handler of this window on the managers' events; a subscription added to
    /// one branch must be added to the other.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.mainPlayerMng.UpdateOpenFun += SysOpenFunction;
            GameCenter.mainPlayerMng.UpdateRedPointFun += SetRedPoint;
            // SetRedPoint serves two events because it recomputes every button's dot each time it
            // runs.
            GameCenter.angelMng.OnAngelLeaderRedUpdate += SetRedPoint;
        }
        else
        {
            GameCenter.mainPlayerMng.UpdateOpenFun -= SysOpenFunction;
            GameCenter.mainPlayerMng.UpdateRedPointFun -= SetRedPoint;
            GameCenter.angelMng.OnAngelLeaderRedUpdate -= SetRedPoint;
        }
    }

    /// <summary>
    /// Click wiring is done once here; each handler is assigned with = rather than +=, so it
    /// replaces any earlier onClick on that listener.
    /// </summary>
    void Awake()
    {
        if (PlayerButton != null)
        {
            UIEventListener.Get(PlayerButton.gameObject).onClick = OnClickPlayerBtn;
        }

        if (SkillButton != null)
        {
            UIEventListener.Get(SkillButton.gameObject).onClick = OnClickSkillBtn;
        }

        if (SettingButton != null)
        {
            UIEventListener.Get(SettingButton.gameObject).onClick = OnClickSettingBtn;
        }

        if (SmithyButton != null)
        {
            UIEventListener.Get(SmithyButton.gameObject).onClick = OnClickSmithyBtn;
        }

        if (ArtifacBtn != null)
        {
            UIEventListener.Get(ArtifacBtn.gameObject).onClick = OnClickArtifacBtn;
        }

        if (BlankSpaceButton != null)
        {
            // onPress fires on both press and release and passes true or false;
            // OnClickBlankSpaceBtn acts only on true.
            UIEventListener.Get(BlankSpaceButton.gameObject).onPress = OnClickBlankSpaceBtn;
        }
        if (beliefBtn != null)
        {
            UIEventListener.Get(beliefBtn.gameObject).onClick = OnClickBeliefBtn;
        }
        if (angelSwordBtn != null)
        {
            UIEventListener.Get(angelSwordBtn.gameObject).onClick = OnClickAngelSword;
        }
        if (mountButton != null)
        {
            UIEventListener.Get(mountButton.gameObject).onClick = OnClickMountBtn;
        }
        if (achieveButton != null)
        {
            UIEventListener.Get(achieveButton.gameObject).onClick = OnClickAchieveBtn;
        }
        if (starCraftBtn != null)
        {
            UIEventListener.Get(starCraftBtn.gameObject).onClick = OnClickStarCraft;
        }
        if (wingBtn != null)
        {
            UIEventListener.Get(wingBtn.gameObject).onClick = OnClickWingBtn;
        }
        if (mailBtn != null)
        {
            UIEventListener.Get(mailBtn.gameObject).onClick = OnClickOpenMailWnd;
        }
        if (petBtn != null)
        {
            // Buttons that need nothing beyond opening a window use inline lambdas; the pet button
            // also names the PETDEVOUR sub-window.
            UIEventListener.Get(petBtn.gameObject).onClick = (GameObject obj) =>
            {
                GameCenter.uIMng.SwitchToUI(GUIType.PET, SubGUIType.PETDEVOUR, GUIType.MENU);
            };
        }
        if (entourageBtn != null)
        {
            UIEventListener.Get(entourageBtn.gameObject).onClick = (GameObject obj) =>
            {
                GameCenter.uIMng.SwitchToUI(GUIType.ENTOURAGE_MAIN, GUIType.MENU);
            };
        }
        if (lordRingBtn != null)
        {
            UIEventListener.Get(lordRingBtn.gameObject).onClick = (GameObject obj) =>
            {
                GameCenter.uIMng.SwitchToUI(GUIType.LORDRINGS, GUIType.MENU);
            };
        }
        if (rankBtn != null)
        {
            UIEventListener.Get(rankBtn.gameObject).onClick = (GameObject obj) =>
            {
                GameCenter.uIMng.SwitchToUI(GUIType.RANKING, GUIType.MENU);
            };
        }
        if (friendBtn != null)
        {
            UIEventListener.Get(friendBtn.gameObject).onClick = (GameObject obj) =>
            {
                GameCenter.uIMng.SwitchToUI(GUIType.FRIEND, GUIType.MENU);
            };
        }
        if (campBtn != null)
        {
            UIEventListener.Get(campBtn.gameObject).onClick = (GameObject obj) =>
            {
                // A click is dropped whenever ThisFunctionCanClick returns true; the camp window
                // opens only when it returns false.
                if (GameCenter.mainPlayerMng.ThisFunctionCanClick()) return;
                GameCenter.uIMng.SwitchToUI(GUIType.CAMPJOIN, GUIType.MENU);
            };
        }
        if (guildBtn != null)
        {
            UIEventListener.Get(guildBtn.gameObject).onClick = (GameObject obj) =>
            {
                // With a guild record present the guild main window opens; with MyGuildInfo null
                // the guild creation window opens instead.
                if (GameCenter.guildMng.MyGuildInfo != null)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN, GUIType.MENU);
                }
                else
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.GUILDCREATE, GUIType.MENU);
                }
            };
        }
        // layer and mutualExclusion are settings inherited from GUIBase, fixed here when the
        // component wakes.
        layer = GUIZLayer.NORMALWINDOW;
        mutualExclusion = true;
    }

    /// <summary>
    /// Only the references to the latest copies are cleared here; no copied object is destroyed by
    /// this method.
    /// </summary>
    void OnDisable()
    {
        tempCanDisButton = null;
        tempSprite = null;
    }

    /// <summary>
    /// Each click handler below passes the target window to the UI manager with GUIType.MENU as the
    /// last argument; some also name a sub-window, as this one does with SubGUIType.INFORMATION.
    /// </summary>
    void OnClickPlayerBtn(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.INFORMATION, SubGUIType.INFORMATION, GUIType.MENU);
    }

    void OnClickSkillBtn(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.SKILLUPGRADE, SubGUIType.SKILLUPGRUADE, GUIType.MENU);
    }

    void OnClickSettingBtn(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.SYSTEMSETTING, GUIType.MENU);
    }
    void OnClickSmithyBtn(GameObject obj)
    {
        // CurSelectEquip is reset to null before the switch, so whatever reads it after the STRENG
        // sub-window opens sees no selected equipment.
        GameCenter.inventoryMng.CurSelectEquip = null;
        // Unlike the other handlers this one calls SwitchToSubUI, naming only a sub-window and no
        // top-level GUIType.
        GameCenter.uIMng.SwitchToSubUI(SubGUIType.STRENG, GUIType.MENU);
    }
    void OnClickAngelSword(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.ANGELSWORD, SubGUIType.Choose, GUIType.MENU);
    }
    void OnClickMountBtn(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, GUIType.MENU);
    }

    void OnClickAchieveBtn(GameObject _obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.ACHIEVEMENT, GUIType.MENU);
    }
    void OnClickStarCraft(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.STARCRAFT, GUIType.MENU);
    }

    void OnClickOpenMailWnd(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.MAILBOX, GUIType.MENU);
    }
    void OnClickArtifacBtn(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.ArtifactForge, GUIType.MENU);
    }

    void OnClickBlankSpaceBtn(GameObject _obj, bool _bool)
    {
        // Only the press-down (true) hides the menu; the release that follows does nothing, so one
        // tap hides it once.
        if (_bool)
        {
            GameCenter.uIMng.HideGUI(GUIType.MENU);
        }
    }
    void OnClickBeliefBtn(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.ANCIENTRELIC, GUIType.MENU);
    }

    void OnClickWingBtn(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.WINGWND, SubGUIType.WINGLEVEL, GUIType.MENU);
    }

    #region 公开方法
    /// <summary>
    /// 释放主界面（释放mainfight，new出来的对象）
    /// </summary>
    public void ReleaseMenu()
    {
        // The menu is hidden before the other three windows are requested, in the order map, task,
        // fight, each with GUIType.NONE where the menu's click handlers pass GUIType.MENU.
        GameCenter.uIMng.HideGUI(GUIType.MENU);
        GameCenter.uIMng.SwitchToUI(GUIType.LITTLEMAP, GUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.TASK, GUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.MAINFIGHT, GUIType.NONE);
    }
    #endregion

    #region 私有方法
    /// <summary>
    /// Sets each assigned button's open state straight from IsOpenFun, so unlike SysOpenFunction it
    /// can close a button as well as open one; the entourage, skill and angel-sword checks pass a
    /// second argument of 1.
    /// </summary>
    protected void SetSysOpenFun()
    {
        if (mountButton != null)
        {
            mountButton.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Mount));
        }
        if (beliefBtn != null)
        {
            beliefBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Relic));
        }
        if (entourageBtn != null)
        {
            entourageBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Entourage, 1));
        }
        if (PlayerButton != null)
        {
            PlayerButton.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Role));
        }
        if (SkillButton != null)
        {
            SkillButton.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Skill, 1));
        }
        if (ArtifacBtn != null)
        {
            ArtifacBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Artifact));
        }
        if (SettingButton != null)
        {
            SettingButton.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Setting));
        }
        if (friendBtn != null)
        {
            friendBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Friend));
        }
        if (achieveButton != null)
        {
            achieveButton.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Achievement));
        }
        if (campBtn != null)
        {
            campBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Camp));
        }
        if (guildBtn != null)
        {
            guildBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Union));
        }
        if (rankBtn != null)
        {
            rankBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Rand));
        }
        if (angelSwordBtn != null)
        {
            angelSwordBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.AngelSword, 1));
        }
        if (lordRingBtn != null)
        {
            lordRingBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.MagicRing));
        }
        if (SmithyButton != null)
        {
            SmithyButton.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging));
        }
        if (petBtn != null)
        {
            petBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Pet));
        }
        if (wingBtn != null)
        {
            wingBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.AngelWing));
        }
        if (starCraftBtn != null)
        {
            starCraftBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.StarCraft));
        }
    }

    /// <summary>
    /// 系统开放监听回调方法
    /// </summary>
    /// <param name="ID">开放系统的唯一序列（可以有多个）</param>
    protected void SysOpenFunction(int ID)
    {
        // The event carries a SysOpenRef ID, and its sysId, cast to FunctionType, picks the
        // button. Buttons are only ever set open here; an ID whose type has no case, or whose
        // button is unassigned, changes nothing. Example: an ID whose sysId equals
        // FunctionType.Pet opens petBtn.
        SysOpenRef reff = ConfigMng.Instance.GetSysOpenRef(ID);
        FunctionType type = (FunctionType)reff.sysId;
        switch (type)
        {
            case FunctionType.Mount:
                if (mountButton != null)
                {
                    mountButton.SetOpenState(true);
                }
                break;
            case FunctionType.Relic:
                if (beliefBtn != null)
                {
                    beliefBtn.SetOpenState(true);
                }
                break;
            case FunctionType.Role:
                if (PlayerButton != null)
                {
                    PlayerButton.SetOpenState(true);
                }
                break;
            case FunctionType.Skill:
                if (SkillButton != null)
                {
                    SkillButton.SetOpenState(true);
                }
                break;
            case FunctionType.Artifact:
                if (ArtifacBtn != null)
                {
                    ArtifacBtn.SetOpenState(true);
                }
                break;
            case FunctionType.Entourage:
                if (entourageBtn != null)
                {
                    entourageBtn.SetOpenState(true);
                }
                break;
            case FunctionType.Setting:
                if (SettingButton != null)
                {
                    SettingButton.SetOpenState(true);
                }
                break;
            case FunctionType.Achievement:
                if (achieveButton != null)
                {
                    achieveButton.SetOpenState(true);
                }
                // Achievement is the one case that also asks the achievement manager to refresh
                // its red point after opening the button.
                GameCenter.achievementMng.UpdateAchieveRedPoint();
                break;
            case FunctionType.Friend:
                if (friendBtn != null)
                {
                    friendBtn.SetOpenState(true);
                }
                break;
            case FunctionType.Camp:
                if (campBtn != null)
                {
                    campBtn.SetOpenState(true);
                }
                break;
            case FunctionType.Union:
                if (guildBtn != null)
                {
                    guildBtn.SetOpenState(true);
                }
                break;
            case FunctionType.Rand:
                if (rankBtn != null)
                {
                    rankBtn.SetOpenState(true);
                }
                break;
            case FunctionType.AngelSword:
                if (angelSwordBtn != null)
                {
                    angelSwordBtn.SetOpenState(true);
                }
                break;
            case FunctionType.MagicRing:
                if (lordRingBtn != null)
                {
                    lordRingBtn.SetOpenState(true);
                }
                break;
            case FunctionType.Forging:
                if (SmithyButton != null)
                {
                    SmithyButton.SetOpenState(true);
                }
                break;
            case FunctionType.Pet:
                if (petBtn != null)
                {
                    petBtn.SetOpenState(true);
                }
                break;
            case FunctionType.AngelWing:
                if (wingBtn != null)
                {
                    wingBtn.SetOpenState(true);
                }
                break;
            case FunctionType.StarCraft:
                if (starCraftBtn != null)
                {
                    starCraftBtn.SetOpenState(true);
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 设置红点显示
    /// </summary>
    protected void SetRedPoint()
    {
        // Each dot is the OR of one or more main player tags: the player dot lights when either
        // PEAKLV or FashionUp is set and goes out only when both are clear.
        if (PlayerButton != null)
        {
            PlayerButton.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.PEAKLV) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.FashionUp));
        }
        if (SkillButton != null)
        {
            SkillButton.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Skill) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Mastery));
        }
        if (SmithyButton != null)
        {
            // The smithy dot lights if any one of its five tags is set, and goes out only when all
            // five are clear.
            SmithyButton.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Strenge) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.StarUp) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Inlay)
                || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GemInto) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.EquRecast));
        }
        if (mountButton != null)
        {
            mountButton.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Mount));
        }
        if (beliefBtn != null)
        {
            beliefBtn.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Relic));
        }
        if (achieveButton != null)
        {
            achieveButton.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Achievement));
        }
        if (ArtifacBtn != null)
        {
            ArtifacBtn.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Forge));
        }
        if (wingBtn != null)
        {
            wingBtn.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Wing) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.WingIllusion));
        }
        if (entourageBtn != null)
        {
            entourageBtn.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Entourage));
        }
        if (angelSwordBtn != null)
        {
            // The angel-sword dot also reads AngelSwordCanUp from the angel sword manager, so it
            // can light with both of its tags clear.
            angelSwordBtn.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.MagicStone) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.AngelSwordCluture) || GameCenter.angelSwordMng.AngelSwordCanUp);
        }
        if (starCraftBtn != null)
        {
            starCraftBtn.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.STARCRAFT) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.LotteryStarCraftFree) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.StarCraftTigerMachine));
        }
        if (campBtn != null)
        {
            // The camp dot combines the Camp tag with two flags read from the angel manager, the
            // same manager whose event is bound to this method.
            campBtn.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Camp) || GameCenter.angelMng.angelToggleRed || GameCenter.angelMng.angelJurisdictionRed);
        }
        if (guildBtn != null)
        {
            guildBtn.SetRedPoint(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Union));
        }
    }

    /// <summary>
    /// Example: 3 unread mails set the label text to 3 and show it; 0 sets the text to 0 but hides
    /// the label.
    /// </summary>
    protected void JugeSetMailBoxTip()
    {
        int num = GameCenter.mailBoxMng.MailIsNotReadNum;
        newMailTip.text = num.ToString();
        newMailTip.gameObject.SetActive(num > 0);
    }

    /// <summary>
    /// 实例化一个功能按钮
    /// </summary>
    /// <param name="_obj">原按钮</param>
    protected void InstanceButonGray(CanDisButton _obj)
    {
        // Puts a grey copy in place of a button: the copy takes the original's parent, scale and
        // local position and is forced active and closed, then a shield sprite copy is laid on it.
        tempCanDisButton = Instantiate(_obj) as CanDisButton;
        if (tempCanDisButton != null && _obj != null)
        {
            // The parent is set before localScale and localPosition because those values are
            // relative to the parent; setting them first would place the copy against its old
            // parent.
            tempCanDisButton.transform.parent = _obj.transform.parent;
            tempCanDisButton.gameObject.SetActive(true);
            tempCanDisButton.transform.localScale = _obj.transform.localScale;
            tempCanDisButton.transform.localPosition = _obj.transform.localPosition;
            tempCanDisButton.SetOpenState(false);
        }
        // The shield sprite is parented only when both clones exist, and it is centred on the
        // button copy at unit scale.
        tempSprite = Instantiate(shiledSprite) as UISprite;
        if (tempSprite != null && tempCanDisButton != null)
        {
            tempSprite.transform.parent = tempCanDisButton.transform;
            tempSprite.transform.localScale = Vector3.one;
            tempSprite.transform.localPosition = Vector3.zero;
            tempSprite.gameObject.SetActive(true);    
        }
        // The original is hidden last, so only the grey copy stays visible in the same spot.
        _obj.gameObject.SetActive(false);
    }
    #endregion






}
