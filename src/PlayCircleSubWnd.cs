/*
 * Runs the wheel-spin window. It shows the jackpot, the cost-item count and the diamond prices for
 * one and ten spins, and it sends spin, bag-claim and record requests to
 * GameCenter.randomChestMng. Results come back as manager events bound in HandEvent, and these
 * refresh the labels, the lucky-bag item list and the record panel. Awake wires the click handlers
 * and starts the countdown. OnOpen fills in the two prices and then calls Refresh.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayCircleSubWnd : GUIBase
{
    public UILabel jackPot;
    public UILabel costItemNum;
    public UILabel onecostDiamond;
    public UILabel tencostDiamond;

    public UITimer timer;
    public PlayCircleUI bigCircle;
    public PlayCircleUI smallCircle;

    public ItemUIContainer container;
    public GameObject luckBag;
    public GameObject clickObj;
    public GameObject luckBagBtn;
    public GameObject desBtn;
    public GameObject desShow;
    public UIButton closeBtn;

    public GameObject checkRecord;
    public PlayCheckRecord playCheckRecord;

    protected PlayCircleInfo curPlayCircleInfo;

    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;

        mutualExclusion = true;
        UIEventListener.Get(playCheckRecord.gameObject).onClick = OnCloseRecord;
        UIEventListener.Get(desShow).onClick = OnCloseDes;
        if (clickObj != null)
        {
            UIEventListener.Get(clickObj).onClick = CloseLukyBag;
        }
        if (desBtn != null)
        {
            UIEventListener.Get(desBtn).onClick = OnShowDes;
        }
        if (checkRecord != null)
        {
            UIEventListener.Get(checkRecord.gameObject).onClick = OnclickCheckRecord;
        }
        // The countdown is the manager's end time minus the player's current time, and the timer
        // starts only when that is positive. For example, end 1000 and now 940 start a 60
        // interval, while end 1000 and now 1000 leave the timer idle.
        if (timer != null && GameCenter.randomChestMng.EndTime - GameCenter.mainPlayerMng.CurTime > 0)
        {
            timer.StartIntervalTimer(GameCenter.randomChestMng.EndTime - GameCenter.mainPlayerMng.CurTime);
        }
        if(closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
    }

    private void OnCloseRecord(GameObject go)
    {
        if (playCheckRecord != null)
        {
            playCheckRecord.gameObject.SetActive(false);
        }
    }

    private void OnCloseDes(GameObject go)
    {
        if (desShow != null)
        {
            desShow.gameObject.SetActive(false);
        }
    }

    private void OnShowDes(GameObject go)
    {
        if (desShow != null)
        {
            desShow.gameObject.SetActive(true);
        }
    }

    private void Refresh()
    {
        // The bag button is visible only while circleDic holds at least one entry. This also runs
        // on every GetPlayCircleRewardEvent, so claiming everything hides the button.
        Dictionary<int, EquipmentInfo> luckBag = GameCenter.randomChestMng.circleDic;
        if (luckBagBtn != null)
        {
            luckBagBtn.gameObject.SetActive(luckBag.Count > 0);
        }

        RefreshJackPot();
        RefreshCostItem();
    }

    private void RefreshJackPot()
    {
        if (checkRecord != null)
        {
            // The pool total is read fresh from the manager, so each GetPlayCirclePoolDataEvent
            // updates the label without other state.
            jackPot.text = GameCenter.randomChestMng.CurJackPotCount.ToString();
        }
    }

    private void RefreshCostItem()
    {
        if (checkRecord != null)
        {
            // CurItemCount is assigned as-is to the label text, and it is re-read on every
            // backpack update.
            costItemNum.text = GameCenter.randomChestMng.CurItemCount;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        if (onecostDiamond != null)
        {
            onecostDiamond.text = GameCenter.randomChestMng.OneCostDiamondNum.ToString();
        }
        if (tencostDiamond != null)
        {
            tencostDiamond.text = GameCenter.randomChestMng.TenCostDiamondNum.ToString();
        }
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// true subscribes and false removes the same handlers. The reward event runs Refresh and then
    /// RefreshBagAfterGetReward, in the order they were added. The record handler is removed before
    /// it is added, so a repeated bind leaves only one copy attached.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.randomChestMng.GetPlayCircleRewardEvent += Refresh;
            GameCenter.randomChestMng.GetPlayCircleRewardEvent += RefreshBagAfterGetReward;
            GameCenter.randomChestMng.GetPlayCirclePoolDataEvent += RefreshJackPot;
            GameCenter.inventoryMng.OnBackpackUpdate += RefreshCostItem;
            GameCenter.randomChestMng.OnPlayCheckRecordEvent -= RefCheckRecord;
            GameCenter.randomChestMng.OnPlayCheckRecordEvent += RefCheckRecord;
        }
        else
        {
            GameCenter.randomChestMng.GetPlayCircleRewardEvent -= Refresh;
            GameCenter.randomChestMng.GetPlayCircleRewardEvent -= RefreshBagAfterGetReward;
            GameCenter.randomChestMng.GetPlayCirclePoolDataEvent -= RefreshJackPot;
            GameCenter.inventoryMng.OnBackpackUpdate -= RefreshCostItem;
            GameCenter.randomChestMng.OnPlayCheckRecordEvent -= RefCheckRecord;
        }
    }

    /// <summary>
    /// The three spin entry points differ only in the value sent to C2S_AskPlayCircle: 0 here, and
    /// 1 and 10 in the diamond variants. None of them touches the UI, which changes only when the
    /// manager raises its events.
    /// </summary>
    public void PlayCircleCostItem()
    {
        GameCenter.randomChestMng.C2S_AskPlayCircle(0);
    }

    public void PlayCircleOneCostDiamond()
    {
        GameCenter.randomChestMng.C2S_AskPlayCircle(1);
    }

    public void PlayCircleTenCostDiamond()
    {
        GameCenter.randomChestMng.C2S_AskPlayCircle(10);
    }

    /// <summary>
    /// The bag panel is shown only when circleDic has entries, and then its item list is rebuilt
    /// from that dictionary.
    /// </summary>
    public void OpenLukyBag()
    {
        Dictionary<int, EquipmentInfo> luckBag = GameCenter.randomChestMng.circleDic;
        if (checkRecord != null)
        {
            this.luckBag.gameObject.SetActive(luckBag.Count > 0);
        }
        RefreshBagAfterGetReward();
    }

    protected void RefreshBagAfterGetReward()
    {
        Dictionary<int, EquipmentInfo> luckBag = GameCenter.randomChestMng.circleDic;
        // Each bag entry becomes a new PREVIEW EquipmentInfo with the same EID and stack count, so
        // the container holds separate objects from the manager's dictionary.
        List<EquipmentInfo> equipdesc = new List<EquipmentInfo>();
        if (luckBag.Count > 0)
        {
            foreach (EquipmentInfo item in luckBag.Values)
            {
                equipdesc.Add(new EquipmentInfo(item.EID, item.StackCurCount, EquipmentBelongTo.PREVIEW));
            }

            container.RefreshItems(equipdesc, 5, equipdesc.Count);
        }
        else if(checkRecord != null)
        {
            this.luckBag.gameObject.SetActive(false);
        }
    }

    public void CloseLukyBag(GameObject _obj)
    {
        if (checkRecord != null)
        {
            luckBag.gameObject.SetActive(false);
        }
    }

    public void AskAllCircleBagReward()
    {
        GameCenter.randomChestMng.C2S_AskAllCircleBagReward();
    }

    private void OnclickCheckRecord(GameObject _obj)
    {
        GameCenter.randomChestMng.C2S_RecordPlayCircle();
    }

    /// <summary>
    /// OnclickCheckRecord only sends C2S_RecordPlayCircle. The record panel opens here when
    /// OnPlayCheckRecordEvent fires, using the manager's CurPlayCircleRecordInfo. Nothing happens
    /// if that info is null.
    /// </summary>
    private void RefCheckRecord()
    {
        curPlayCircleInfo = GameCenter.randomChestMng.CurPlayCircleRecordInfo;
        if (playCheckRecord != null)
        {
            if (curPlayCircleInfo != null)
            {
                if (checkRecord != null)
                {
                    playCheckRecord.gameObject.SetActive(true);
                }
                if (checkRecord != null)
                {
                    playCheckRecord.ShowCheckRecord(curPlayCircleInfo);
                }
            }
        }
        else
        {
            // This error is logged only when the record panel reference is missing. A null record
            // info is skipped without a log.
            Debug.LogError("大转盘上抽奖记录预制引用丢失");
        }
    }
}
