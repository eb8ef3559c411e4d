/*
 * Runs the main in-game HUD. Awake attaches click handlers to whichever buttons the prefab
 * assigns, then sends a batch of server requests. HandEvent(true) subscribes to manager events and
 * then runs each refresh once, so every widget matches state the managers already hold before any
 * later event arrives. Update polls ping, clock and the city-exp countdown every 30 frames. Most
 * refresh methods set a button's visibility from a GameCenter manager and then call Reposition on
 * bottomPopNewGrid so the visible buttons are laid out again. Countdowns use UITimer, and their
 * onTimeOut callbacks put the buttons back into their ready state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// HUD window built on GUIBase. The base class calls OnOpen and HandEvent; this class only extends
/// them.
/// </summary>
public class MainFightWnd : GUIBase
{
    /// <summary>
    /// Awake binds its click to the backpack window. SetSysOpenFun and SysOpenFunction set its open
    /// state, and CheckFullBag sets its red point from CanExpansion.
    /// </summary>
    public CanDisButton bagBut; 
    /// <summary>
    /// Shown exactly while the inventory reports IsBagFull; CheckFullBag keeps it in step.
    /// </summary>
    public GameObject fullBagTip;

    /// <summary>
    /// Shortcut to the pet devour page. CheckFullBag shows it only while the bag is full and the
    /// Pet function is open.
    /// </summary>
    public GameObject turnPetWnd;
    /// <summary>
    /// Filled by GetNewEquipment with the first item the backpack scan selects. While it is
    /// visible, CheckFullBag asks it to re-check that item on every backpack update.
    /// </summary>
    public BetterItemTip itemTip;
    public NewSkillTip skillTip;

    public UIButton guildApplyBtn;

    public SysFunctionWnd sysFunWnd;
    /// <summary>
    /// Blinking tween on the ping icon. Update enables it only for ping above 200 ms and sets a
    /// shorter duration, so a faster blink, above 500 ms.
    /// </summary>
    public TweenAlpha pingState;
    public UILabel pingValue;
    public ProgressItemUI progressUI;
    /// <summary>
    /// Detail panel for ping, shown by clicking pingState. Awake binds that click only when both
    /// references are set.
    /// </summary>
    public GameObject pingValueObj;

    public UILabel timeNow;

    public UIButton guildeInvite;
    public GameObject rockerObject;
    public UIButton countryCall;
    /// <summary>
    /// callObj and cdTimer swap visibility in RefreshCallTime: callObj is shown while the call is
    /// ready, and the timer is shown while it cools down.
    /// </summary>
    public GameObject callObj;
    public UITimer cdTimer;
    public GameObject redBoxBtn;
    public GameObject campRedBoxBtn;
    public GameObject friendHistory;
    public UIButton systemFindBackBtn;
    public GameObject guildTeamCopyBtn;
    public GameObject chatBtn;

    public GameObject AbyssBoxPrompt;
    public UITimer DownTime;
    public GameObject LeaveFor;
    public GameObject chargeRedBagBtn;
    public UILabel playerNameLab;
    public UITimer redBagTime;
    /// <summary>
    /// Grid holding the pop-up buttons along the bottom. Reposition is called after toggles so
    /// hidden buttons leave no gaps.
    /// </summary>
    public UIGrid bottomPopNewGrid;
    public GameObject assemblePlayer;
    public UIButton assemblePlayerButton;
    public GameObject newEmailTip;
    public GameObject heroFinishObj;
    public UITimer heroTimer;
    public GameObject behaviorBtn;
    public DartAlongUI dartAlongUI;
    public GameObject playerUpGo;
    public UIButton playerUpBtn;
    public ChangePrpUI changePropUI;
    public GameObject effectGo;
    public GameObject riftBtn;

    /// <summary>
    /// Shown only at level 400 and above, and only while current exp exceeds max exp (see
    /// RefreshPeakGo).
    /// </summary>
    public PeakLvUI peakGo;

    /// <summary>
    /// Slider whose value is the fraction of the city-exp cooldown still remaining; cityExpNum
    /// shows the same remainder as a number.
    /// </summary>
    public UISlider cityExpUI;
    public UILabel cityExpNum;
    /// <summary>
    /// Gates the city-exp block in Update. StartCityExp sets it. EndCityExp clears it, and Update
    /// also clears it once the remaining time reaches zero.
    /// </summary>
    private bool isStartCityExp = false;
    public GameObject adventureMallBtn;
    public UITimer adventureMallTimes;

    public GameObject fireReverlryActBtn;

    public GameObject dimondWheelBtn;

    public CharacterWnd characterWnd;

    /// <summary>
    /// Reset at the start of every GetNewEquipments scan. Set when the player's BuffList holds a
    /// buff with type id 20002, which blocks add_buff items from being suggested for the rest of
    /// that scan.
    /// </summary>
    private bool isHasbuff;

    private void Awake()
    {
        uiDontDestroy = true;
        // Each listener is attached only when its reference is assigned, so any of these buttons
        // may be left empty in a prefab variant.
        if (bagBut != null)
        {
            UIEventListener.Get(bagBut.gameObject).onClick = TurnToBagWnd;
        }
        if(turnPetWnd != null)
        {
            UIEventListener.Get(turnPetWnd).onClick = TurnToPetWnd;
        }
        if (countryCall != null)
        {
            UIEventListener.Get(countryCall.gameObject).onClick = CallEverybody;
        }
        if (systemFindBackBtn != null)
        {
            UIEventListener.Get(systemFindBackBtn.gameObject).onClick = OnClickSystemFindBack;
        }
        if (AbyssBoxPrompt != null)
        {
            UIEventListener.Get(AbyssBoxPrompt.gameObject).onClick = OpenPrompt;
        }
        // The click target is pingState's object while the handler shows pingValueObj, so both
        // must be set; OnClickPing uses pingValueObj without a null check.
        if (pingValueObj != null && pingState != null)
        {
            UIEventListener.Get(pingState.gameObject).onClick = OnClickPing;
        }
        if (guildApplyBtn != null)
        {
            UIEventListener.Get(guildApplyBtn.gameObject).onClick = TurnToGuildApply;
        }
        if (guildeInvite != null)
        {
            UIEventListener.Get(guildeInvite.gameObject).onClick = TurnToGuildInvited;
        }
        if (redBoxBtn != null)
        {
            UIEventListener.Get(redBoxBtn.gameObject).onClick = OnClickRedBox;
        }
        if (campRedBoxBtn != null)
        {
            UIEventListener.Get(campRedBoxBtn.gameObject).onClick = OnClickCampRedBox;
        }
        if (guildTeamCopyBtn != null)
        {
            UIEventListener.Get(guildTeamCopyBtn.gameObject).onClick = OnClickTeamCopy;
        }
        if (friendHistory != null)
        {
            UIEventListener.Get(friendHistory.gameObject).onClick = OnClickFriendHietory;
        }
        if (chatBtn != null)
        {
            UIEventListener.Get(chatBtn).onClick = OnClickChat;
        }
        if (chargeRedBagBtn != null)
            UIEventListener.Get(chargeRedBagBtn.gameObject).onClick = OnClickRechargeRedBag;
        if (assemblePlayerButton != null)
        {
            UIEventListener.Get(assemblePlayerButton.gameObject).onClick = OnAssemblePlayerButtonClick;
        }
        if (playerUpBtn != null)
        {
            UIEventListener.Get(playerUpBtn.gameObject).onClick = OnClickPlayerUpBtn;
        }
        if (newEmailTip != null)
        {
            UIEventListener.Get(newEmailTip).onClick = OpenEmail;
        }

        if (riftBtn != null)
        {
            UIEventListener.Get(riftBtn).onClick = OnClickRiftBtn;
        }

        if (heroFinishObj != null)
        {
            UIEventListener.Get(heroFinishObj).onClick = OnClickHeroFinish;
        }

        if (behaviorBtn != null)
        {
            UIEventListener.Get(behaviorBtn).onClick = OnClickBehavior;
        }

        if (adventureMallBtn != null)
        {
            UIEventListener.Get(adventureMallBtn.gameObject).onClick = OnClickAdventureMall;
        }

        if (fireReverlryActBtn != null)
        {
            UIEventListener.Get(fireReverlryActBtn).onClick = OnClickFireReverlryActBtn;
        }

        if (dimondWheelBtn != null)
        {
            UIEventListener.Get(dimondWheelBtn).onClick = OnClickDimondWheelBtn;
        }

        // Runs after all listeners are attached. RefreshRocker calls it again after each
        // successful scene change, so these requests repeat per scene.
        C2SUpdate();
    }

    /// <summary>
    /// Sends the requests whose replies arrive through the manager events that HandEvent binds. It
    /// only sends; results reach the UI later through those events.
    /// </summary>
    private void C2SUpdate()
    {
        GameCenter.changeLineMng.C2S_RequestLineDate();

        GameCenter.heroExpeditionMng.C2S_AskHeroTask(2ul);

        // The ride-change and offline-reward requests go out only while mountMng.IsFirst is true;
        // this method never clears that flag.
        if (GameCenter.mountMng.IsFirst)
        {
            GameCenter.mountMng.C2S_ChangeWalk();
            GameCenter.mainPlayerMng.C2S_AskOffLineReward();
        }
        // Guild team info is requested only for players already in a guild; OnClickTeamCopy has
        // its own one-shot request for the same data.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedGuild)
        {
            GameCenter.guildMng.C2S_RequestGuildTeamInfo();
        }
        GameCenter.campMng.C2S_AskCountryWarTime();
        GameCenter.angelMng.C2S_AskJurisd();
        // Wing data is requested only when the AngelWing function is open and the wing manager
        // still reports that its first request is pending.
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.AngelWing) && GameCenter.wingMng.isFirstC2SGetWingData)
        {
            GameCenter.wingMng.C2S_GetWingAlldata();
        }
    }

    /// <summary>
    /// All three blocks run on the same frames, those where frameCount is divisible by 30, which is
    /// about twice a second at 60 fps.
    /// </summary>
    void Update()
    {
        if (Time.frameCount % 30 == 0 && pingState != null && pingValue != null)
        {
            // Ping in milliseconds as tracked by GameCenter. The label shows the raw number and
            // the colour gives the band.
            long ping = GameCenter.instance.NetDelayTime;
			pingValue.text = ping.ToString(); 
            // Bands: up to 200 is green, level 5, no blink. 201 to 500 is yellow, level 3, blink
            // every 0.5 s. Above 500 is red, level 1, blink every 0.25 s. For example, 350 gives
            // yellow and 3.
            if (ping <= 200)
            {
                pingState.enabled = false;
                pingValue.color = Color.green;
                progressUI.SetValue(5);
            }
            else if (ping > 200)
            {
                pingState.enabled = true;
                if (ping > 500)
                {
                    pingState.duration = 0.25f;
                    pingValue.color = Color.red;
                    progressUI.SetValue(1);
                }
                else
                {
                    pingState.duration = 0.5f;
                    pingValue.color = Color.yellow;
                    progressUI.SetValue(3);
                }
            }
        }       
        if (Time.frameCount % 30 == 0 && timeNow != null)
        {
            timeNow.text = GameCenter.mainPlayerMng.TimeNow;
        }
        // Runs only between StartCityExp and the countdown's end; the cityExpUI null test here
        // also covers the later uses in this block.
        if (Time.frameCount % 30 == 0 && cityExpUI != null && isStartCityExp)
        {
            // Remaining cooldown is the stored end time minus the current time. For example,
            // curColdTime 1000 and CurTime 940 give 60; with allColdTime 120 the slider shows 0.5.
            int residueTime = GameCenter.inventoryMng.curColdTime - GameCenter.mainPlayerMng.CurTime;
            if (residueTime > 0)
            {
                if (cityExpNum != null)
                    cityExpNum.text = residueTime.ToString();
                if (cityExpUI != null)
                {
                    cityExpUI.gameObject.SetActive(true);
                    // The division is done in floats, so an allColdTime of 0 yields infinity or
                    // NaN rather than throwing.
                    cityExpUI.value = (float)residueTime/((float)GameCenter.inventoryMng.allColdTime);
                }
            }
            else
            {
                // When the remainder is zero or less, the block clears the inventory flag, hides
                // the slider and drops isStartCityExp, so it stays idle until the next
                // StartCityExp.
                GameCenter.inventoryMng.SetIsCityExp(false);
                if (cityExpUI != null)
                    cityExpUI.gameObject.SetActive(false);
                isStartCityExp = false;
            }
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The character panel on the main screen opens with it and stays open while it is hidden.
        if (characterWnd != null) characterWnd.OpenUI();
    }

    /// <summary>
    /// With _bind true, subscribes to every manager event this HUD reacts to and then refreshes all
    /// widgets once. With false, it removes the same handlers. The base call runs first either way.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.inventoryMng.OnBetterEquip += GetNewEquipments;
            // Both a better-equipment notice and a change of the equipped Dimensity item re-run
            // the same backpack scan.
            GameCenter.angelSwordMng.OnDimensityIdUpdate += GetNewEquipments;
            GameCenter.skillMng.OnGetNewSkill += GetNewSkill;
            GameCenter.inventoryMng.OnBackpackUpdate += CheckFullBag;
            GameCenter.systemFindBackMng.OnSystemFindBackItemInfoUpdate += CheckNoFindBack;
            // The find-back list is requested right after subscribing, so the reply reaches
            // CheckNoFindBack and sets the button.
            GameCenter.systemFindBackMng.C2S_ApplySystemFindBackInfoList();
            GameCenter.mainPlayerMng.UpdateOpenFun += SysOpenFunction;
            GameCenter.mainPlayerMng.DoOpenFun += NewSysOpenFun;
            GameCenter.guildMng.OnTipChangeEvent += CheckGuildMember;
            GameCenter.guildMng.OnGetNewMemberEvent += CheckGuildMember;
            GameCenter.sceneMng.SceneStateChange += RefreshRocker;
            GameCenter.angelMng.OnCallTogetherToLeaderEvent += RefreshCallTime;
            GameCenter.guildMng.UpdateInvitedDataEvent += SetGuildeInviteBtn;
            GameCenter.campRedBagMng.OnHasNewRedBag += CampRedBoxPop;
            GameCenter.campRedBagMng.OnRefreshRedBag += RefCampRedBoxBtn;
            GameCenter.guildMng.OnGetDungeonPlayerEvent += RefGuildTeamCopyBtn;
            GameCenter.guildMng.GuildeOperatorEvent += RefGuildTeamCopyBtn;
            GameCenter.newMyFriendMng.OnGotNewFriend += OnGotNewFriend;
            GameCenter.abyssBoxMng.AbyssBoxInformationShow += ExistAbyssBox;
            GameCenter.rechargeMng.OnRechargeRedBagEvent += RefChargeRedBag;
            GameCenter.angelMng.OnCallTogetherToPlayerEvent += OnAssemblePlayer;
            // These two guild events are reached through mainPlayerMng.guildMng, unlike the
            // earlier guild events bound on GameCenter.guildMng.
            GameCenter.mainPlayerMng.guildMng.OnUpdateMemberEvent += SetGuildeInviteBtn;
            GameCenter.mainPlayerMng.guildMng.OnHaveNewGuildRedBagEvent += RefRedBoxBtn;

            GameCenter.mainPlayerMng.OnGetPlayerStageEvent += RefreshChangePropUI;
            GameCenter.mainPlayerMng.OnGetPlayerUpEvent += RefreshChangePropUI;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshBaseDate;

            GameCenter.taskMng.OnFinshPostTaskEvent += OpenPostWnd;

            GameCenter.mailBoxMng.DeleteMailItemSuccessEvent += RefreshNewEmailTip;
            GameCenter.mailBoxMng.ContainerMailIsnotRewardEvent += RefreshNewEmailTip;
            GameCenter.mailBoxMng.SelectMailItemEvent += RefreshNewEmailTip;

            GameCenter.dartMng.OnGetDartCarAlongInfoEvent += OpenDartAlongUIFromService;

            GameCenter.teamMng.onTeammateUpdateEvent += RefreshRiftBtn;

            GameCenter.inventoryMng.StartCityExpEvent += StartCityExp;
            GameCenter.inventoryMng.EndCityExpEvent += EndCityExp;

            GameCenter.heroExpeditionMng.OnGetDoingTaskEvent += RefreshHeroFinish;

            GameCenter.messageMng.OnMessageBehaviorUpdate += RefreshBehavior;

            GameCenter.mallMng.OnAdventureStoreUpdate += RefAdventureMall;

            GameCenter.gmActivityMng.OnGetFireRevelryActData += RefreshFireAct;

            GameCenter.gmActivityMng.OnGetDimondWheelDataEvent += RefreshDimondWheel;

            // Initial pass: events report only later changes, so each widget is first brought up
            // to date from state the managers already hold.
            RefreshCallTime();
            CheckFullBag();
            SetSysOpenFun();
            // Replays the function-open id the player manager currently holds; an id of 0 makes
            // NewSysOpenFun return at once.
            NewSysOpenFun(GameCenter.mainPlayerMng.SysFunOpenID);
            CheckGuildMember();
            SetGuildeInviteBtn();
            RefGuildTeamCopyBtn();
            RefChargeRedBag();
            ExistAbyssBox();
            // CheckNoFindBack ignores both arguments, so zeros are enough for the initial check.
            CheckNoFindBack(0, 0);
            RefreshChangePropUI();
            OpenDartAlongUI();
            RefreshNewEmailTip();
            RefCampRedBoxBtn();
            RefreshRiftBtn();
            RefreshBehavior();
            RefAdventureMall();
            RefreshPeakGo();
            RefreshFireAct();
            RefreshDimondWheel();
        }
        else
        {
            GameCenter.inventoryMng.OnBetterEquip -= GetNewEquipments;
            GameCenter.angelSwordMng.OnDimensityIdUpdate -= GetNewEquipments;
            GameCenter.skillMng.OnGetNewSkill -= GetNewSkill;
            GameCenter.inventoryMng.OnBackpackUpdate -= CheckFullBag;
            GameCenter.mainPlayerMng.UpdateOpenFun -= SysOpenFunction;
            GameCenter.mainPlayerMng.DoOpenFun -= NewSysOpenFun;
            GameCenter.guildMng.OnTipChangeEvent -= CheckGuildMember;
            GameCenter.guildMng.OnGetNewMemberEvent -= CheckGuildMember;
            GameCenter.angelMng.OnCallTogetherToLeaderEvent -= RefreshCallTime;
            GameCenter.sceneMng.SceneStateChange -= RefreshRocker;
            GameCenter.guildMng.UpdateInvitedDataEvent -= SetGuildeInviteBtn;
            GameCenter.campRedBagMng.OnHasNewRedBag -= CampRedBoxPop;
            GameCenter.campRedBagMng.OnRefreshRedBag -= RefCampRedBoxBtn;
            GameCenter.guildMng.OnGetDungeonPlayerEvent -= RefGuildTeamCopyBtn;
            GameCenter.guildMng.GuildeOperatorEvent -= RefGuildTeamCopyBtn;
            GameCenter.newMyFriendMng.OnGotNewFriend -= OnGotNewFriend;
            GameCenter.systemFindBackMng.OnSystemFindBackItemInfoUpdate -= CheckNoFindBack;
            GameCenter.abyssBoxMng.AbyssBoxInformationShow -= ExistAbyssBox;
            GameCenter.rechargeMng.OnRechargeRedBagEvent -= RefChargeRedBag;
            GameCenter.angelMng.OnCallTogetherToPlayerEvent -= OnAssemblePlayer;

            GameCenter.mainPlayerMng.OnGetPlayerStageEvent -= RefreshChangePropUI;
            GameCenter.mainPlayerMng.OnGetPlayerUpEvent -= RefreshChangePropUI;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshBaseDate;

            GameCenter.mainPlayerMng.guildMng.OnUpdateMemberEvent -= SetGuildeInviteBtn;
            GameCenter.taskMng.OnFinshPostTaskEvent -= OpenPostWnd;
            GameCenter.mainPlayerMng.guildMng.OnHaveNewGuildRedBagEvent -= RefRedBoxBtn;

            GameCenter.mailBoxMng.DeleteMailItemSuccessEvent -= RefreshNewEmailTip;
            GameCenter.mailBoxMng.ContainerMailIsnotRewardEvent -= RefreshNewEmailTip;
            GameCenter.mailBoxMng.SelectMailItemEvent -= RefreshNewEmailTip;

            GameCenter.dartMng.OnGetDartCarAlongInfoEvent -= OpenDartAlongUIFromService;

            GameCenter.teamMng.onTeammateUpdateEvent -= RefreshRiftBtn;

            GameCenter.inventoryMng.StartCityExpEvent -= StartCityExp;
            GameCenter.inventoryMng.EndCityExpEvent -= EndCityExp;

            GameCenter.heroExpeditionMng.OnGetDoingTaskEvent -= RefreshHeroFinish;

            GameCenter.messageMng.OnMessageBehaviorUpdate -= RefreshBehavior;

            GameCenter.mallMng.OnAdventureStoreUpdate -= RefAdventureMall;

            GameCenter.gmActivityMng.OnGetFireRevelryActData -= RefreshFireAct;

            GameCenter.gmActivityMng.OnGetDimondWheelDataEvent -= RefreshDimondWheel;
        }
    }

    /// <summary>
    /// Bound to SceneStateChange. The joystick is shown or hidden by the flag, and only a
    /// successful change re-checks the camp call button and re-sends the C2SUpdate requests for the
    /// new scene.
    /// </summary>
    void RefreshRocker(bool _sucess)
    {
        if (rockerObject != null)
        {
            rockerObject.SetActive(_sucess);
        }
        if (_sucess)
        {
            RefreshCallTime();
            C2SUpdate();
        }
    }

    void TurnToGuildApply(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN, SubGUIType.GuildMember);
    }

    void TurnToGuildInvited(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.GUILDEINVITED);
    }

    void TurnToBagWnd(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.BACKPACK);
    }

    void TurnToPetWnd(GameObject obj)
    {
        // Sets the devour flag before switching windows. CheckFullBag clears it again once the bag
        // is no longer full.
        GameCenter.petMng.isOpenDeviur = true;
        GameCenter.uIMng.SwitchToUI(GUIType.PET, SubGUIType.PETDEVOUR);
    }

    void CallEverybody(GameObject obj)
    {
        // Diamonds and bound diamonds count together against 100. For example, 60 + 30 = 90 shows
        // client message 137, whose callback opens recharge; 60 + 40 = 100 opens the call window
        // directly.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount + GameCenter.mainPlayerMng.MainPlayerInfo.BindDiamondCount < 100)
        {
            GameCenter.messageMng.AddClientMsg(137, (a) =>
            {
                GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE);
            });
        }
        else
        {
            GameCenter.uIMng.SwitchToUI(GUIType.CALLEDCAMP);
        }
    }

    /// <summary>
    /// Unsubscribes CheckNoFindBack first, so the reply to the request sent below cannot show the
    /// button again. CloseFindBack then removes the button for the rest of this window's life.
    /// </summary>
    void OnClickSystemFindBack(GameObject obj)
    {
        GameCenter.systemFindBackMng.OnSystemFindBackItemInfoUpdate -= CheckNoFindBack;
        CloseFindBack();
        GameCenter.systemFindBackMng.C2S_ApplySystemFindBackInfoList();
        GameCenter.randomChestMng.JacketPotOpenType = JacketPotType.SYSTEMFINDBACK;
        GameCenter.uIMng.SwitchToUI(GUIType.GROWBOOK, SubGUIType.FINDBACKWND);
    }

    void OnClickPing(GameObject _obj)
    {
        pingValueObj.SetActive(true);
    }

    /// <summary>
    /// The guild red box button is hidden on click before switching; RefRedBoxBtn shows it again on
    /// the next new-red-bag event.
    /// </summary>
    void OnClickRedBox(GameObject _obj)
    {
        if(redBoxBtn != null)
        {
            redBoxBtn.SetActive(false);
        }
        GameCenter.uIMng.SwitchToUI(GUIType.GUILDREDBOX);
    }

    /// <summary>
    /// Awake binds this only when campRedBoxBtn is set, which is why the hide here needs no null
    /// check.
    /// </summary>
    void OnClickCampRedBox(GameObject _obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.CAMPREDBAG);
        campRedBoxBtn.SetActive(false);
    }

    void OnClickChat(GameObject _obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.CHAT);
    }

    void OnClickFriendHietory(GameObject _obj)
    {
        // An open friend window is hidden first so the history window replaces it.
        if (GameCenter.uIMng.GetGui<NewFriendMainWnd>(string.Empty) != null)
        {
            GameCenter.uIMng.HideGUI(GUIType.FRIEND);
        }
        GameCenter.uIMng.SwitchToUI(GUIType.HISTORYITEMS);
        // Clearing HasHistory keeps OnGotNewFriend from re-showing the button until the friend
        // manager sets the flag again.
        GameCenter.newMyFriendMng.HasHistory = false;
        if (friendHistory != null)
        {
            friendHistory.SetActive(false);
        }
    }

    /// <summary>
    /// Team info is requested on the first click only, by flipping FirstRequestTeamInfo. Chairmen
    /// and vice-chairmen then get the apply window and every other position gets the player window.
    /// </summary>
    void OnClickTeamCopy(GameObject _obj)
    {
        if(GameCenter.guildMng.FirstRequestTeamInfo)
        {
            GameCenter.guildMng.FirstRequestTeamInfo = false;
            GameCenter.guildMng.C2S_RequestGuildTeamInfo();
        }

        if (GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.CHAIRMAN || GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.VICECHAIRMAN)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.GUILDDUNGEONAPPLY);
        }
        else
        {
            GameCenter.uIMng.SwitchToUI(GUIType.GUILDDUNGEONPLAYER);
        }
    }

    void OnClickRechargeRedBag(GameObject _obj)
    {
        // Does nothing unless a recharge red bag is pending. It sends the claim with the stored
        // id, hides the button and clears the flag, so a repeat click sends nothing.
        if (GameCenter.rechargeMng.HasChargeRedBag)
        {
            GameCenter.rechargeMng.C2S_ReqRechargeRedBag(GameCenter.rechargeMng.RechargeRedId);
            if (chargeRedBagBtn != null)
            {
                chargeRedBagBtn.SetActive(false);
            }
            GameCenter.rechargeMng.HasChargeRedBag = false;
        }
    }

    public void OpenPrompt(GameObject _obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.ABYSSBOX);
    }

    public void OpenEmail(GameObject _obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.MAILBOX);
    }

    void OnClickRiftBtn(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.BIGRIFTTEAMWND);
    }

    /// <summary>
    /// Walks the main player to the NPC with the fixed id 520020.
    /// </summary>
    void OnClickHeroFinish(GameObject go)
    {
        GameCenter.curMainPlayer.GoTraceNPC(520020);
    }

    void OnClickBehavior(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.MESSAGEBEHAVIOR);
    }

    /// <summary>
    /// The call button is shown only in a COUNTRYWARFIELD scene for a player whose CampLeaderID is
    /// CAMP_OFFICE_LEADER. countryCall, callObj and cdTimer are used without null checks here, so
    /// the prefab must assign them.
    /// </summary>
    void RefreshCallTime()
    {
        if (GameCenter.curGameStage.SceneType != SceneType.COUNTRYWARFIELD || GameCenter.mainPlayerMng.MainPlayerInfo.CampLeaderID != CampLeaderTag.CAMP_OFFICE_LEADER)
        {
            countryCall.gameObject.SetActive(false);
        }
        else
        {
            countryCall.gameObject.SetActive(true);
            if (bottomPopNewGrid != null)
                bottomPopNewGrid.Reposition();
            // The cooldown is truncated to whole seconds. For example, cd 45 at realtime 1000.4
            // gives a timer target of 1045; when that passes, onTimeOut re-enables the button and
            // shows callObj.
            int cd = (int)GameCenter.angelMng.CurJurisInfo.cdtime;
            if (cd == 0)
            {
                countryCall.isEnabled = true;
                callObj.SetActive(true);
                cdTimer.gameObject.SetActive(false);
            }
            else
            {
                countryCall.isEnabled = false;
                callObj.SetActive(false);
                cdTimer.gameObject.SetActive(true);
                cdTimer.StartTimer(cd + (int)Time.realtimeSinceStartup);
                cdTimer.onTimeOut = delegate (GameObject x) {
                    countryCall.isEnabled = true;
                    callObj.SetActive(true);
                    cdTimer.gameObject.SetActive(false);
                };
            }
        }        
    }

	/// <summary>
	/// Runs on every backpack update as well as on bind. It sets the full-bag tip, the pet shortcut
	/// and the bag red point from the inventory's current state.
	/// </summary>
	void CheckFullBag()
    {
        if (fullBagTip != null)
        {
            fullBagTip.gameObject.SetActive(GameCenter.inventoryMng.IsBagFull);
        }
        // Only a visible item tip is asked to re-check, so a tip that is already closed is left
        // alone.
        if (itemTip != null && itemTip.gameObject.activeSelf)
        {
            itemTip.CheckItemHadUse();
        }
        // When the bag is not full, the pet shortcut is hidden and the devour flag set by
        // TurnToPetWnd is reset.
        if (GameCenter.inventoryMng.IsBagFull)
        {
            if(turnPetWnd != null)
            {
                turnPetWnd.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Pet));
            }
        }
        else
        {
            if (turnPetWnd != null)
            {
                turnPetWnd.SetActive(false);
            }
            GameCenter.petMng.isOpenDeviur = false;
        }
        if(bagBut != null && bagBut)
        {
            bagBut.SetRedPoint(GameCenter.inventoryMng.CanExpansion);
        }
    }

    /// <summary>
    /// Both parameters are unused. The button's visibility depends only on whether totalInfoList
    /// has entries, and the grid is re-laid out only when the button appears.
    /// </summary>
    void CheckNoFindBack(int x,int y)
    {
        if (GameCenter.systemFindBackMng.totalInfoList.Count == 0)
        {
            if (systemFindBackBtn != null)
                systemFindBackBtn.gameObject.SetActive(false);
        }
        else
        {
            if (systemFindBackBtn != null)
            {
                systemFindBackBtn.gameObject.SetActive(true);
                if (bottomPopNewGrid != null)
                    bottomPopNewGrid.Reposition();
            }
        }
    }

    /// <summary>
    /// activeSelf is false straight after SetActive(false), so the branch always runs. Destroy
    /// receives the UIButton component, so the component is removed while its game object stays
    /// inactive, and the field is nulled for the null checks in CheckNoFindBack.
    /// </summary>
    void CloseFindBack()
    {
        systemFindBackBtn.gameObject.SetActive(false);
        if (systemFindBackBtn.gameObject.activeSelf == false)
        {
            Destroy(systemFindBackBtn);
            systemFindBackBtn = null;
        }
    }

    /// <summary>
    /// Walks the backpack and stops at the first item that qualifies, handing it to
    /// GetNewEquipment. That method applies its own filters and may show nothing, and the scan does
    /// not go on to later items. Which item wins depends on dictionary enumeration order.
    /// </summary>
    void GetNewEquipments()
    {
        isHasbuff = false;
        foreach (int key in GameCenter.inventoryMng.BackPackDictionary.Keys)
        {
            EquipmentInfo equipInfo = GameCenter.inventoryMng.BackPackDictionary[key];
            if (equipInfo != null)
            {
                // Items not flagged IsCanTip are skipped before any other test.
                if (!equipInfo.IsCanTip)
                {
                    continue;
                }
                // A Dimensity item qualifies only if its BaseGS beats the current Dimensity
                // fighting value, it is not the equipped one, and some Dimensity item is already
                // equipped (nonzero id).
                if (equipInfo.Slot == EquipSlot.Dimensity)
                {
                    if (GameCenter.angelSwordMng.DimensityFighting < equipInfo.BaseGS &&
                        GameCenter.angelSwordMng.DimensityId != equipInfo.EID &&
                        GameCenter.angelSwordMng.DimensityId != 0
                        )
                    {
                        GetNewEquipment(equipInfo);
                        break;
                    }
                }
                else if (equipInfo.Slot != EquipSlot.None ||
                    equipInfo.Family == EquipmentFamily.CONSUMABLES ||
                    (equipInfo.Family == EquipmentFamily.VIPCARD && (equipInfo.NeedProf == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || equipInfo.NeedProf == 0))
                    )  // 装备 激活道具
                {
                    // Only items the player's level allows and whose CountTime is zero or less go
                    // further.
                    if (equipInfo.UseReqLevel <= GameCenter.mainPlayerMng.MainPlayerInfo.Level && equipInfo.CountTime <= 0)
                    {
                        // A buff item qualifies only if the player lacks buff type 20002. Once
                        // that buff is found, isHasbuff stays true for the remaining items of this
                        // scan.
                        if (equipInfo.ActionType == EquipActionType.add_buff)
                        {                      
                            foreach (int keys in GameCenter.mainPlayerMng.MainPlayerInfo.BuffList.Keys)
                            {
                                BuffInfo buff = GameCenter.mainPlayerMng.MainPlayerInfo.BuffList[keys] as BuffInfo;
                                if (buff.BuffTypeID == 20002)
                                {
                                    isHasbuff = true;
                                }
                            }

                            if (!isHasbuff)
                            {
                                GetNewEquipment(equipInfo);
                                break;
                            }
                        }
                        else
                        {
                            // Other items qualify when their slot is empty, or when they beat the
                            // equipped item and their SuitID is not lower than its SuitID.
                            if (!GameCenter.inventoryMng.EquipDictionary.ContainsKey(equipInfo.Slot))
                            {
                                GetNewEquipment(equipInfo);
                                break;
                            }
                            else if (equipInfo.IsBetter(GameCenter.inventoryMng.EquipDictionary[equipInfo.Slot]) && equipInfo.SuitID >= GameCenter.inventoryMng.EquipDictionary[equipInfo.Slot].SuitID)
                            {
                                GetNewEquipment(equipInfo);                               
                                break;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Final filter before the tip opens. Nothing is shown when the Bag function level 1 is closed,
    /// for item 1831, or for add_dress items. It shows for an empty slot whose class check passes,
    /// for a better item with equal or higher suit, or for OldSort 203, or 305 within level, unless
    /// that item is still counting down. Anything else shows nothing.
    /// </summary>
    void GetNewEquipment(EquipmentInfo equipInfo)
    {
        if (!GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Bag, 1) || equipInfo.EID == 1831 || equipInfo.ActionType == EquipActionType.add_dress)
        {
            return;
        }
        if (equipInfo.Slot != EquipSlot.None && !GameCenter.inventoryMng.EquipDictionary.ContainsKey(equipInfo.Slot) && InventoryUtility.CheckClass(equipInfo, GameCenter.curMainPlayer.Prof))
        {
            if (itemTip != null)
            {
                itemTip.gameObject.SetActive(true);
                itemTip.FillNewItem(equipInfo);
            }
            return;
        }
        else if (equipInfo.Slot != EquipSlot.None && GameCenter.inventoryMng.EquipDictionary.ContainsKey(equipInfo.Slot) && equipInfo.IsBetter(GameCenter.inventoryMng.EquipDictionary[equipInfo.Slot])
              && equipInfo.SuitID >= GameCenter.inventoryMng.EquipDictionary[equipInfo.Slot].SuitID)
        {
            if (itemTip != null)
            {
                itemTip.gameObject.SetActive(true);
                itemTip.FillNewItem(equipInfo);
            }
            return;
        }
        else if (equipInfo.OldSort == 203 || (equipInfo.OldSort == 305 && equipInfo.UseReqLevel <= GameCenter.curMainPlayer.actorInfo.Level))
        {
            if (equipInfo.IsNeedCountTime && equipInfo.CountTime > 0)
            {
                return;
            }
            if (itemTip != null)
            {
                itemTip.gameObject.SetActive(true);
                itemTip.FillNewItem(equipInfo);
            }
            return;
        }
    }

    /// <summary>
    /// The apply button appears only when Union is open, the player has a guild, there are new
    /// members or a pending tip, approval authority is nonzero, and the position is above MEMBER.
    /// guildApplyBtn is used without null checks.
    /// </summary>
    void CheckGuildMember()
    {
        if (!GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Union) || GameCenter.guildMng.MyGuildInfo == null)
        {
            guildApplyBtn.gameObject.SetActive(false);
            return;
        }
        if (GameCenter.guildMng.MyGuildInfo.NewMemberList.Count != 0 || GameCenter.guildMng.NewMemberTip)
        {
            if (GameCenter.guildMng.MyGuildInfo.Authority.approval == 0 || GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.MEMBER)
            {
                guildApplyBtn.gameObject.SetActive(false);
            }
            else
            {
                guildApplyBtn.gameObject.SetActive(true);
                if (bottomPopNewGrid != null)
                    bottomPopNewGrid.Reposition();
            }
        }
        else
        {
            guildApplyBtn.gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// A null skill or an unassigned tip is ignored; otherwise the tip is shown and filled with the
	/// new skill.
	/// </summary>
	void GetNewSkill(SkillInfo skillInfo)
    {
        if (skillTip != null && skillInfo != null)
        {
            skillTip.gameObject.SetActive(true);
            skillTip.FillSkillInfo(skillInfo);
        }
    }

    /// <summary>
    /// Whether the current scene has an abyss box is decided by a config lookup on the scene id.
    /// Only such scenes show the prompt and start its countdown; AbyssBoxPrompt must be assigned.
    /// </summary>
    public void ExistAbyssBox()
    {
        int curSceneID = GameCenter.mainPlayerMng.MainPlayerInfo.SceneID;
        if (ConfigMng.Instance.GetAbyssBoxRefBySceneID(curSceneID) != null)
        {
            AbyssBoxPrompt.SetActive(true);
            RefreshTime();
        }
        else
        {
            AbyssBoxPrompt.SetActive(false);
        }

        if (bottomPopNewGrid != null)
            bottomPopNewGrid.Reposition();
    }

    /// <summary>
    /// With time left, shows the countdown and hides LeaveFor, then targets one second early. For
    /// example, BoxRefTime 30 at realtime 500.7 gives 529. The timer's target is stored back as
    /// BoxInfoTime; with no time left BoxInfoTime becomes 0 and the prompt switches straight to
    /// LeaveFor.
    /// </summary>
    public void RefreshTime()
    {
        if (GameCenter.abyssBoxMng.BoxRefTime > 0)
        {
            int tempTime = GameCenter.abyssBoxMng.BoxRefTime;
            if (!DownTime.gameObject.activeSelf)
            {
                DownTime.gameObject.SetActive(true);
                LeaveFor.SetActive(false);
            }
            DownTime.StartTimer(tempTime - 1 + (int)Time.realtimeSinceStartup);
            DownTime.onTimeOut = delegate (GameObject x)
            {
                OutTime();
            };
            GameCenter.abyssBoxMng.BoxInfoTime = DownTime.GetTargetTime();
        }
        else
        {
            GameCenter.abyssBoxMng.BoxInfoTime = 0;
            OutTime();
        }
    }

    /// <summary>
    /// Hides the countdown and shows LeaveFor; it is reached both from the timer's timeout and
    /// directly when no refresh time remains.
    /// </summary>
    public void OutTime()
    {
        DownTime.gameObject.SetActive(false);
        if (!LeaveFor.activeSelf)
        {
            LeaveFor.SetActive(true);
        }
        else
        {
        }
    }

    /// <summary>
    /// Maps the opened config id to a FunctionType through its sysId, so the id must resolve in
    /// config because the result is used without a check. Bag enables the bag button and Role
    /// re-checks the stage-up button; other types are ignored here.
    /// </summary>
    protected void SysOpenFunction(int ID)
    {
        FunctionType typeID = (FunctionType)ConfigMng.Instance.GetSysOpenRef(ID).sysId;
        if (typeID == FunctionType.Bag)
        {
            if (bagBut != null)
            {
                bagBut.SetOpenState(true);
            }
        }
        else if(typeID == FunctionType.Role)
        {
            RefreshChangePropUI();
        }
    }

    protected void SetSysOpenFun()
    {
        if (bagBut != null)
        {
            bagBut.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Bag, 1));
        }
    }

    /// <summary>
    /// Ignored for id 0, a missing tip window or a dungeon scene. A nonzero guildId first switches
    /// to GUIType.NONE. A nonzero position hides the box reward and shows the tip for this id;
    /// otherwise the id is finished at once and a nonzero guildId is handed to the newbie guide.
    /// </summary>
    protected void NewSysOpenFun(int ID)
    {
        if (ID == 0 || sysFunWnd == null || GameCenter.curGameStage.SceneType == SceneType.DUNGEONS)
        {
            return;
        }
        SysOpenRef sysRef = ConfigMng.Instance.GetSysOpenRef(ID);
        if (sysRef != null)
        {
            if(sysRef.guildId != 0)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.NONE);
            }
            if (sysRef.position != 0)
            {
                GameCenter.uIMng.HideGUI(GUIType.BOXREWARD);
                sysFunWnd.gameObject.SetActive(true);
                sysFunWnd.SetTipID(ID);
            }
            else
            {
                GameCenter.mainPlayerMng.FinishCurSysID();
                if (sysRef.guildId != 0)
                {
                    GameCenter.newbieGuideMng.CurGuildInstanceID = sysRef.guildId;
                }
            }
        }
    }

    /// <summary>
    /// Shown only when the invited list exists and has at least one entry. A null list counts as
    /// empty.
    /// </summary>
    private void SetGuildeInviteBtn()
    {
        List<GuildeInvitedData> guildeInvitedDatatemp = GameCenter.guildMng.guildeInvitedDataList;
        if (guildeInvite != null)
        {
            guildeInvite.gameObject.SetActive(guildeInvitedDatatemp != null && guildeInvitedDatatemp.Count > 0);
            if (bottomPopNewGrid != null)
                bottomPopNewGrid.Reposition();
        }
    }

    /// <summary>
    /// Bound to the new-guild-red-bag event. Shows the button and restarts its ping-pong scale
    /// tween between 0.7 and 1 so it pulses.
    /// </summary>
    private void RefRedBoxBtn()
    {
        if (redBoxBtn != null)
        {
            redBoxBtn.gameObject.SetActive(true);
        }
        TweenScale scale = redBoxBtn.gameObject.GetComponent<TweenScale>();
        if (scale != null)
        {
            scale.ResetToBeginning();
            scale.style = UITweener.Style.PingPong;
            scale.from = new Vector3(0.7f, 0.7f, 1);
            scale.to = new Vector3(1, 1, 1);
            scale.PlayForward();
        }
        bottomPopNewGrid.Reposition();
    }

    /// <summary>
    /// Visibility follows HasDisplayGuildBtn and is refreshed by both the dungeon-player and
    /// guild-operation events.
    /// </summary>
    private void RefGuildTeamCopyBtn()
    {
        if(guildTeamCopyBtn != null)
        {
            if(GameCenter.guildMng.HasDisplayGuildBtn)
            {
                guildTeamCopyBtn.SetActive(true);
            }
            else
            {
                guildTeamCopyBtn.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the camp red box only with the Camp function open and a new bag in the list. The
    /// 1-second ping-pong tween is restarted on every call, whether or not the button ends up
    /// visible.
    /// </summary>
    void RefCampRedBoxBtn()
    {
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Camp))
        {
            if (campRedBoxBtn != null)
            {
                campRedBoxBtn.SetActive(GameCenter.mainPlayerMng.campRedBagMng.HasNewCampRedBag(GameCenter.mainPlayerMng.campRedBagMng.campRedBagList));
            }
        }
        else
        {
            if (campRedBoxBtn != null)
            {
                campRedBoxBtn.SetActive(false);
            }
        }
        TweenScale scale = campRedBoxBtn != null ? campRedBoxBtn.gameObject.GetComponent<TweenScale>() : null;
        if (scale != null)
        {
            scale.ResetToBeginning();
            scale.duration = 1f;
            scale.style = UITweener.Style.PingPong;
            scale.from = new Vector3(0.7f, 0.7f, 1);
            scale.to = new Vector3(1, 1, 1);
            scale.PlayForward();
        }
    }

    /// <summary>
    /// Shows the button on a new camp red bag without checking the Camp function; the next
    /// RefCampRedBoxBtn call sets visibility from the list again.
    /// </summary>
    void CampRedBoxPop()
    {
        if (campRedBoxBtn != null)
        {
            campRedBoxBtn.SetActive(true);
        }
        bottomPopNewGrid.Reposition();
    }

    /// <summary>
    /// With the Friend function closed the button is left untouched; otherwise it follows
    /// HasHistory, and the grid is re-laid out only when it appears.
    /// </summary>
    void OnGotNewFriend()
    {
        if(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Friend))
        {
            if (friendHistory != null)
            {
                friendHistory.SetActive(GameCenter.newMyFriendMng.HasHistory);
                if (GameCenter.newMyFriendMng.HasHistory && bottomPopNewGrid != null)
                {
                    bottomPopNewGrid.Reposition();
                }
            }
        }
    }

    /// <summary>
    /// Acts only while a recharge red bag is pending; a false flag leaves the button as it is.
    /// Shows the sender's name and a 10-second interval timer whose timeout hides the button and
    /// clears the flag, the same end state as claiming it.
    /// </summary>
    void RefChargeRedBag()
    {
        if (GameCenter.rechargeMng.HasChargeRedBag)
        {
            if (chargeRedBagBtn != null)
            {
                chargeRedBagBtn.SetActive(true);
            }
            if (playerNameLab != null)
            {
                playerNameLab.text = GameCenter.rechargeMng.RechargeRedName;
            }
            if (redBagTime != null)
            {
                redBagTime.StartIntervalTimer(10);
                redBagTime.onTimeOut = (x) =>
                {
                    if (chargeRedBagBtn != null)
                    {
                        chargeRedBagBtn.SetActive(false);
                    }
                    GameCenter.rechargeMng.HasChargeRedBag = false;
                };
            }
        }
    }

    /// <summary>
    /// Shows the assemble prompt when a leader calls players together; assemblePlayer must be
    /// assigned.
    /// </summary>
    void OnAssemblePlayer()
    {
        assemblePlayer.SetActive(true);
        if (bottomPopNewGrid != null)
            bottomPopNewGrid.Reposition();
    }

    /// <summary>
    /// Needs a caller name. Client message 1008 is shown with that name, and only its callback
    /// hides the prompt and answers the call; an empty name is logged and nothing is sent.
    /// </summary>
    void OnAssemblePlayerButtonClick(GameObject _obj)
    {
        if (GameCenter.angelMng.callerName != string.Empty)
        {
            GameCenter.messageMng.AddClientMsg(1008, new string[] { GameCenter.angelMng.callerName },(a) => {
                assemblePlayer.SetActive(false);
                GameCenter.angelMng.C2S_Response();
            });
        }
        else
        {
            Debug.LogError("caller name is null!");
        }
    }

    /// <summary>
    /// Adapter for the mail events that pass a MailBoxInfo; the argument is ignored and the full
    /// refresh runs.
    /// </summary>
    void RefreshNewEmailTip(MailBoxInfo _info)
    {
        RefreshNewEmailTip();
    }

    /// <summary>
    /// The tip stays visible while the mail box reports any unread mail.
    /// </summary>
    void RefreshNewEmailTip()
    {
        if (newEmailTip != null)
        {
            newEmailTip.SetActive(GameCenter.mailBoxMng.IsContainernotReader());
        }
        if (bottomPopNewGrid != null)
        {
            bottomPopNewGrid.Reposition();
        }
    }

    /// <summary>
    /// DoingTaskShortestTime works as follows: -1 hides both widgets (no running task), 0 shows the
    /// finish button, and a positive value counts down. For example, 90 at realtime 200.3 targets
    /// 290, then flips to the finish button.
    /// </summary>
    void RefreshHeroFinish()
    {
        if (heroFinishObj == null || heroTimer == null)
        {
            Debug.LogError("英雄远征任务状态预制为空");
            return;
        }

        int shortestTime = GameCenter.heroExpeditionMng.DoingTaskShortestTime;

        if (shortestTime == -1)
        {
            heroFinishObj.SetActive(false);
            heroTimer.gameObject.SetActive(false);
        }
        else if (shortestTime == 0)
        {
            heroFinishObj.SetActive(true);
            heroTimer.gameObject.SetActive(false);
        }
        else
        {
            heroFinishObj.SetActive(false);
            heroTimer.gameObject.SetActive(true);
            heroTimer.StartTimer(shortestTime + (int)Time.realtimeSinceStartup);
            heroTimer.onTimeOut = delegate (GameObject x) {
                heroFinishObj.SetActive(true);
                heroTimer.gameObject.SetActive(false);
            };
        }

        if (bottomPopNewGrid != null)
        {
            bottomPopNewGrid.Reposition();
        }
    }

    /// <summary>
    /// The behavior button can appear only in peace, camp, scuffle and city scenes, and there only
    /// while MessageBehaviorDic has entries.
    /// </summary>
    private void RefreshBehavior()
    {
        if (GameCenter.curGameStage.SceneType == SceneType.PEACEFIELD ||
            GameCenter.curGameStage.SceneType == SceneType.CAMPFIELD ||
            GameCenter.curGameStage.SceneType == SceneType.SCUFFLEFIELD ||
            GameCenter.curGameStage.SceneType == SceneType.CITY)
        {
            if (behaviorBtn != null)
            {
                behaviorBtn.SetActive(GameCenter.messageMng.MessageBehaviorDic.Count > 0);
            }
        }
        else
        {
            if (behaviorBtn != null)
            {
                behaviorBtn.SetActive(false);
            }
        }

        if (bottomPopNewGrid != null)
        {
            bottomPopNewGrid.Reposition();
        }
    }

    /// <summary>
    /// Used on bind: visible only inside the escort activity's time and scene, as the dart manager
    /// reports.
    /// </summary>
    void OpenDartAlongUI()
    {
        if (dartAlongUI!=null)
        {
            dartAlongUI.gameObject.SetActive(GameCenter.dartMng.IsInAlongDartActTimeAndScene());
        }
    }
    /// <summary>
    /// Used on the server's escort-info event: shown and refreshed while getRewardNum is below 3,
    /// hidden from the third reward on.
    /// </summary>
    void OpenDartAlongUIFromService()
    {
        if (dartAlongUI != null)
        {
            if (GameCenter.dartMng.getRewardNum<3)
            {
                dartAlongUI.gameObject.SetActive(true);
                dartAlongUI.RereshDartAlongUI();
            }
            else
            {
                dartAlongUI.gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Only Level and Exp changes matter. A level change re-checks the stage-up button once the
    /// player has reached stage 1, and an exp change re-checks the peak button.
    /// </summary>
    void RefreshBaseDate(ActorBaseTag tag, int value,bool _fromAbility)
    {
        switch (tag)
        {
            case ActorBaseTag.Level:
                if (GameCenter.mainPlayerMng.curPlayerStage >= 1)
                {
                    RefreshChangePropUI();
                }
                break;
            case ActorBaseTag.Exp:
                RefreshPeakGo();
                break;
        }
    }

    void OnClickPlayerUpBtn(GameObject _go)
    {
        if (changePropUI != null)
        {
            changePropUI.gameObject.SetActive(true);
            changePropUI.RefeshChangeUI();
        }
    }

    /// <summary>
    /// Needs the Role function at level 2. Looks up the next stage (current + 1) and shows the
    /// button when the player's level reaches its openLv. For example, stage 2 reads the stage 3
    /// ref; with openLv 180, level 200 shows it. A missing ref or an openLv of 0 hides it.
    /// </summary>
    void RefreshChangePropUI()
    {
        if (!GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Role, 2))
        {
            return;
        }
        PlayerUpRef nextRef = ConfigMng.Instance.GetPlayerUpRef(GameCenter.mainPlayerMng.curPlayerStage + 1);
        if (nextRef != null)
        {
            if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= nextRef.openLv && nextRef.openLv > 0)
            {
                if (playerUpGo != null)
                {
                    playerUpGo.SetActive(true);
                }
                RefreshChangePropEffect(nextRef);
            }
            else
            {
                if (playerUpGo != null)
                {
                    playerUpGo.SetActive(false);
                }
            }
        }
        else
        {
            if (playerUpGo != null)
            {
                playerUpGo.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Counts the next stage's counters whose recorded task value reaches the required number; the
    /// effect lights only when every counter is met, including when the list is empty.
    /// </summary>
    void RefreshChangePropEffect(PlayerUpRef data)
    {
        if (data != null)
        {
            Dictionary<int, int> taskStateDic = GameCenter.mainPlayerMng.curPlayerUpTaskDataDic;
            int lightNum = 0;
            for (int i = 0; i < data.counterList.Count; i++)
            {
                CounterType tempData = data.counterList[i];
                if (taskStateDic.ContainsKey(tempData.counterID) && taskStateDic[tempData.counterID] >= tempData.countreNum)
                {
                    lightNum++;
                }
            }
            if (effectGo != null)
            {
                effectGo.SetActive(lightNum == data.counterList.Count);
            }
        }
    }

    /// <summary>
    /// Skipped while reconnecting. The focused task is cleared before the open-window check, so it
    /// is cleared even when the post window is already up. Only the three listed task types open a
    /// page.
    /// </summary>
    void OpenPostWnd(TaskType _type)
    {
        if (GameCenter.instance.IsReConnecteding)
        {
            return;
        }
        GameCenter.taskMng.CurfocusTask = null;
        if (GameCenter.uIMng.GetGui<PostCrusadeMainWnd>(string.Empty) != null)
        {
            return;
        }
        switch (_type)
        {
            case TaskType.PostReward:
                GameCenter.uIMng.SwitchToUI(GUIType.POSTCRUSADE, SubGUIType.POSTREWWRD);
                break;
            case TaskType.CampReward:
                GameCenter.uIMng.SwitchToUI(GUIType.POSTCRUSADE, SubGUIType.CAMPPOSTREWARD);
                break;
            case TaskType.GuildeDaily:
                GameCenter.uIMng.SwitchToUI(GUIType.POSTCRUSADE, SubGUIType.GuildDaliyTask);
                break;
        }
    }

    /// <summary>
    /// Shown only while in a team with a target id above 0 and outside dungeon scenes.
    /// </summary>
    void RefreshRiftBtn()
    {
        if (riftBtn != null)
        {
            riftBtn.SetActive(GameCenter.teamMng.isInTeam && GameCenter.teamMng.TeamTargetID > 0 && !(GameCenter.curGameStage.SceneType == SceneType.DUNGEONS));
        }
    }

    /// <summary>
    /// Below level 400 the peak widget is left exactly as it is; from 400 it shows only while
    /// current exp exceeds max exp.
    /// </summary>
    void RefreshPeakGo()
    {
        if (GameCenter.curMainPlayer.actorInfo.Level >= 400)
        {
            bool _isCanPeakUp = GameCenter.curMainPlayer.actorInfo.CurExp > GameCenter.curMainPlayer.actorInfo.MaxExp;

            if (peakGo != null)
                peakGo.gameObject.SetActive(_isCanPeakUp);
        }
    }

    /// <summary>
    /// Starts the city-exp display; Update then drives the slider until the countdown ends.
    /// </summary>
    void StartCityExp()
    {
        if (cityExpUI!=null)
        {
            cityExpUI.gameObject.SetActive(true);
        }
        isStartCityExp = true;
    }
    void EndCityExp()
    {
        if (cityExpUI != null)
        {
            cityExpUI.gameObject.SetActive(false);
        }
        isStartCityExp = false;
    }

    void OnClickAdventureMall(GameObject _obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.ADVENTUREMALL);
    }

    /// <summary>
    /// Remaining time is FreshTimes minus the current time; a non-positive value hides the button.
    /// The interval timer gets the remainder itself, unlike the StartTimer calls that add
    /// Time.realtimeSinceStartup, and its timeout hides the button and zeroes FreshTimes.
    /// </summary>
    void RefAdventureMall()
    {
        int residueTime = GameCenter.mallMng.FreshTimes - GameCenter.mainPlayerMng.CurTime;
        if (residueTime > 0)
        {
            if (adventureMallBtn != null)
            {
                adventureMallBtn.SetActive(true);
            }

            if (adventureMallTimes != null)
            {
                adventureMallTimes.timeShowMode = UITimer.TimeShowMode.Electron;
                adventureMallTimes.StartIntervalTimer(residueTime);
                adventureMallTimes.onTimeOut = (x) =>
                {
                    if (adventureMallBtn != null)
                    {
                        adventureMallBtn.SetActive(false);
                    }
                    GameCenter.mallMng.FreshTimes = 0;
                };
            }
        }
        else
        {
            if (adventureMallBtn != null)
            {
                adventureMallBtn.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The activity button shows only when data exists with a start_time above 0 and a nonzero
    /// end_time; missing data hides it.
    /// </summary>
    private void RefreshFireAct()
    {
        if (GameCenter.gmActivityMng.fireActData != null)
        {
            if (fireReverlryActBtn != null)
            {
                fireReverlryActBtn.SetActive(GameCenter.gmActivityMng.fireActData.start_time > 0 && GameCenter.gmActivityMng.fireActData.end_time != 0);
            }
        }
        else
        {
            if (fireReverlryActBtn != null)
            {
                fireReverlryActBtn.SetActive(false);
            }
        }
    }

    void OnClickFireReverlryActBtn(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.FIREREVELRYACTWND);
    }

    /// <summary>
    /// Same rule as RefreshFireAct, applied to the diamond wheel data and button.
    /// </summary>
    private void RefreshDimondWheel()
    {
        if (GameCenter.gmActivityMng.dimondSkyWheelData != null)
        {
            if (dimondWheelBtn != null)
            {
                dimondWheelBtn.SetActive(GameCenter.gmActivityMng.dimondSkyWheelData.start_time > 0 && GameCenter.gmActivityMng.dimondSkyWheelData.end_time != 0);
            }
        }
        else
        {
            if (dimondWheelBtn != null)
            {
                dimondWheelBtn.SetActive(false);
            }
        }
    }

    void OnClickDimondWheelBtn(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.DIMONDFERRISWHEELWND);
    }
}
