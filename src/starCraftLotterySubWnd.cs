/*
 * Drives one slot-machine lottery window for the machine type set in the Inspector. A draw button
 * checks bag space, the shared isLotteryFinished gate and the cost (or the free draw), then sends
 * the draw request, shows blockObj and closes the gate. The manager's spit-out event starts the
 * spin: ExcuteUnit steps the highlight round the slots for RotateTimes laps, then either
 * ExcuteSlow decelerates onto the single reward's slot or, for a multi-reward result, finishes at
 * once. Every finishing path sends the reward request, hides blockObj and reopens the gate, which
 * InitLotteryPanel also does whenever the panel is rebuilt.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class starCraftLotterySubWnd : SubWnd
{
    /// <summary>
    /// Shown from the moment a draw request is sent, and hidden again wherever isLotteryFinished is
    /// set back to true.
    /// </summary>
    public GameObject blockObj;
    /// <summary>
    /// Selects the config row, the free-draw info and the red-dot tag for this window, and is
    /// published to the manager on open.
    /// </summary>
    public TigerMachineType machineType;
    public UIButton excuteOneButton;
    public UIButton excuteTenButton;
    public UIButton addCostButton;

    /// <summary>
    /// One entry per slot, index-aligned with rewardsItemTransforms and the config rewardList; null
    /// entries are filled from rewardItemPrefab by InitLotteryPanel.
    /// </summary>
    public starCraftRewardItem[] rewardItemsArray;

    public UISprite costTypeIcon;
    public UILabel costHave;

    public UISprite costTypeTenIcon;
    public UILabel costTenHave;

    public GameObject freeSprite;

    /// <summary>
    /// Counts down to the next free draw; the timeout handler set in RefFreeSate turns the free
    /// state back on.
    /// </summary>
    public UITimer countDownTime;    

    /// <summary>
    /// Layout anchors: each slot item is placed at the localPosition of the transform with the same
    /// index.
    /// </summary>
    public Transform[] rewardsItemTransforms;
    public starCraftRewardItem rewardItemPrefab;
    public GameObject rewardParent;
    public GameObject redDot;

   
    /// <summary>
    /// Seconds between steps of the fast spin, and also the first interval of the slow-down.
    /// </summary>
    public float excuteSpeed = 0.5f;

    /// <summary>
    /// How long a stepped slot stays highlighted; rewritten each step to just under the current
    /// interval so the highlight clears before the next step.
    /// </summary>
    public float flashTime = 0.1f;
   
    /// <summary>
    /// Full laps of the fast spin before it stops or starts slowing down.
    /// </summary>
    public int RotateTimes = 2;
    /// <summary>
    /// Laps completed in the current spin, reset to zero when the spin stops.
    /// </summary>
    public int currentRotateTime;
     
    /// <summary>
    /// Seconds between revealed rewards in ExcuteTen; ExcuteTenFinishe clears each highlight 0.3 s
    /// before that.
    /// </summary>
    public float excuteTenSpeed = 1f;

    /// <summary>
    /// Slot index the next step will light; every spin stop leaves it at zero, so each spin starts
    /// at slot 0.
    /// </summary>
    private int excutePos;
    starCraftRewardItem previousRewardItem;
    TigerMachineInfo tigerInfo;
    
    /// <summary>
    /// True while a free single draw is available; StartExcuteOne skips all cost checks when it is
    /// set.
    /// </summary>
    bool canFree = false;
    /// <summary>
    /// Slow-down state: decayRate is added to the interval after each step, incrase is the current
    /// interval, decayRange is the target slot index.
    /// </summary>
    float decayRate;
    float incrase;
    int decayRange;
    /// <summary>
    /// Index of the next reward ExcuteTen reveals; reset to zero once all are shown.
    /// </summary>
    int checkTimes;

    /// <summary>
    /// Wires the two draw buttons and computes the free state once before the window is first
    /// opened.
    /// </summary>
    private void Awake()
    {
        if(excuteOneButton != null)
        {
            UIEventListener.Get(excuteOneButton.gameObject).onClick = this.StartExcuteOne;
        }

        if(excuteTenButton != null)
        {
            UIEventListener.Get(excuteTenButton.gameObject).onClick = this.StartExcuteTen;
        }

        this.RefFreeSate();
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        // Cleared so that RefFreeSate recomputes it from the manager's current info.
        canFree = false;
        this.InitLotteryPanel();
        this.RefFreeSate();
        // Runs after RefFreeSate and overrides the red dot it set, for the three machine types
        // handled there.
        RefreshTigerMachineRedDot();
        // The open flag stored here is cleared again in OnClose.
        GameCenter.mainPlayerMng.starCraftMng.curMachineType = machineType;
        GameCenter.mainPlayerMng.starCraftMng.isTigerMachineOpened = true;
    }

    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.mainPlayerMng.starCraftMng.isTigerMachineOpened = false;
        // Sends the reward request on close while rewardArrived is still set, so the request still
        // goes out if the window closes before a finishing path sends it.
        if(GameCenter.mainPlayerMng.starCraftMng.rewardArrived)
            GameCenter.mainPlayerMng.starCraftMng.C2S_AskReward((int)machineType);
    }

    /// <summary>
    /// Subscribes on bind and unsubscribes the same six handlers otherwise; the two lists must stay
    /// in step, since a handler added twice to a C# event runs twice and one never removed keeps
    /// firing on this window.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if(_bind)
        {
            GameCenter.mainPlayerMng.starCraftMng.OnLotteryEvent += OnRefreshLotteryPanel;
            GameCenter.mainPlayerMng.starCraftMng.OnSlotMachineSpitOutEvent += OnSlotMachineSpitOut;
            GameCenter.mainPlayerMng.starCraftMng.OnUpdateCostHaveEvent += OnCostHaveUpdate;
            GameCenter.starCraftMng.OnTigerMachineFreeTimeEvent += this.RefFreeSate;
            // A full-bag event rebuilds the panel, which also reopens the isLotteryFinished gate
            // and hides blockObj.
            GameCenter.starCraftMng.OnBackPackUnEnougeEvent+=InitLotteryPanel;
            GameCenter.mainPlayerMng.UpdateRedPointFun += RefreshTigerMachineRedDot;
        }
        else
        {
            GameCenter.mainPlayerMng.starCraftMng.OnLotteryEvent -= OnRefreshLotteryPanel;
            GameCenter.mainPlayerMng.starCraftMng.OnSlotMachineSpitOutEvent -= OnSlotMachineSpitOut;
            GameCenter.mainPlayerMng.starCraftMng.OnUpdateCostHaveEvent -= OnCostHaveUpdate;
            GameCenter.starCraftMng.OnTigerMachineFreeTimeEvent -= this.RefFreeSate;
            GameCenter.starCraftMng.OnBackPackUnEnougeEvent-=InitLotteryPanel;
            GameCenter.mainPlayerMng.UpdateRedPointFun -= RefreshTigerMachineRedDot;
        }
    }

    void OnAddCost()
    {
        Debug.Log("OnAddCost was called");
    }

    void RefFreeSate()
    {
        // Refetched on every call, so each free-time event reflects the manager's latest info for
        // this machine.
        tigerInfo = GameCenter.starCraftMng.TigerMachineInfoDicById((int)machineType);

        if(tigerInfo != null)
        {
            // Free now: show the free badge and red dot, and hide the countdown.
            if(tigerInfo.IsFree)
            {
                if(freeSprite != null)
                {
                    freeSprite.SetActive(true);
                }
                
                if(countDownTime != null)
                {
                    countDownTime.gameObject.SetActive(false);
                }

                canFree = true;

                if(redDot != null)
                {
                    redDot.SetActive(true);
                }
            }
            else
            {
                canFree = false;
                if(freeSprite != null)
                {
                    freeSprite.SetActive(false);
                }
                
                if(redDot != null)
                {
                    redDot.SetActive(false);
                }
                
                if(countDownTime != null)
                {
                    countDownTime.gameObject.SetActive(false);
                }

                // Not free: the countdown is shown only when the machine has a free interval and
                // time remains; on timeout it switches to the free state without asking the
                // manager again.
                if(tigerInfo.FreeInterval != 0)
                {
                    if(countDownTime != null && tigerInfo.CountTimer > 0)
                    {
                        countDownTime.gameObject.SetActive(true);
                        countDownTime.StartIntervalTimer(tigerInfo.CountTimer);

                        countDownTime.onTimeOut = (_obj) =>
                        {
                            canFree = true;
                            if(freeSprite != null)
                            {
                                freeSprite.SetActive(true);
                            }

                            if(redDot != null)
                            {
                                redDot.SetActive(true);
                            }
                
                            if(countDownTime != null)
                            {
                                countDownTime.gameObject.SetActive(false);
                            }
                        };
                    }
                }
            }
        }
        else
        {
            // No info for this machine leaves free draws off and the display untouched.
            canFree = false;
            return;
        }
    }

    /// <summary>
    /// Builds or refreshes the slot items from config, then updates the cost labels and icons, and
    /// last releases the draw gate; a config mismatch logs and returns before the gate is touched.
    /// </summary>
    void InitLotteryPanel()
    {
        TigerMachineSetRef tigerMachineSetRef = ConfigMng.Instance.GetTigerMachineSetRef((int)machineType);
        if(tigerMachineSetRef != null && rewardsItemTransforms != null)
        {
            // Slots and config rewards must match one to one, since slot i shows rewardList[i].
            if(tigerMachineSetRef.rewardList.Count == rewardsItemTransforms.Length)
            {
                // An empty Inspector array is replaced by one sized to the anchors; existing items
                // are reused and only null slots are instantiated.
                if(rewardItemsArray.Length == 0)
                {
                    rewardItemsArray = new starCraftRewardItem[rewardsItemTransforms.Length];
                }

                for(int i = 0; i < rewardsItemTransforms.Length; i++)
                {
                    if(rewardItemsArray[i] == null)
                    {
                        starCraftRewardItem itemObj = UnityEngine.Object.Instantiate(rewardItemPrefab);
                        if(itemObj == null)
                        {
                            UnityEngine.Debug.LogError("Method----->InitLotteryPanel rewardItem is null");
                            return;
                        }
                        rewardItemsArray[i] = itemObj;
                        itemObj.gameObject.SetActive(true);
                        UsualAPI.AddChild(rewardParent, itemObj.gameObject);
                        itemObj.gameObject.transform.localPosition = rewardsItemTransforms[i].localPosition;
                    }

                    if(rewardItemsArray[i] != null)
                    {
                        // Clears any highlight left over from a previous spin.
                        rewardItemsArray[i].SetItemWasChoose(false);
                    }
                }

                for(int i = 0; i < tigerMachineSetRef.rewardList.Count; i++)
                {
                    Rewardtype rewardType = tigerMachineSetRef.rewardList[i];
                    // The reward id becomes the slot's ItemPos, which the spin landing and
                    // ExcuteTen match against server reward ids.
                    this.rewardItemsArray[i].SetData(rewardType.id, rewardType.itemId, rewardType.probability);
                    for(int j = 0; j < tigerMachineSetRef.iconEffects.Count;j++)
                    {
                        // iconEffects ids are 1-based slot numbers and effectId is a 1-based index
                        // into specifiedEffects: id 3 with effectId 2 lights specifiedEffects[1]
                        // on slot index 2.
                        if((i + 1) == tigerMachineSetRef.iconEffects[j].id)
                        {
                            rewardItemsArray[i].specifiedEffects[tigerMachineSetRef.iconEffects[j].effectId - 1].SetActive(true);
                            UIWidget widgetFatherEffect = rewardItemsArray[i].specifiedEffects[tigerMachineSetRef.iconEffects[j].effectId-1].GetComponent<UISortBehavior>().widgetInFrontOfMe;
                            ItemUI itemUI = rewardItemsArray[i].GetComponentInChildren<ItemUI>();
                            if(widgetFatherEffect == null || itemUI == null)
                            {
                                UnityEngine.Debug.LogError("Method----->InitLotteryPanel widgetInFront or itemUI is null");
                                return;
                            }
                            widgetFatherEffect = itemUI.qualitybox;
                        }
                    }
                }
            }
            else
            {
                UnityEngine.Debug.LogError("rewardList.Count not equal to rewardItems.Length");
                return;
            }
        }
        else
        {
            UnityEngine.Debug.LogError("tigerMachineSetRef is null");
            return;
        }


        // Labels read owned/needed, e.g. 3 owned with a single cost of 1 and a ten cost of 10
        // shows 3/1 and 3/10.
        int haveNum = GameCenter.inventoryMng.GetNumberByID(tigerMachineSetRef.costItemID);
        if(costHave != null)
        {
            costHave.text = haveNum + "/" + tigerMachineSetRef.oneCostNum;
        }

        if(costTenHave != null)
        {
            costTenHave.text = haveNum + "/" + tigerMachineSetRef.tenCostNum;
        }

        EquipmentRef equip = ConfigMng.Instance.GetEquipmentRef(tigerMachineSetRef.costItemID);
        if(equip != null)
        {   
            if(costTypeIcon != null)
            {
                costTypeIcon.spriteName = equip.item_res;
            }

            if(costTypeTenIcon != null)
            {
                costTypeTenIcon.spriteName = equip.item_res;
            }
        }

        // Reached only after a valid layout; this opens the gate for the draw buttons.
        GameCenter.starCraftMng.isLotteryFinished = true;
        if(blockObj != null)
        {
            blockObj.SetActive(false);
        }
    }

    /// <summary>
    /// Refreshes only the owned/needed labels when the owned amount changes, without rebuilding the
    /// slots.
    /// </summary>
    void OnCostHaveUpdate()
    {
        TigerMachineSetRef setRef = ConfigMng.Instance.GetTigerMachineSetRef((int)machineType);

        if(setRef != null)
        {
            int haveNum = GameCenter.mainPlayerMng.inventoryMng.GetNumberByID(setRef.costItemID);
            if(costHave != null)
            {
                costHave.text = haveNum + "/" + setRef.oneCostNum;
            }

            if(costTenHave != null)
            {
                costTenHave.text = haveNum + "/" + setRef.tenCostNum;
            }
        }
    }

    void OnRefreshLotteryPanel()
    {
    }
    
    void RefreshTigerMachineRedDot()
    {
        // Other machine types leave the red dot as it was.
        switch(machineType)
        {
            case TigerMachineType.STARCRAFTMAHINE:
                redDot.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.StarCraftTigerMachine));
            break;

            case TigerMachineType.EQUIPRANDMACHINE:
                redDot.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.EquipRewardTigerMachine));
            break;

            case TigerMachineType.HERORANDMACHINE:
                redDot.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.HeroRewardTigerMachine));
            break;
        }
    }

    /// <summary>
    /// Starts the fast spin when the manager's reward list holds one or nine rewards; any other
    /// count starts nothing.
    /// </summary>
    void OnSlotMachineSpitOut()
    {
        if(GameCenter.mainPlayerMng.starCraftMng.RewardList.Count == 1)
        {
            // The first step runs at once, then one every excuteSpeed seconds until ExcuteUnit
            // cancels it.
            this.InvokeRepeating("ExcuteUnit", 0f, excuteSpeed);
            GameCenter.starCraftMng.isLotteryFinished = false;
        }

        if(GameCenter.mainPlayerMng.starCraftMng.RewardList.Count == 9)
        {
            GameCenter.starCraftMng.isLotteryFinished = false;
            this.InvokeRepeating("ExcuteUnit", 0f, excuteSpeed);
        }
    }

    public void StartExcuteTen(GameObject _obj)
    {
        // Space check: star craft machines need 10 free places, counted as CapacityOfStarCraftBag
        // minus starsoul items whose Postion is above 10018; other machines need BagSumNum minus
        // BagItemNum to be at least 10.
        if (machineType == TigerMachineType.STARCRAFTMAHINE)
        {
            if (GameCenter.mainPlayerMng.starCraftMng.CapacityOfStarCraftBag - GameCenter.mainPlayerMng.inventoryMng.GetItemListByEquiSlot(EquipSlot.starsoul).FindAll(
            delegate(EquipmentInfo item) { return item.Postion > 10018; }).Count < 10)
            {
                GameCenter.messageMng.AddClientMsg(1114);
                return;
            }
        }
        else
        {
            if (GameCenter.mainPlayerMng.inventoryMng.BagSumNum - GameCenter.mainPlayerMng.inventoryMng.BagItemNum < 10)
            {
                GameCenter.messageMng.AddClientMsg(18);
                return;
            }
        }    
        TigerMachineSetRef setRef = ConfigMng.Instance.GetTigerMachineSetRef((int)machineType);
        if(setRef == null)
        {
            Debug.LogError("Method:StartExcuteOne----> tigerMachineSetRef is null!");
            return;
        }
        
        // Ignores the click while a previous draw has not finished.
        if(!GameCenter.starCraftMng.isLotteryFinished)
        {
            return;
        }
        
        // For cost item 5, owned item 2 counts toward the cost too; a shortfall only shows a
        // message and offers no quick-buy.
        if(setRef.costItemID == 5)
        {
            if( GameCenter.inventoryMng.GetNumberByID(setRef.costItemID)
            + GameCenter.inventoryMng.GetNumberByID(2) < setRef.tenCostNum)
            {
                GameCenter.messageMng.AddClientMsg(12, new string[] { ConfigMng.Instance.GetEquipmentRef(5).name });
                return;
            }

            GameCenter.starCraftMng.C2S_AskExcuteSlotMachine(setRef.typeID, 10);
            if(blockObj != null)
            {
                blockObj.SetActive(true);
            }
            GameCenter.starCraftMng.isLotteryFinished = false;
            return;
        }
        
        // Otherwise a shortfall opens quick-buy for the missing amount, e.g. a ten cost of 10 with
        // 3 owned offers 7, and its callback sends the draw.
        if( GameCenter.inventoryMng.GetNumberByID(setRef.costItemID) < setRef.tenCostNum)
        {
            GameCenter.messageMng.OpenQuickBuyUI(new EquipmentInfo(setRef.costItemID, setRef.tenCostNum - GameCenter.inventoryMng.GetNumberByID(setRef.costItemID), EquipmentBelongTo.PREVIEW), () =>
            {
                if(blockObj != null)
                {
                    blockObj.SetActive(true);
                }
                GameCenter.starCraftMng.isLotteryFinished = false;
                GameCenter.starCraftMng.C2S_AskExcuteSlotMachine(setRef.typeID, 10);
            });
            
        }
        else
        {
            // Request first, then block input and close the gate until a finishing path reopens
            // it.
            GameCenter.starCraftMng.C2S_AskExcuteSlotMachine(setRef.typeID, 10);
            if(blockObj != null)
            {
                blockObj.SetActive(true);
            }
            GameCenter.starCraftMng.isLotteryFinished = false;
        }
    }

    /// <summary>
    /// Same checks as the ten draw with a need of one place and oneCostNum, except that an
    /// available free draw skips every cost check.
    /// </summary>
    public void StartExcuteOne(GameObject _obj)
    {
        if (machineType == TigerMachineType.STARCRAFTMAHINE)
        {
            if (GameCenter.mainPlayerMng.starCraftMng.CapacityOfStarCraftBag - GameCenter.mainPlayerMng.inventoryMng.GetItemListByEquiSlot(EquipSlot.starsoul).FindAll(
        delegate(EquipmentInfo item) { return item.Postion > 10018; }).Count < 1)
            {
                GameCenter.messageMng.AddClientMsg(1114);
                return;
            }
        }
        else
        {
            if (GameCenter.mainPlayerMng.inventoryMng.BagSumNum - GameCenter.mainPlayerMng.inventoryMng.BagItemNum < 1)
            {
                GameCenter.messageMng.AddClientMsg(18);
                return;
            }
        }
        
        TigerMachineSetRef setRef = ConfigMng.Instance.GetTigerMachineSetRef((int)machineType);
        if(setRef == null)
        {
            Debug.LogError("Method:StartExcuteOne----> tigerMachineSetRef is null!");
            return;
        }

        if(!GameCenter.starCraftMng.isLotteryFinished)
        {
            return;
        }
        if(canFree == false)
        {
            if(setRef.costItemID == 5)
            {
                if(GameCenter.inventoryMng.GetNumberByID(setRef.costItemID)
                + GameCenter.inventoryMng.GetNumberByID(2) < setRef.oneCostNum)
                {
                    GameCenter.messageMng.AddClientMsg(12, new string[] { ConfigMng.Instance.GetEquipmentRef(5).name });
                    return;
                }
                GameCenter.starCraftMng.C2S_AskExcuteSlotMachine(setRef.typeID, 1);
                if(blockObj != null)
                {
                    blockObj.SetActive(true);
                }
                GameCenter.starCraftMng.isLotteryFinished = false;
                return;
            }
            if(GameCenter.mainPlayerMng.inventoryMng.GetNumberByID(setRef.costItemID) < setRef.oneCostNum)
            {
                GameCenter.messageMng.OpenQuickBuyUI(new EquipmentInfo(setRef.costItemID, setRef.oneCostNum - GameCenter.inventoryMng.GetNumberByID(setRef.costItemID), EquipmentBelongTo.PREVIEW), () =>
                {
                    if(blockObj != null)
                    {
                        blockObj.SetActive(true);
                    }
                    GameCenter.starCraftMng.isLotteryFinished = false;
                GameCenter.starCraftMng.C2S_AskExcuteSlotMachine(setRef.typeID, 1);
                });
                return;
            }
        }
        // Reached on a free draw, or when enough of the cost item is owned.
        GameCenter.starCraftMng.C2S_AskExcuteSlotMachine(setRef.typeID, 1);
        if(blockObj != null)
        {
            blockObj.SetActive(true);
        }
        GameCenter.starCraftMng.isLotteryFinished = false;
    }

    /// <summary>
    /// One fast-spin step: light the current slot, schedule its flash-off, advance and wrap. With 8
    /// slots and RotateTimes 2 the spin takes 16 steps, the last at 7.5 s when excuteSpeed is 0.5.
    /// </summary>
    void ExcuteUnit()
    {
        
        // The highlight lasts 0.01 s less than the step interval, so it is gone before the next
        // step.
        flashTime = excuteSpeed - 0.01f;
        rewardItemsArray[excutePos].SetItemWasChoose(true);

        previousRewardItem = rewardItemsArray[excutePos];
        StartCoroutine(flash(previousRewardItem));

        excutePos++;
        if(excutePos >= rewardItemsArray.Length)
        {
            excutePos = 0;
            currentRotateTime++;
            if(currentRotateTime >= RotateTimes)
            {
                // Stops the repeating invoke on a wrap, so excutePos is 0 when the slow-down
                // starts.
                CancelInvoke("ExcuteUnit");
                currentRotateTime = 0;
                // One reward decelerates onto its slot; a multi-reward result ends here and
                // reopens the gate at once.
                if(GameCenter.mainPlayerMng.starCraftMng.RewardList.Count == 1)
                {
                    this.ExcuteSlow((int)GameCenter.mainPlayerMng.starCraftMng.RewardList[0].id);
                }
                else
                {
                    GameCenter.starCraftMng.isLotteryFinished = true;
                    GameCenter.mainPlayerMng.starCraftMng.C2S_AskReward((int)machineType);
                    if(blockObj != null)
                    {
                        blockObj.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Starts the slow-down toward the slot holding the reward id. The interval grows by decayRate
    /// each step, and since decayRate is excuteSpeed*4/decayRange, the last wait before landing is
    /// 5*excuteSpeed for any target above index 0: at 0.5 s with target index 4 the waits are 0.5,
    /// 1.0, 1.5, 2.0 and 2.5.
    /// </summary>
    private void ExcuteSlow(int _itemPOS)
    {
        decayRange = GetDecayRange(_itemPOS);
        incrase = excuteSpeed;
        // A reward id with no matching slot logs and stops before any slow step is scheduled.
        if(decayRange == -1)
        {
            Debug.LogError("invalid decayRange!");
            return;
        }

        // Target index 0 makes this division infinite, but the first step then lands at once, so
        // the rate is never added.
        decayRate = excuteSpeed * 4 / decayRange;
       
        Invoke("ExcuteSlowUnit", excuteSpeed);
    }

    /// <summary>
    /// Reveals the nine rewards one per excuteTenSpeed seconds by re-invoking itself, lighting
    /// every slot whose ItemPos equals the current reward id; after the last one it reopens the
    /// gate, sends the reward request and hides blockObj.
    /// </summary>
    void ExcuteTen()
    {
        if(GameCenter.mainPlayerMng.starCraftMng.RewardList == null || GameCenter.mainPlayerMng.starCraftMng.RewardList.Count != 9)
        {
            Debug.LogError("invalid reward list in lotter !");
            return;
        }
        List<st.net.NetBase.tiger_machine_reward> reWardList = GameCenter.mainPlayerMng.starCraftMng.RewardList;
        if(checkTimes < reWardList.Count)
        {
            bool flag = false;
            for(int i = 0; i < rewardItemsArray.Length;i++)
            {
                // A reward id the manager cannot map for this machine stops the reveal.
                if(GameCenter.mainPlayerMng.starCraftMng.GetTigerMachineRewardItemID((int)machineType, (int)reWardList[checkTimes].id) == -1)
                {
                    Debug.Log("can't fund the reward!");
                    return;
                }
                if(rewardItemsArray[i].ItemPos == (int)reWardList[checkTimes].id)
                {
                    rewardItemsArray[i].SetItemWasChoose(true);
                    StartCoroutine(ExcuteTenFinishe(rewardItemsArray[i]));
                    flag = true;
                }
            }
            // A reward with no matching slot also stops the reveal before the next one is
            // scheduled.
            if(!flag)
            {
                Debug.Log("fund failure!");
                return;
            }
            // Invoke defers the call, so checkTimes is already incremented when the next reveal
            // runs.
            Invoke("ExcuteTen", excuteTenSpeed);
            checkTimes++;
        }
        else
        {
           GameCenter.starCraftMng.isLotteryFinished = true;
           checkTimes = 0;
           GameCenter.mainPlayerMng.starCraftMng.C2S_AskReward((int)machineType);
            if(blockObj != null)
            {
                blockObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// One slow step; landing on decayRange shows selectedEffect and hands the finish to
    /// ExcuteFinishe instead of flashing.
    /// </summary>
    private void ExcuteSlowUnit()
    {
        rewardItemsArray[excutePos].SetItemWasChoose(true);

        previousRewardItem = rewardItemsArray[excutePos];
        if(excutePos == decayRange)
        {
            rewardItemsArray[excutePos].SetItemWasChoose(true);
            rewardItemsArray[excutePos].selectedEffect.SetActive(true);
            StartCoroutine(ExcuteFinishe(rewardItemsArray[excutePos]));
            excutePos = 0;
            return;
        }

        // flash reads flashTime now, before it is raised below, so each highlight lasts the
        // previous interval minus 0.01 s and clears before this longer wait ends.
        StartCoroutine(flash(previousRewardItem));

        excutePos++;
        incrase += decayRate;
        flashTime = incrase - 0.01f;
        Invoke("ExcuteSlowUnit", incrase);
    }

    /// <summary>
    /// Returns the index of the slot whose ItemPos equals the reward id, the last one if several
    /// match, or -1 when none match or there are no slots.
    /// </summary>
    int GetDecayRange(int _itemPOS)
    {
        if (rewardItemsArray == null || rewardItemsArray.Length == 0)
            return -1;
        bool flag = false;
        int pos = 0;
        for(int i = 0;i < rewardItemsArray.Length;i++)
        {
            if(_itemPOS == rewardItemsArray[i].ItemPos)
            {
                flag = true;
                pos = i;
            }
        }

        if(!flag)
        {
            return -1;
        }
        
        return pos;
    }

    /// <summary>
    /// Clears the highlight after flashTime, skipping an item destroyed in the meantime.
    /// </summary>
    IEnumerator flash(starCraftRewardItem _reWardItem)
    {
        yield return new WaitForSeconds(flashTime);
        if(_reWardItem != null)
        {
            _reWardItem.SetItemWasChoose(false);
        }
    }

    /// <summary>
    /// Keeps the landed slot lit for 2 seconds, then clears it, sends the reward request, hides
    /// blockObj and reopens the gate.
    /// </summary>
    IEnumerator ExcuteFinishe(starCraftRewardItem _rewardItem)
    {
        yield return new WaitForSeconds(2f);

        if(rewardItemsArray != null)
        {
            _rewardItem.SetItemWasChoose(false);
        }
        GameCenter.mainPlayerMng.starCraftMng.C2S_AskReward((int)machineType);
        _rewardItem.selectedEffect.SetActive(false);
        if(blockObj != null)
        {
            blockObj.SetActive(false);
        }
        GameCenter.starCraftMng.isLotteryFinished = true;
        
    }
    /// <summary>
    /// Shows the effect for excuteTenSpeed minus 0.3 s (0.7 s by default), so it clears before the
    /// next reward is lit.
    /// </summary>
    IEnumerator ExcuteTenFinishe(starCraftRewardItem _rewardItem)
    {
        _rewardItem.selectedEffect.SetActive(true);

        yield return new WaitForSeconds(excuteTenSpeed - 0.3f);
        
        if(rewardItemsArray != null)
        {
            _rewardItem.SetItemWasChoose(false);
        }
        
        _rewardItem.selectedEffect.SetActive(false);
        
    }
}
