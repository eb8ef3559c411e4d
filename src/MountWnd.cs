/*
 * Drives the mount window's three tabs (feeding, skin change and equipment). Each toggle switches
 * the sub-window and shows the matching description label. It keeps the three upgrade hint markers
 * in sync with the current mount by re-evaluating CanLevelUp, CanChangeUp and CanUpEq whenever the
 * backpack or mount equipment changes. It also shows an event countdown whose visibility depends
 * on the current open-service day.
 */
using UnityEngine;

public class MountWnd : GUIBase
{
    [HideInInspector]
    public UnityEngine.GameObject closeBtn;
    protected MountInfo curMountInfo;
    public UnityEngine.GameObject feedTip;
    public UnityEngine.GameObject changeTip;
    public UnityEngine.GameObject eqTip;
    public GameObject desBtn;//说明按钮
    public GameObject desObj;
    public GameObject[] desLab = new GameObject[3];

    public UITimer timerLab; // 活动倒计时

    public UIToggle[] toggles = new UIToggle[3];

    #region UNITY CALLBACK

    protected void Awake()
    {
        // Every toggle shares SetToggle, which reads all toggle states rather than the clicked
        // object.
        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i] != null)
                UIEventListener.Get(toggles[i].gameObject).onClick = SetToggle;
        }
        // Feeding is the default sub-window; InitSubWndState later maps the active sub-window back
        // onto a toggle.
        InitSubGUIType = SubGUIType.MOUNTFEED;
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
        if (desBtn != null)
        {
            UIEventListener.Get(desBtn).onClick = OnClickDes;
        }
        if (desObj != null)
        {
            desObj.SetActive(false);
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshTime();
        curMountInfo = GameCenter.mountMng.CurMountInfo;
        // Syncs the sub-window with whichever toggle is already on; the passed object is ignored.
        SetToggle(gameObject);
        // After SetToggle, every label is hidden again and only the first is shown, whichever tab
        // is active.
        for (int i = 0; i < desLab.Length; i++)
        {
            if (desLab[i] != null)
            {
                desLab[i].SetActive(false);
            }
        }
        if (desLab[0] != null)
        {
            desLab[0].SetActive(true);
        }

        ShowTip();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.inventoryMng.OnBackpackUpdate += ShowTip;
            // Removing before adding keeps one subscription if binding runs twice; the backpack
            // handler is added without that guard.
            GameCenter.mountMng.OnMountEquipUpdate -= ShowTip;
            GameCenter.mountMng.OnMountEquipUpdate += ShowTip;
        }
        else
        {
            GameCenter.inventoryMng.OnBackpackUpdate -= ShowTip;
            GameCenter.mountMng.OnMountEquipUpdate -= ShowTip;
            // Unbinding, which happens on close, also tries to unload unused assets.
            Utils.TryUnloadAssets();
        }
    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        // Turns on the toggle matching the requested sub-window; other sub-window types leave the
        // toggles unchanged.
        switch (curSubGUIType)
        {
            case SubGUIType.MOUNTFEED:
                if (toggles[0] != null)
                    toggles[0].value = true;
                break;
            case SubGUIType.MOUNTCHANGE:
                if (toggles[1] != null)
                    toggles[1].value = true;
                break;
            case SubGUIType.MOUNTEQ:
                if (toggles[2] != null)
                    toggles[2].value = true;
                break;
        }
    }

    private void OnClickDes(GameObject obj)
    {
        if (desObj != null)
        {
            desObj.SetActive(true);
        }
    }
    #endregion
    private void SetToggle(GameObject go)
    {
        for (int i = 0; i < desLab.Length; i++)
        {
            if (desLab[i] != null)
            {
                desLab[i].SetActive(false);
            }
        }
        // toggles 0 to 1 are read without null checks, so those entries must be assigned in the
        // inspector. The first toggle found on wins.
        if (toggles[0].value == true)
        {
            if (desLab[0] != null)
            {
                desLab[0].SetActive(true);
            }
            SwitchToSubWnd(SubGUIType.MOUNTFEED);
        }
        else if (toggles[1].value == true)
        {
            if (desLab[1] != null)
            {
                desLab[1].SetActive(true);
            }
            SwitchToSubWnd(SubGUIType.MOUNTCHANGE);
        }
        else if (toggles[2].value == true)
        {
            if (desLab[2] != null)
            {
                desLab[2].SetActive(true);
            }
            SwitchToSubWnd(SubGUIType.MOUNTEQ);
        }
    }

    private void ShowTip()
    {
        // Hints are updated only when the mount function is open and a mount exists; otherwise
        // they keep their last state.
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Mount) && GameCenter.mountMng.CurMountInfo != null)
        {
            if (feedTip != null)
            {
                feedTip.SetActive(GameCenter.mountMng.CurMountInfo.CanLevelUp);
            }
            if (changeTip != null)
            {
                changeTip.SetActive(GameCenter.mountMng.CurMountInfo.CanChangeUp);
            }
            if (eqTip != null)
            {
                eqTip.SetActive(GameCenter.mountMng.CurMountInfo.CanUpEq);
            }
        }
    }

    // 刷新活动的时间
    private void RefreshTime()
    {
        if (GameCenter.openServiceMng.curOpenServiceInfo != null)
        {
            if (timerLab != null)
            {
                // Counts down to the open-service end time and hides itself on timeout.
                timerLab.StartIntervalTimer(GameCenter.openServiceMng.curOpenServiceInfo.ServerEndTime);
                timerLab.onTimeOut = x => { timerLab.gameObject.SetActive(false); };
            }
        }
        else if (timerLab != null)
        {
            timerLab.gameObject.SetActive(false);
        }

        // 7日时间处理
        if (GameCenter.openServiceMng.curOpenServiceDay == 3)
        {
            // This check runs after the block above and decides the final visibility, so the timer
            // shows only on that service day.
            if (timerLab != null) timerLab.gameObject.SetActive(true);
        }
        else
        {
            if (timerLab != null) timerLab.gameObject.SetActive(false);
        }
    }
}
