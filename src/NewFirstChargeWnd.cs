using System;
using UnityEngine;
using System.Collections.Generic;

public class NewFirstChargeWnd : GUIBase
{
    public GameObject closeBtn;
    public GameObject receiveBtn;

    public GameObject rechargeBtn6;
    public UILabel label6;

    public GameObject rechargeBtn30;
    public UILabel label30;

    public GameObject rechargeBtn68;
    public UILabel label68;
 
    public UITexture leftTexture;
    public UITexture rightTexture;

    public ItemUI[] itemUIObj = new ItemUI[4];

    public GameObject androidLab;
    public GameObject iosLab;

    private Dictionary<int, ItemUI> items = new Dictionary<int,ItemUI>();

    public int wingId = 4253;
    private int firstID = 1;//6
    private int twoID = 2;//30
    private int threeID = 3;//68

    protected FirstChargeInfo curFirstChargeInfo;

    void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;      

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }
        if (rechargeBtn6 != null)
        {
            UIEventListener.Get(rechargeBtn6).onClick = OnClickRecharge6;
        }

        if (rechargeBtn30 != null)
        {
            UIEventListener.Get(rechargeBtn30).onClick = OnClickRecharge30;
        }

        if (rechargeBtn68 != null)
        {
            UIEventListener.Get(rechargeBtn68).onClick = OnClickRecharge68;
        }

        if (receiveBtn != null)
        {
            UIEventListener.Get(receiveBtn).onClick = OnClickReceive;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        #if UNITY_ANDROID
       if (androidLab != null)
       {
           androidLab.SetActive(true);
       }
       if (iosLab != null)
       {
           iosLab.SetActive(false);
       }
        #endif
        #if UNITY_IPHONE
       if (androidLab != null)
       {
           androidLab.SetActive(false);
       }
       if (iosLab != null)
       {
           iosLab.SetActive(true);
       }
        #endif
        curFirstChargeInfo = GameCenter.rechargeRewardMng.firstChargeList.Find(info => info.id == 1);    
        Refresh();
        Refmoney();
        RefModel();
        if (curFirstChargeInfo != null)
        {
            RefItem(curFirstChargeInfo);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
        if (leftTexture != null)
        {
            Load3DObject load3DObj = leftTexture.GetComponent<Load3DObject>();
            if (load3DObj != null)
            {
                load3DObj.CleanModel();
            }
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.rechargeRewardMng.OnFirstChargeEvent += Refresh;
            GameCenter.rechargeRewardMng.OnFirstSuccUpdate += Refresh;
        }
        else
        {
            GameCenter.rechargeRewardMng.OnFirstChargeEvent -= Refresh;
            GameCenter.rechargeRewardMng.OnFirstSuccUpdate -= Refresh;
        }
    }

    private void OnClickClose(GameObject obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.CHARGEREWARD);
    }

    private void OnClickRecharge6(GameObject obj)
    {
        GameCenter.rechargeMng.C2S_RequestRecharge(firstID);
    }

    private void OnClickRecharge30(GameObject obj)
    {
        GameCenter.rechargeMng.C2S_RequestRecharge(twoID);
    }

    private void OnClickRecharge68(GameObject obj)
    {
        GameCenter.rechargeMng.C2S_RequestRecharge(threeID);
    }

    private void OnClickReceive(GameObject obj)
    {
        if (curFirstChargeInfo != null)
        {
            GameCenter.rechargeRewardMng.C2S_RequestFirstAgain(curFirstChargeInfo);
        }
    }

    private void Refresh()
    {
        if (GameCenter.rechargeRewardMng.ChargeTimes < 1)//为充值过
        {
            if (rechargeBtn6 != null)
            {
                rechargeBtn6.SetActive(true);
            }
            if (rechargeBtn30 != null)
            {
                rechargeBtn30.SetActive(true);
            }
            if (rechargeBtn68 != null)
            {
                rechargeBtn68.SetActive(true);
            }
            if (receiveBtn != null)
            {
                receiveBtn.SetActive(false);
            }
        }
        else 
        {
            if (GameCenter.rechargeRewardMng.ChargeFirstID == 1)
            {
                #region 首冲6元领取奖励
                if (GameCenter.rechargeRewardMng.FirstRewardState == 1)
                {
                    if (rechargeBtn6 != null)
                    {
                        rechargeBtn6.SetActive(false);
                    }
                    if (rechargeBtn30 != null)
                    {
                        rechargeBtn30.SetActive(false);
                    }
                    if (rechargeBtn68 != null)
                    {
                        rechargeBtn68.SetActive(false);
                    }
                    if (receiveBtn != null)
                    {
                        receiveBtn.SetActive(true);
                    }
                }
                else if (GameCenter.rechargeRewardMng.FirstRewardState == 2)
                {
                    GameCenter.uIMng.HideGUI(GUIType.CHARGEREWARD);
                }
                #endregion
            }
            else if(GameCenter.rechargeRewardMng.ChargeFirstID == 2)
            {
                GameCenter.uIMng.HideGUI(GUIType.CHARGEREWARD);
            }
        }

    }

    private void RefItem(FirstChargeInfo _info)
    {
        for (int i = 0; i < _info.rewardList.Count; i++)
        {
            EquipmentInfo equipInfo = _info.rewardList[i];
            if (i < itemUIObj.Length && itemUIObj[i] != null)
            {
                if (!items.ContainsKey(i))
                {
                    itemUIObj[i].FillInfo(equipInfo);
                    items.Add(i, itemUIObj[i]);
                }
                else
                {
                    items[i].FillInfo(equipInfo);
                }
                items[i].gameObject.SetActive(true);
                items[i].ShowTooltip = true;
            }


        }

    }

    private void RefModel()
    {
        if (leftTexture != null)
        {
            Load3DObject load3DObj = leftTexture.GetComponent<Load3DObject>();
            if (load3DObj != null)
            {
                load3DObj.LoadModel(NGUI3DType.Entourage);
            }
        }

        if (rightTexture != null)
        {

            if (wingId != 0)
            {
                EquipmentInfo equip = new EquipmentInfo(wingId, EquipmentBelongTo.PREVIEW);
                if (equip != null && rightTexture != null)
                {
                    GameCenter.previewManager.TryPreviewSingleEquipment(equip, rightTexture);
                }
            }
        }
    }

    private void Refmoney()
    {
        if (GameCenter.RechargeDict.ContainsKey(firstID))
        {
            string[] split = GameCenter.RechargeDict[firstID].Split(new char[] { '|' });

            if (split.Length >= 1)
            {
                string moneyStr = split[0];

                if (label6 != null)
                {
                    label6.text = moneyStr;
                }
            }
            else
            {
                Debug.LogError("RechargeDict Param Error! ---" + GameCenter.RechargeDict[firstID]);
            }
        }

        if (GameCenter.RechargeDict.ContainsKey(twoID))
        {
            string[] split = GameCenter.RechargeDict[twoID].Split(new char[] { '|' });

            if (split.Length >= 1)
            {
                string moneyStr = split[0];

                if (label30 != null)
                {
                    label30.text = moneyStr;
                }
            }
            else
            {
                Debug.LogError("RechargeDict Param Error! ---" + GameCenter.RechargeDict[twoID]);
            }
        }
        if (GameCenter.RechargeDict.ContainsKey(threeID))
        {
            string[] split = GameCenter.RechargeDict[threeID].Split(new char[] { '|' });

            if (split.Length >= 1)
            {
                string moneyStr = split[0];

                if (label68 != null)
                {
                    label68.text = moneyStr;
                }
            }
            else
            {
                Debug.LogError("RechargeDict Param Error! ---" + GameCenter.RechargeDict[threeID]);
            }
        }

    }
}
