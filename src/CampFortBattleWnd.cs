/*
 * Drives the fort battle window. While enabled, it listens to the camp manager's top-refresh
 * event, fills the leader slots and restarts a once-per-second countdown of the fort battle time.
 * On enable it also shows which side attacks and which defends, based on the player's camp, and it
 * hides the dungeon timer until the window is disabled again. A guide button opens a tips panel;
 * clicking a leader entry there asks the server to find that boss and closes the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CampFortBattleWnd : MonoBehaviour
{
    /// <summary>
    /// 表示最后领主战的剩余时间
    /// </summary>
    public UILabel remainingTimeLabel;

    /// <summary>
    /// 领主item指针
    /// </summary>
    public CampFortItem[] campFortItems;

    /// <summary>
    /// 副本时间
    /// </summary>
    public UILabel DunGeonTime;

    /// <summary>
    /// 引导按钮
    /// </summary>
    public UIButton guideButton;

    /// <summary>
    /// Tips
    /// </summary>
    public GameObject guidePanel;

    /// <summary>
    /// 引导界面关闭按钮
    /// </summary>
    public UIButton guidePanelClose;

    /// <summary>
    /// 遮罩
    /// </summary>
    public GameObject closeBG;

    /// <summary>
    /// 堕天使
    /// </summary>
    public GameObject FallenAngelDefencer;

    /// <summary>
    /// 圣所天使
    /// </summary>
    public GameObject SanAngelDefencer;

    /// <summary>
    /// 圣所天使
    /// </summary>
    public GameObject SanAngelAttacker;

    /// <summary>
    /// 堕天使
    /// </summary>
    public GameObject FallenAngelAttacker;

    //领主
    public CampFortItem AttackLeader;
    public CampFortItem DefenceLeader;
    public CampFortItem DefenceGeneral;


    /// <summary>
    /// Every countdown tick reuses this single one-second wait object instead of allocating a new
    /// one per yield.
    /// </summary>
    private WaitForSeconds waitSecond = new WaitForSeconds(1f);

    /// <summary>
    /// Click handlers are added once here; the close button and the backdrop both close the guide
    /// panel.
    /// </summary>
    private void Awake()
    {
        if (guideButton != null)
        {
            UIEventListener.Get(guideButton.gameObject).onClick += OnGuideButtonClick;
        }
        if (guidePanelClose != null)
        {
            UIEventListener.Get(guidePanelClose.gameObject).onClick += OnGuidePanelClose;
        }
        if (closeBG != null)
        {
            UIEventListener.Get(closeBG).onClick += OnGuidePanelClose;
        }
    }
    void Start()
    {
    }

    private void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps refreshes from reaching the window
        // while it is hidden and avoids stacking handlers across enable cycles.
        GameCenter.campMng.OnRefreshTopEvent += OnRefreshLeaders;//监听Top消息刷新阵营
        DunGeonTime.gameObject.SetActive(false);

        SetAttackerAndDefencer();//设置攻防方
    }

    private void OnDisable()
    {
        GameCenter.campMng.OnRefreshTopEvent -= OnRefreshLeaders;//Dis掉事件
        DunGeonTime.gameObject.SetActive(true);
    }

    /// <summary>
    /// 刷新领主信息
    /// </summary>
    private void OnRefreshLeaders()
    {
        // Leader slots are filled only when at least three exist, and slot i takes the i-th leader
        // from the camp manager's list.
        if (campFortItems.Length >= 3)
        {
            var leadersInfoList = GameCenter.mainPlayerMng.campMng.campNpcInforList;

            for (int i = 0; i < leadersInfoList.Count; i++)
            {
                campFortItems[i].Set(leadersInfoList[i]);
            }
        }
        //更新时间
        StopAllCoroutines();
        // Earlier coroutines are stopped just before this, so only one countdown updates the label
        // after each refresh.
        StartCoroutine(TimeCount(GameCenter.mainPlayerMng.campMng.FortBattleTime));
    }

    /// <summary>
    /// 时间倒数
    /// </summary>
    IEnumerator TimeCount(int _time)
    {
        // The countdown includes zero, so 125 seconds shows 00:2:05, then 00:2:04, down to 00:0:00
        // before stopping; seconds are zero-padded but minutes are not.
        while (_time >= 0)
        {
            string timeString = "00:" + _time / 60 + ":" + (_time % 60).ToString().PadLeft(2, '0');

            remainingTimeLabel.text = timeString;
            _time--;
            yield return waitSecond;
        }
    }

    /// <summary>
    /// 引导按钮点击回调
    /// </summary>
    /// <param name="_obj"></param>
    private void OnGuideButtonClick(GameObject _obj)
    {
        if (guidePanel != null)
        {
            guidePanel.SetActive(true);
        }

        SetLeadersInfoInTips();
    }

    /// <summary>
    /// 关闭引导界面按钮的回调
    /// </summary>
    /// <param name="_obj"></param>
    private void OnGuidePanelClose(GameObject _obj)
    {
        if (guidePanel != null)
        {
            guidePanel.SetActive(false);
        }
    }

    /// <summary>
    /// 设置攻防方
    /// </summary>
    private void SetAttackerAndDefencer()
    {
        CampInfo campInfo = GameCenter.mainPlayerMng.campMng.MyCampInfo;

        if (campInfo != null)
        {
            // A defending camp of 3 shows the fallen angels defending and the sanctuary angels
            // attacking; any other value shows the reverse, so exactly two of the four markers are
            // active.
            if (campInfo.DefCamp == 3)
            {
                FallenAngelDefencer.SetActive(true);
                SanAngelAttacker.SetActive(true);
                FallenAngelAttacker.SetActive(false);
                SanAngelDefencer.SetActive(false);
            }
            else
            {
                SanAngelDefencer.SetActive(true);
                FallenAngelAttacker.SetActive(true);
                SanAngelAttacker.SetActive(false);
                FallenAngelDefencer.SetActive(false);
            }
        }
        else
        {
            Debug.LogError("Method----->SetAttackerAndDefencer campInfo is null");
            return;
        }
    }

    /// <summary>
    /// 设置Tips中的领主信息
    /// </summary>
    private void SetLeadersInfoInTips()
    {
        var leadersInfoList = GameCenter.mainPlayerMng.campMng.campNpcInforList;

        if (leadersInfoList == null)
        {
            Debug.LogError("Method----->SetLeadersInfoInTips:leadersInfoList is null");
            return;
        }

        for (int i = 0; i < leadersInfoList.Count; i++)
        {
            // Each leader goes to the tips slot matching its boss type; types without a slot and
            // unassigned slots are skipped.
            switch (leadersInfoList[i].bossType)
            {
                case CampFortNPCInfor.BossType.ATTACKLEADER:
                    if (AttackLeader != null)
                    {
                        AttackLeader.Set(leadersInfoList[i]);
                        // Assigning the handler rather than adding it keeps one OnFindBoss per
                        // item, however often the tips are opened.
                        UIEventListener.Get(AttackLeader.gameObject).onClick = OnFindBoss;
                    }
                    break;
                case CampFortNPCInfor.BossType.DEFENCELEADER:
                    if (DefenceLeader != null)
                    {
                        DefenceLeader.Set(leadersInfoList[i]);
                        UIEventListener.Get(DefenceLeader.gameObject).onClick = OnFindBoss;
                    }
                    break;
                case CampFortNPCInfor.BossType.DEFENCEGENERAL:
                    if (DefenceGeneral != null)
                    {
                        DefenceGeneral.Set(leadersInfoList[i]);
                        UIEventListener.Get(DefenceGeneral.gameObject).onClick = OnFindBoss;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 查找Boss
    /// </summary>
    /// <param name="_obj"></param>
    private void OnFindBoss(GameObject _obj)
    {
        CampFortItem fortItem = _obj.GetComponent<CampFortItem>();
        if (fortItem == null)
        {
            Debug.LogError("Method----->OnFindBoss:fortItem is null");
            return;
        }

        // The panel is closed after the request is sent; the close handler ignores the clicked
        // object passed to it.
        GameCenter.mainPlayerMng.campMng.C2S_AskFindBoss(fortItem.BossIndex);

        //关闭Panel
        OnGuidePanelClose(_obj);
    }
}
