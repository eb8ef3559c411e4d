/*
 * Runs the royal box window. It requests box data on Awake and redraws whenever the inventory
 * manager raises its info or success events, which are bound in HandEvent. Refresh hands each
 * TFBoxInfo to a TFBoxUI slot and subscribes RefreshBtn to the slot's selection event. Selecting a
 * slot stores it in selectInfo and updates the buttons, fee and description. The two open actions
 * then act on selectInfo: OpenBox starts a timed opening, and OpenTheBoxRightNow asks for
 * confirmation before a paid immediate one.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 天狐宝箱界面
/// </summary>
public class TFboxWnd : GUIBase {
    public TFBoxUI[] boxUI;                            //八个宝箱的ui
    public GameObject openRightNow;
    public GameObject quickBtn;                        //快速完成按钮
    public GameObject timeLimitObj;
    public GameObject quickBtnBack;                    //快速开启置灰按钮
    public UILabel timesLimitNum;              //开启次数限制
    /// <summary>
    /// Defaults to 20 and is replaced in Awake by timesOne when that config row exists.
    /// </summary>
    protected int totalNum = 20;          //开启总次数上限
    public UILabel quicklyFee;                         //快速完成需要钻石数量
    public UILabel des;
    public UIButton open;
    public GameObject openGray;
    public UIButton closeBtn;
    public GameObject desBtn;
    public GameObject desObj;

    protected bool isOpen = false;
    /// <summary>
    /// Set only by RefreshBtn. It stays null until a slot reports a selection, and both open
    /// actions do nothing while it is null.
    /// </summary>
    protected TFBoxInfo selectInfo; //选中的那个宝箱
    private void Awake() {
        mutualExclusion = true;
        layer = GUIZLayer.TOPWINDOW;
        // The reply raises GetTFBoxInfoEvent, which calls Refresh while events are bound.
        GameCenter.inventoryMng.C2S_AskTFBoxInfo();
        if(quickBtn != null) {
            UIEventListener.Get(quickBtn.gameObject).onClick = OpenTheBoxRightNow;
        }
        if(open != null) {
            UIEventListener.Get(open.gameObject).onClick = OpenBox;
        }
        if(closeBtn != null) {
            UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;
        }
        TimeLimitSwitchStepRef tsr = ConfigMng.Instance.GetTimeLimitSwitchStepRef(0 , 1);
        if(tsr != null) {
            totalNum = tsr.timesOne;
        }
        if(desBtn != null) {
            UIEventListener.Get(desBtn).onClick = OnClickDes;
        }
        if(desObj != null) {
            desObj.SetActive(false);
        }
    }

    void OnEnable() {
    }

    void OnDisable() {
        
    }
    /// <summary>
    /// 逻辑
    /// </summary>
    void Refresh() {
        if(GameCenter.inventoryMng.HasSwitchLimit == SwitchLimit.Limit) {
            if(timeLimitObj != null) {
                timeLimitObj.SetActive(true);
            }
            if(timesLimitNum != null) {
                timesLimitNum.gameObject.SetActive(true);
                // Shows the remaining count over the total, never below zero. With totalNum 20 and
                // 5 used it reads 15/20; with 23 used it reads 0/20.
                if(totalNum - GameCenter.inventoryMng.RoyalBoxTimeNum <= 0) {
                    timesLimitNum.text = "0/" + totalNum;
                }
                else {
                    timesLimitNum.text = (totalNum - GameCenter.inventoryMng.RoyalBoxTimeNum) + "/" + totalNum;
                }
            }
        }
        else {
            if(timeLimitObj != null) {
                timeLimitObj.SetActive(false);
            }
        }
        // The grey open button and the hidden description are the look before any selection, and
        // RefreshBtn reverses both.
        if(openGray != null) {
            openGray.SetActive(true);
        }
        if(des != null) {
            des.gameObject.SetActive(false);
        }
        List<TFBoxInfo> ls = GameCenter.inventoryMng.tfBoxInfoList;
        for(int i = 0;i < boxUI.Length;i++) {
            if(i < ls.Count) {
                if(boxUI[i] != null) {
                    boxUI[i].CurInfo = ls[i];
                    // Without a selection, SetToggleSelect acts only for slot 0. With a selection,
                    // the slot holding the same server id reruns RefreshBtn so the buttons match
                    // the new data.
                    if(selectInfo == null) {
                        boxUI[i].SetToggleSelect(i);
                    }
                    else if(selectInfo.serverData.id == ls[i].serverData.id) {
                        RefreshBtn(ls[i]);
                    }
                    // Remove-then-add keeps one RefreshBtn subscription per slot across repeated
                    // refreshes.
                    boxUI[i].SelectToggleEvent -= RefreshBtn;
                    boxUI[i].SelectToggleEvent += RefreshBtn;
                }
                else {
                    Debug.LogError("第" + i + "个boxUI为空");
                }
            }
            else {
                // Slots past the data count get null and show their empty look.
                boxUI[i].CurInfo = null;
            }
        }


    }

    protected override void OnOpen() {
        base.OnOpen();
        Refresh();

    }

    protected override void OnClose() {
        base.OnClose();

    }

    protected override void HandEvent(bool _bind) {
        base.HandEvent(_bind);
        if(_bind) {
            GameCenter.inventoryMng.GetTFBoxInfoEvent += Refresh;
            GameCenter.inventoryMng.GetTFBoxSucces += Refresh;
        }
        else {
            GameCenter.inventoryMng.GetTFBoxInfoEvent -= Refresh;
            GameCenter.inventoryMng.GetTFBoxSucces -= Refresh;
        }
    }

    /// <summary>
    /// 快速开启
    /// </summary>
    public void OpenTheBoxRightNow(GameObject _obj) {
        //点击打开宝箱，消息提示考虑
        if(selectInfo != null) {
            //可以直接开启
            GameCenter.messageMng.AddClientMsg(414 , new string[] { quicklyFee.text } , (object[] a) => {
                // Runs only when message 414, which shows the displayed fee, is confirmed. Mode 2
                // here sets this request apart from the 1 sent by OpenBox, and the current
                // QuicklyFee goes with it.
                GameCenter.inventoryMng.C2S_AskStartOpenBox(2 , (int)selectInfo.serverData.id , selectInfo.QuicklyFee);
                // On the platform build, a box with a nonzero end time gets its remaining-time
                // notification reset.
                if(selectInfo.serverData.getTime != 0 && GameCenter.instance.isPlatform) {
                    LanreroSdkManager.Instance.SetNotificationInfos((int)LocalNotificationType.箱子剩余时间通知 , "00:00:00" , "123" , "123");
                }
            } , (object[] a) => {});

        }
    }
    /// <summary>
    /// 计时开启
    /// </summary>
    /// <param name="_obj"></param>
    public void OpenBox(GameObject _obj) {
        if(selectInfo != null) {
            // Sends the timed start request at once. If config rows 930 and 928 exist on the
            // platform build, it then schedules an unlock notification at LockTime using their
            // texts.
            GameCenter.inventoryMng.C2S_AskStartOpenBox(1 , (int)selectInfo.serverData.id , selectInfo.QuicklyFee);
            ParaConfigRef tbLocalConig = ConfigMng.Instance.GetParaRef(930);
            if(tbLocalConig != null) {
                ParaConfigRef rb = ConfigMng.Instance.GetParaRef(928);
                if(rb != null&&GameCenter.instance.isPlatform) {
                    LanreroSdkManager.Instance.SetNotificationInfos((int)LocalNotificationType.箱子解锁通知 , selectInfo.LockTime , tbLocalConig.des , rb.des);
                }
            }
        }
        
    }
    /// <summary>
    /// 关闭该界面
    /// </summary>
    /// <param name="_obj"></param>
    public void CloseWnd(GameObject _obj) {
        GameCenter.uIMng.HideGUI(GUIType.TFBOX);
    }
    /// <summary>
    /// 根据选中的cell刷新快速开启按钮是否可用
    /// </summary>
    /// <param name="_info"></param>
    public void RefreshBtn(TFBoxInfo _info) {
        selectInfo = _info;
        if(selectInfo == null) {
            Debug.LogError("selectInfo=null");
            return;
        }
        if(openRightNow != null) {
            // Open boxes hide the quick-open group, which is shown for Lock and Processing.
            openRightNow.gameObject.SetActive(_info.CurState != TFBoxInfo.State.Open);
        }
        if(GameCenter.inventoryMng.HasSwitchLimit == SwitchLimit.Limit) {
            // Under the limit, the live quick button is swapped for its grey copy once no openings
            // remain. Without a limit, the live button is shown.
            if(totalNum - GameCenter.inventoryMng.RoyalBoxTimeNum > 0) {
                if(quickBtn != null) {
                    quickBtn.SetActive(true);
                }
                if(quickBtnBack != null) {
                    quickBtnBack.SetActive(false);
                }
            }
            else {
                if(quickBtn != null) {
                    quickBtn.SetActive(false);
                }
                if(quickBtnBack != null) {
                    quickBtnBack.SetActive(true);
                }
            }
        }
        else {
            if(quickBtn != null) {
                quickBtn.SetActive(true);
            }
        }
        if(open != null) {
            // The timed open button needs a box that is not Open and no other box already
            // processing, as checked by the inventory manager.
            open.gameObject.SetActive(!GameCenter.inventoryMng.IsHaveOtherProcessingBox() && (_info.CurState != TFBoxInfo.State.Open));
        }
        if(openGray != null) {
            openGray.SetActive(false);
        }
        if(quicklyFee != null) {
            // QuicklyFee is read at this moment, so a processing box's fee reflects its remaining
            // time at selection or refresh.
            quicklyFee.text = _info.QuicklyFee.ToString();
        }
        if(des != null) {
            des.gameObject.SetActive(true);
            des.text = _info.CurRef.des;
        }
    }

    private void OnClickDes(GameObject obj) {
        if(desObj != null) {
            desObj.SetActive(true);
        }
    }
}
