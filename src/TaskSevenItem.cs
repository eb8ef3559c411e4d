/*
 * Drives a banner for day-based target rewards, choosing a seven-day or a fifteen-day layout by
 * comparing the manager's TargetDays with the configured maxima. In the seven-day phase it scans
 * targets by SevenID, counts claimed ones, and shows the earliest unlocked target still open;
 * after seven claims it hides itself. In the fifteen-day phase it shows only the current day's
 * target, and beyond that range it hides. Its button opens the matching target window using the
 * same day test.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TaskSevenItem : MonoBehaviour
{
    public UIButton goToBtn;                // 按钮,打开七日目标界面
    public UILabel dayLabel;                //第几日
    public UILabel nameLabel;               //达成内容
    public UILabel progressLab;             //达成进度显示
    public UISlider slider;                 //滚动条显示()
    public ItemUI rewardItem;               //奖励显示
    public GameObject redPoint;             //红点显示
    public GameObject sevenGo;              //七日任务显示
    public GameObject fifteenGo;            //十五日任务显示
    public GameObject dayFinishLabel;       //当日任务完成标志
    
    void Awake()
    {
        if (goToBtn != null)
        {
            UIEventListener.Get(goToBtn.gameObject).onClick = OnClickGoToBtn;
        }
    }

    private void OnClickGoToBtn(GameObject _go)
    {
        //根据天数判断打开哪个界面
        if (GameCenter.sevenTargetMng.TargetDays <= ConfigMng.Instance.maxSevenDay)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.SEVENTARGET);
        }
        else
        {
            GameCenter.uIMng.SwitchToUI(GUIType.FIFTEENTARGET);
        }
    }

    public void RefreshTaskSevenItem()
    {
        //默认所有显示都屏蔽
        if (dayFinishLabel != null)
        {
            dayFinishLabel.SetActive(false);
        }

        // This is the same boundary the button uses: TargetDays equal to maxSevenDay still counts
        // as the seven-day phase.
        if (GameCenter.sevenTargetMng.TargetDays <= ConfigMng.Instance.maxSevenDay)
        {
            //界面切换
            if (sevenGo != null)
            {
                sevenGo.SetActive(true);
            }
            if (fifteenGo != null)
            {
                fifteenGo.SetActive(false);
            }

            //需要显示的情况：
            //当前TargetDays之前的未完成，显示最早一个未完成的项
            //当前TargetDays未达成
            //全部都做完了，什么都不显示了
            int haveLoseCount = 0;
            SevenTargetInfo curSevenInfo = null;
            TargetMainRef curTargetRef = null;        //为了显示而存储的Info

            // Dictionary order is not guaranteed, so the values are copied and sorted by SevenID;
            // the scan then goes day 1, 2, 3 and so on.
            List<SevenTargetInfo> list = new List<SevenTargetInfo>();

            foreach (SevenTargetInfo info in GameCenter.sevenTargetMng.sevenTargetInfoDic.Values)
            {
                list.Add(info);
            }

            list.Sort(SortList);

            for (int j = 0; j < list.Count; j++ )
            {
                SevenTargetInfo info = list[j];
                if (info == null)
                {
                    continue;
                }
                //当前id超过了达成的天数，那么不再显示之后的
                if (GameCenter.sevenTargetMng.TargetDays < info.SevenID)
                {
                    continue;
                }

                // Entries without a configuration row are skipped and count neither way.
                TargetMainRef targetMainRef = ConfigMng.Instance.GetTargetMainRef(info.SevenID);
                if (targetMainRef == null)
                {
                    continue;
                }

                // Claimed targets add to haveLoseCount, and the first target that is short of
                // valCount, or reached but unclaimed, stops the scan. E.g. days 1 and 2 claimed
                // with day 3 at 2 of 3 gives a count of 2 and shows day 3.
                if (info.HaveGetTargetNum == targetMainRef.valCount && info.HasReceive)
                {
                    ++haveLoseCount;
                }
                else if (info.HaveGetTargetNum < targetMainRef.valCount ||                  //尚未完成
                        (info.HaveGetTargetNum == targetMainRef.valCount && (info.HasReceive == false)))        //完成但是未领取
                {
                    curSevenInfo = info;
                    curTargetRef = targetMainRef;
                    break;
                }
            }

            //横幅在任务全部完成过后，是不再显示的
            if (haveLoseCount >= 7)
            {
                this.gameObject.SetActive(false);
                return;
            }

            this.gameObject.SetActive(true);

            // 如果没有完成的目标
            if (curSevenInfo != null && curTargetRef != null)
            {
                // 天数
                if (dayLabel != null)
                {
                    dayLabel.text = curSevenInfo.SevenID.ToString();
                }

                // 目标名称
                if (nameLabel != null)
                {
                    nameLabel.text = curTargetRef.targetText.Replace("\\n", "\n");
                }

                // 目标进度
                if (progressLab != null)
                {
                    // Progress is HaveTotalTargetNum over a fixed 7, and the slider uses the same
                    // ratio; e.g. 3 gives 3/7 and about 0.43.
                    progressLab.text = curSevenInfo.HaveTotalTargetNum + "/" + 7;
                }

                // 目标进度条
                if (slider != null)
                {
                    slider.value = curSevenInfo.HaveTotalTargetNum / 7.0f;
                }

                // 显示奖励
                EquipmentInfo tmpItemInfo = new EquipmentInfo(curTargetRef.ipmItem, EquipmentBelongTo.PREVIEW);
				if (rewardItem != null && tmpItemInfo != null)
                {
                    rewardItem.FillInfo(tmpItemInfo);
                }

                // 红点
                if (redPoint != null)
                {
                    // The red point reflects whether the manager holds any red-point entries at
                    // all.
                    redPoint.SetActive(GameCenter.sevenTargetMng.redPointList.Count > 0);
                }

                // 奖励界面显示
                if (nameLabel != null)
                {
                    nameLabel.gameObject.SetActive(true);
                }

                if (progressLab != null)
                {
                    progressLab.gameObject.SetActive(true);
                }
            }
            else
            {
                //全部任务已经完成了
                TargetMainRef curRewardRef = ConfigMng.Instance.GetTargetMainRef(haveLoseCount + 1);
                if (curRewardRef != null)
                {
                    EquipmentInfo tmpItemInfo = new EquipmentInfo(curRewardRef.ipmItem, EquipmentBelongTo.PREVIEW);
                    rewardItem.FillInfo(tmpItemInfo);
                }

                if (redPoint != null)
                {
                    redPoint.SetActive(false);
                }

                if (sevenGo != null)
                {
                    sevenGo.SetActive(false);
                }

                if (nameLabel != null)
                {
                    nameLabel.gameObject.SetActive(false);
                }

                if (progressLab != null)
                {
                    progressLab.gameObject.SetActive(false);
                }

                if (dayFinishLabel != null)
                {
                    dayFinishLabel.SetActive(true);
                }
            }
        }
        else if (GameCenter.sevenTargetMng.TargetDays <= ConfigMng.Instance.maxFifteenDay)
        {
            // Unlike the seven-day phase, the banner stays visible here whatever the completion
            // state.
            this.gameObject.SetActive(true);

            if (sevenGo != null)
            {
                sevenGo.SetActive(false);
            }

            if (fifteenGo != null)
            {
                fifteenGo.SetActive(true);
            }

            // The current day's target is looked up directly by TargetDays; earlier days are not
            // scanned.
            TargetMainRef targetMainRef = ConfigMng.Instance.GetTargetMainRef(GameCenter.sevenTargetMng.TargetDays);

            if(targetMainRef != null)
            {
                // 显示奖励
                EquipmentInfo tmpItemInfo = new EquipmentInfo(targetMainRef.ipmItem, EquipmentBelongTo.PREVIEW);
                if (rewardItem != null && tmpItemInfo != null)
                {
                    rewardItem.FillInfo(tmpItemInfo);
                }

                // 目标名称
                if (nameLabel != null)
                {
                    nameLabel.text = targetMainRef.targetText.Replace("\\n", "\n");
                }
            }

            // Without an info for the day, the banner falls back to 0/7, an empty bar and no red
            // point.
            SevenTargetInfo tmpSevenTableInfo = GameCenter.sevenTargetMng.GetSevenTargetInfoById(GameCenter.sevenTargetMng.TargetDays);

            // 如果没有完成的目标
            if (tmpSevenTableInfo != null)
            {
                // 目标进度
                if (progressLab != null)
                {
                    progressLab.text = tmpSevenTableInfo.HaveTotalTargetNum + "/" + 7;
                }

                // 目标进度条
                if (slider != null)
                {
                    slider.value = tmpSevenTableInfo.HaveTotalTargetNum / 7.0f;
                }

                if (redPoint != null)
                {
                    redPoint.SetActive(GameCenter.sevenTargetMng.redPointList.Count > 0);
                }
            }
            else
            {
                // 目标进度
                if (progressLab != null)
                {
                    progressLab.text = "0/" + 7;
                }

                // 目标进度条
                if (slider != null)
                {
                    slider.value = 0;
                }

                if (redPoint != null)
                {
                    redPoint.SetActive(false);
                }
            }
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    // 排序
    private int SortList(SevenTargetInfo _info1, SevenTargetInfo _info2)
    {
        // Ascending by SevenID; a null on either side compares as equal.
        if (_info1 != null && _info2 != null)
        {
            int flag = _info1.SevenID.CompareTo( _info2.SevenID );
            if (flag != 0)
            {
                return flag;
            }

            return 0;
        }
        return 0;
    }

}
