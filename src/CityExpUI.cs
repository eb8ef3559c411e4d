/*
 * Drives the city-experience window: three CityItem slots each describe a configured experience
 * item, and clicking one hands its config row and the player's stack (or null when none is owned)
 * back here as the current selection. Starting spends the selection through the inventory manager,
 * records when the cooldown ends, and closes the window. Inventory and team events re-run the slot
 * refresh and the button-state logic. A one-second coroutine counts the remaining cooldown down on
 * the button label.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CityExpUI : GUIBase
{
    public UIButton useItemBtn;
    public UILabel useBtnLabel;
    public UILabel useBtnCurTimes;
    public UILabel curUseMaxCount;
    public GameObject closeObj;
    public GameObject finishTip;

    public UILabel teameExpBuf;
    public UILabel noTeameExp;

    public GameObject DoubleReward;
    public GameObject NoDoubleReward;

    public GameObject noItems;
    public GameObject beginObj;

    /// <summary>
    /// Slot i is filled from config row i + 1 by RefreshItemWhenCurItemNumChange, and null entries
    /// are skipped.
    /// </summary>
    public CityItem[] cityItem = new CityItem[3];
    /// <summary>
    /// The current selection is written only by the slot click callback. itemInfo stays null when
    /// the player owns none of the selected item, and that blocks starting.
    /// </summary>
    protected MainCityHangUpRef curRef;
    protected EquipmentInfo itemInfo;


    private void Awake()
    {
        UIEventListener.Get(closeObj.gameObject).onClick = ClickClose;
        UIEventListener.Get(useItemBtn.gameObject).onClick = ClickStartCityExp;
    }
    protected override void OnOpen()
    {
        base.OnOpen();

        // Cooldown runs first, then the slots, then the button state. ChangeSate runs last, so its
        // enabled setting overrides the one StartColdTime chose.
        StartColdTime();
        RefreshItemWhenCurItemNumChange();
        ChangeSate();

        if (cityItem[0] != null)
        {
            // Simulates a click on the first slot. Its handler, installed by the refresh above,
            // selects item 1 and fills curRef and itemInfo before the player clicks anything.
            cityItem[0].SendMessage("OnClick", cityItem[0].gameObject, SendMessageOptions.DontRequireReceiver);
        }

    }
    protected override void OnClose()
    {
        base.OnClose();
    }
    private void OnEnable()
    {
        // Subscriptions live in OnEnable and OnDisable, so a disabled window receives no manager
        // events. The use-limit update reuses the backpack handler.
        GameCenter.inventoryMng.StartCityExpEvent += StartCityExp;
        GameCenter.inventoryMng.EndCityExpEvent += EndCityExp;
        GameCenter.inventoryMng.OnBackpackUpdate += BackpackUpdateUpdate;
        GameCenter.inventoryMng.OnUseLimitUpdate += BackpackUpdateUpdate;

        GameCenter.teamMng.onTeammateUpdateEvent += RefreshItemWhenCurItemNumChange;

    }
    private void OnDisable()
    {
        GameCenter.inventoryMng.StartCityExpEvent -= StartCityExp;
        GameCenter.inventoryMng.EndCityExpEvent -= EndCityExp;
        GameCenter.inventoryMng.OnBackpackUpdate -= BackpackUpdateUpdate;
        GameCenter.inventoryMng.OnUseLimitUpdate -= BackpackUpdateUpdate;

        GameCenter.teamMng.onTeammateUpdateEvent -= RefreshItemWhenCurItemNumChange;
        StopCoroutine("CountTime");
    }

    /// <summary>
    /// 更新背包
    /// </summary>
    private void BackpackUpdateUpdate()
    {
        RefreshItemWhenCurItemNumChange();
        ChangeSate();
    }
    /// <summary>
    /// 刷新内容
    /// </summary>
    private void RefreshItemWhenCurItemNumChange()
    {
        //刷新物品
        for (int i = 0; i < cityItem.Length; i++)
        {
            // SetData replaces each slot's click handler, so later clicks report the item counts
            // read during this refresh.
            if (cityItem[i] != null)
            {
                cityItem[i].SetData(i + 1, SetMainCityHangUpRefWhenCurItemChange);
            }
        }

        //刷新队伍是否有收益
        if (GameCenter.teamMng.isInTeam)
        {
            teameExpBuf.gameObject.SetActive(true);
            noTeameExp.gameObject.SetActive(false);
        }
        else
        {
            teameExpBuf.gameObject.SetActive(false);
            noTeameExp.gameObject.SetActive(true);
        }

        //是否双倍事件
        if (ConfigMng.Instance.GetParaRef(921).val <= GameCenter.mainPlayerMng.TimeDate.Hour * 100 &&
            ConfigMng.Instance.GetParaRef(922).val > GameCenter.mainPlayerMng.TimeDate.Hour * 100)
        {
            DoubleReward.gameObject.SetActive(true);
            NoDoubleReward.gameObject.SetActive(false);
        }
        else {
            DoubleReward.gameObject.SetActive(false);
            NoDoubleReward.gameObject.SetActive(true);
        }

        curUseMaxCount.text = GameCenter.inventoryMng.CurUseMaxCount.ToString();
    }
    /// <summary>
    /// 改变选中的道具
    /// </summary>
    /// <param name="refdata"></param>
    /// <param name="_info"></param>
    private void SetMainCityHangUpRefWhenCurItemChange(MainCityHangUpRef refdata, EquipmentInfo _info)
    {
        curRef = refdata;
        itemInfo = _info;

        // Shows the total duration on the button, e.g. loadingTimes 60 and times 2 give 120.
        // curRef is not null here because CityItem only invokes the callback after finding a
        // config row.
        useBtnCurTimes.text = (curRef.loadingTimes * curRef.times).ToString();

        // A null itemInfo means the player holds none of the selected item, so the start panel is
        // swapped for the no-items panel.
        if (itemInfo != null)
        {
            if (beginObj != null)
            {
                beginObj.SetActive(true);
            }
            if (noItems != null)
            {
                noItems.SetActive(false);
            }

        }
        else
        {
            if (beginObj != null)
            {
                beginObj.SetActive(false);
            }
            if (noItems != null)
            {
                noItems.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 刷新btn状态
    /// </summary>
    private void ChangeSate()
    {
        bool isOn = GameCenter.inventoryMng.IsCityExp;

        // While a session runs, the button stays disabled and the usage check is skipped.
        // Otherwise SetUseItemBtn may disable it again.
        if (isOn)
        {
            useItemBtn.isEnabled = false;
            return;
        }
        else
        {
            useItemBtn.isEnabled = true;
        }

        SetUseItemBtn();
    }

    /// <summary>
    /// 收到点击关闭
    /// </summary>
    /// <param name="go"></param>
    private void ClickClose(GameObject go)
    {
        GameCenter.uIMng.HideGUI(GUIType.CITYEXPWND);
    }

    /// <summary>
    /// 收到开始闭关按钮点击
    /// </summary>
    /// <param name="_obj"></param>
    private void ClickStartCityExp(GameObject _obj)
    {

        //使用
        if (itemInfo != null)
        {
            // The cooldown end is stored as an absolute time before the request is sent, e.g. a
            // duration of 120 at CurTime 1000 stores 1120. StartColdTime later subtracts the
            // current time from it.
            GameCenter.inventoryMng.curColdTime = ((curRef.loadingTimes * curRef.times) + GameCenter.mainPlayerMng.CurTime);
            GameCenter.inventoryMng.allColdTime = (curRef.loadingTimes * curRef.times);
            GameCenter.inventoryMng.C2S_AskStartCityExp(itemInfo.EID);
            // The window hides itself right after sending the start request.
            ClickClose(gameObject);
        }
    }
    /// <summary>
    /// 开始闭关
    /// </summary>
    private void StartCityExp()
    {
        RefreshItemWhenCurItemNumChange();
        ChangeSate();
        StartColdTime();
    }
    /// <summary>
    /// 结束闭关
    /// </summary>
    private void EndCityExp()
    {
        ChangeSate();
        RefreshItemWhenCurItemNumChange();
    }

    /// <summary>
    /// 闭关间隔冷却
    /// </summary>
    protected void StartColdTime()
    {
        // Remaining seconds, e.g. a stored end of 1120 at CurTime 1050 leaves 70. Zero or a
        // negative value means no cooldown, which clears the session flag and restores the times
        // label.
        int value = GameCenter.inventoryMng.curColdTime - GameCenter.mainPlayerMng.CurTime;

        if (value > 0)
        {
            useItemBtn.isEnabled = false;
            useBtnLabel.text = value.ToString();

            StartCoroutine(CountTime(value));
            useBtnCurTimes.gameObject.SetActive(false);
        }
        else
        {
            useItemBtn.isEnabled = true;
            useBtnLabel.text = string.Empty;
            GameCenter.inventoryMng.SetIsCityExp(false);
            useBtnCurTimes.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 冷却倒计时
    /// </summary>
    /// <param name="_time"></param>
    /// <returns></returns>
    private IEnumerator CountTime(int _time)
    {
        yield return SettingsMng.wait_1_Seconds;
        _time--;
        // Each tick either shows the decremented value and calls StartColdTime, or at zero
        // re-enables the button and clears the session flag. StartColdTime recomputes the
        // remainder from the clock and starts a fresh one-tick coroutine.
        if (_time > 0)
        {
            useBtnLabel.text = _time.ToString();
            StartColdTime();
        }
        else
        {
            useItemBtn.isEnabled = true;
            ChangeSate();
            GameCenter.inventoryMng.SetIsCityExp(false);

            useBtnLabel.text = string.Empty;
            useBtnCurTimes.gameObject.SetActive(true);
            StopCoroutine("ChatColdTime");
        }
    }
    private void SetUseItemBtn()
    {
        List<EquipmentInfo> list = GameCenter.inventoryMng.CityExpInfoList();
        // Starting needs a remaining use count above zero and at least one matching item in the
        // inventory list. At zero uses, the finish tip replaces the count label.
        bool CanStart = (GameCenter.inventoryMng.CurUseMaxCount > 0 && list.Count > 0);


        useItemBtn.isEnabled = CanStart;
        finishTip.SetActive((GameCenter.inventoryMng.CurUseMaxCount <= 0));
        curUseMaxCount.gameObject.SetActive((GameCenter.inventoryMng.CurUseMaxCount > 0));

    }
}
