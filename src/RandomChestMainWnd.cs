/*
 * Hosts the chest tabs. Toggles 0-4 map by index to the GOLDBOX, EQUIPRAND, HERORAND, TINYSTORE
 * and RANDBOX sub-windows and to the matching desLab labels. A toggle click re-reads all the
 * toggles and switches to the first one that is on. InitSubWndState goes the other way, turning on
 * the toggle for the current sub-window type. Red-point events from three managers refresh the tab
 * tip markers, and the description button shows or hides desObj.
 */
using UnityEngine;

public class RandomChestMainWnd : GUIBase
{
    public GameObject closeBtn;
    public UIGrid grid;

    public GameObject blessRedTip;
    public GameObject equipRedTip;
    public GameObject heroRedTip;
    public GameObject randChestTip;

    public UIToggle[] toggles;

    public GameObject desBtn;
    public GameObject desObj;
    public GameObject[] desLab;

    protected bool isOpen;

    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;

        mutualExclusion = true;
        // Clicks, not toggle value changes, drive OnCheckChange. If toggles is null, Awake returns
        // here, so the default sub-window, description state and close button are never set up.
        if (toggles != null)
        {
            for (int i = 0; i < toggles.Length; i++)
            {
                UIEventListener.Get(toggles[i].gameObject).onClick = OnCheckChange;
            }
        }
        else
        {
            Debug.LogError("Method:Awake---->toggles is null");
            return;
        }

        // GOLDBOX is the sub-window type set as the initial one.
        InitSubGUIType = SubGUIType.GOLDBOX;
        if (desBtn != null)
        {
            UIEventListener.Get(desBtn).onClick = OnClickDes;
        }
        // isOpen mirrors desObj's visibility, and both start hidden so the first click on the
        // description button opens it.
        isOpen = false;
        if (desObj != null)
        {
            desObj.SetActive(false);
        }
        for (int i = 0; i < desLab.Length; i++)
        {
            if (desLab[i] != null)
            {
                desLab[i].SetActive(false);
            }
        }

        if(closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = OncloseWnd;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // OnCheckChange ignores its argument. Calling it here syncs the description label and
        // sub-window with whichever toggle is already on, then the tips are refreshed.
        OnCheckChange(base.gameObject);
        SetJackpotWilfareTip();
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
            // Each handler is removed before it is added, so binding twice still calls
            // SetJackpotWilfareTip once per event.
            GameCenter.mainPlayerMng.UpdateRedPointFun -= SetJackpotWilfareTip;
            GameCenter.mainPlayerMng.UpdateRedPointFun += SetJackpotWilfareTip;

            GameCenter.starCraftMng.OnTigerRedPointUpdate -= SetJackpotWilfareTip;
            GameCenter.starCraftMng.OnTigerRedPointUpdate += SetJackpotWilfareTip;

            GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent -= SetJackpotWilfareTip;
            GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent += SetJackpotWilfareTip;
        }
        else
        {
            GameCenter.mainPlayerMng.UpdateRedPointFun -= SetJackpotWilfareTip;
            GameCenter.starCraftMng.OnTigerRedPointUpdate -= SetJackpotWilfareTip;
            GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent -= SetJackpotWilfareTip;
        }
    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        // Each case writes to a fixed toggle index, so, for example, RANDBOX needs a fifth toggle.
        // A type with no case leaves every toggle as it is.
        switch (curSubGUIType)
        {
            case SubGUIType.GOLDBOX:
                if (toggles[0] != null)
                {
                    toggles[0].value = true;
                }
                break;
            case SubGUIType.EQUIPRAND:
                if (toggles[1] != null)
                {
                    toggles[1].value = true;
                }
                break;
            case SubGUIType.HERORAND:
                if (toggles[2] != null)
                {
                    toggles[2].value = true;
                }
                break;
            case SubGUIType.TINYSTORE:
                if (toggles[3] != null)
                {
                    toggles[3].value = true;
                }
                break;
            case SubGUIType.RANDBOX:
                if (toggles[4] != null)
                {
                    toggles[4].value = true;
                }
                break;
        }
    }

    private void OnClickDes(GameObject obj)
    {
        if (!isOpen)
        {
            if (desObj != null)
            {
                desObj.SetActive(true);
            }
            isOpen = true;
        }
        else
        {
            if (desObj != null)
            {
                desObj.SetActive(false);
            }
            isOpen = false;
        }
    }

    private void OnCheckChange(GameObject _go)
    {
        // All labels are hidden first, so at most one description stays visible after the switch.
        for (int i = 0; i < desLab.Length; i++)
        {
            if (desLab[i] != null)
            {
                desLab[i].SetActive(false);
            }
        }
        // Toggles are tested in order 0 to 4, and the first that is on wins. If none is on, no
        // sub-window switch happens and every label stays hidden.
        if (toggles[0].value)
        {
            if (desLab[0] != null)
            {
                desLab[0].SetActive(true);
            }
            SwitchToSubWnd(SubGUIType.GOLDBOX);
        }
        else if (toggles[1].value)
        {
            if (desLab[1] != null)
            {
                desLab[1].SetActive(true);
            }
            SwitchToSubWnd(SubGUIType.EQUIPRAND);
        }
        else if (toggles[2].value)
        {
            if (desLab[2] != null)
            {
                desLab[2].SetActive(true);
            }
            SwitchToSubWnd(SubGUIType.HERORAND);
            // Opening the hero tab clears isFirst and deletes the HeroRewardTigerMachine red
            // point. The hero tip can then go out on the next SetJackpotWilfareTip call, unless
            // LotteryHeroRewardFree is still set.
            GameCenter.starCraftMng.isFirst = false;
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.HeroRewardTigerMachine);
        }
        else if (toggles[3].value)
        {
            if (desLab[3] != null)
            {
                desLab[3].SetActive(true);
            }
            SwitchToSubWnd(SubGUIType.TINYSTORE);
        }
        else if (toggles[4].value)
        {
            if (desLab[4] != null)
            {
                desLab[4].SetActive(true);
            }
            SwitchToSubWnd(SubGUIType.RANDBOX);
        }
    }

    private void OnDisable()
    {
        // Only two of the three handlers are removed here. The DiamondBuyGoldSuccessEvent handler
        // is removed only by HandEvent(false).
        GameCenter.mainPlayerMng.UpdateRedPointFun -= SetJackpotWilfareTip;
        GameCenter.starCraftMng.OnTigerRedPointUpdate -= SetJackpotWilfareTip;
    }

    private void OncloseWnd(GameObject _obj)
    {
        // Closing goes through the UI manager by releasing the RANDCHEST window, not by
        // deactivating this object directly.
        GameCenter.uIMng.ReleaseGUI(GUIType.RANDCHEST);
    }

    protected void SetJackpotWilfareTip()
    {

        // Each tip is set separately and is skipped when its reference is null. The equip and hero
        // tips light up if either of their two red points is present.
        if (blessRedTip != null)
        {
            blessRedTip.SetActive(GameCenter.inventoryMng.GoldCanFree);   //金币福利到了免费场次
        }
        if(equipRedTip != null)
        {
            equipRedTip.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.EquipRewardTigerMachine) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.LotteryEquipRewardFree) );
        }
        if (heroRedTip != null)
        {
            heroRedTip.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.HeroRewardTigerMachine) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.LotteryHeroRewardFree));   //将领福利到了免费
        }
        
    }
}
