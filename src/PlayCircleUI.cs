/*
 * Drives one spinning wheel, big or small as set by type, whose slots show entries of
 * randomChestMng.NewRewardIDList. When enabled it fills its slots and listens for
 * GetPlayCircleDataEvent, but only the big wheel reacts, spinning to the manager's last big-wheel
 * selection. PlayCircleFinish continues the chain: a big wheel may start its linked small wheel
 * with the small-wheel selection. protectObj is switched on at each spin start and switched off
 * once no further spin follows. Finally it spawns ShowItem fly-outs for slots whose ids are in the
 * reward list.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayCircleUI : MonoBehaviour
{
    public PlayCircleType type = PlayCircleType.BigCircle;
    public TweenRotation rotation;
    public PlayCircleRewardUI[] playCircleRewardUI;
    public PlayCircleUI smallCircle;
    public ShowItem showItem;
    public Transform showItemparent;

    public GameObject protectObj;

    /// <summary>
    /// This is the slot index taken as the wheel's starting position in the spin-angle formula. It
    /// is not changed anywhere in this class.
    /// </summary>
    protected int curRotationIndex = 2;

    protected List<NewBigLuckWheelRef> curList;
    protected List<ShowItem> showItemList = new List<ShowItem>();

    /// <summary>
    /// The list is fetched from the manager on first use and cached. Once it is non-null it is
    /// never re-read, so a later replacement of the manager's list is not seen here.
    /// </summary>
    protected List<NewBigLuckWheelRef> CurList
    {
        get
        {
            if (curList == null)
            {
                curList = GameCenter.randomChestMng.NewRewardIDList;
            }
            return curList;
        }
    }

    private void OnEnable()
    {
        RefreshItem();
        // Removing the handler before adding it keeps one subscription even when OnEnable runs
        // again without a matching OnDisable.
        GameCenter.randomChestMng.GetPlayCircleDataEvent -= PlayCircle;
        GameCenter.randomChestMng.GetPlayCircleDataEvent += PlayCircle;
    }

    private void OnDisable()
    {
            GameCenter.randomChestMng.GetPlayCircleDataEvent -= PlayCircle;
    }

    protected void PlayCircle()
    {
        if (type == PlayCircleType.BigCircle)
        {
            int index = GameCenter.randomChestMng.BigCircleLastSelect();
            StartCricleByType(index);
        }
    }

    public void StartCricleByType(int _selectIndex)
    {
        switch (type)
        {
            case PlayCircleType.BigCircle:
                StartCircle(_selectIndex);
                break;
            case PlayCircleType.SmallCircle:
                StartCircle(_selectIndex);
                break;
            default:
                break;
        }
    }

    public void StartCircle(int _selectIndex)
    {
        // The current rotation is read before ResetToBeginning, because resetting can move the
        // transform back to the tween's old start.
        Quaternion curRotation = rotation.transform.localRotation;
        rotation.ResetToBeginning();
        // The int Range excludes its upper bound, so the wheel makes 6 to 14 full turns. Each slot
        // is 45 degrees. For example, 10 turns, selection 5 and curRotationIndex 2 give a target
        // of 3600 + 45 * 3 = 3735 degrees.
        int circleNum = UnityEngine.Random.Range(6, 15);
        float targetAngle = circleNum * 360 + 45 * (_selectIndex - curRotationIndex);
        rotation.from = curRotation.eulerAngles;
        rotation.to = new Vector3(0, 0, targetAngle);
        rotation.duration = 6f;
        rotation.PlayForward();
        protectObj.SetActive(true);
    }

    /// <summary>
    /// The big wheel takes entries 0 and up from the shared list and the small wheel takes entries
    /// 8 and up. A slot is filled only when the entry it takes is inside the list, so slots past
    /// the end of the list are left as they are.
    /// </summary>
    protected void RefreshItem()
    {
        if (CurList == null)
        {
            UnityEngine.Debug.LogError("CurList为空");
            return;
        }
        for (int i = 0; i < playCircleRewardUI.Length; i++)
        {
            // For example, with 12 entries and 8 slots, the big wheel fills all 8 slots from
            // entries 0-7. The small wheel fills slots 0-3 from entries 8-11 and leaves slots 4-7
            // unchanged.
            if ((type == PlayCircleType.BigCircle ? i : i + 8) < CurList.Count)
            {
                if (type == PlayCircleType.BigCircle)
                {
                    playCircleRewardUI[i].CurRef = CurList[i];
                }
                else
                {
                    playCircleRewardUI[i].CurRef = CurList[i + 8];
                }
            }
        }
    }

    public void PlayCircleFinish()
    {
        if (type == PlayCircleType.BigCircle)
        {
            // A big wheel hands over to the small wheel only if the manager allows it and a small
            // wheel is linked. protectObj stays on through that second spin, and the small wheel
            // switches it off when it finishes.
            if (GameCenter.randomChestMng.IsCanStartSmallCricle() && smallCircle != null)
            {
                int index = GameCenter.randomChestMng.SmallCircleLastSelect();
                smallCircle.StartCricleByType(index);
            }
            else
            {
                protectObj.SetActive(false);
            }
        }
        else if (type == PlayCircleType.SmallCircle)
        {
            protectObj.SetActive(false);
        }
        StartShowItem();
    }

    protected void StartShowItem()
    {
        // Slot ids found in this list mark the rewarded slots that get a fly-out.
        List<int> idList = GameCenter.randomChestMng.rewardIDList;

        for (int i = 0; i < playCircleRewardUI.Length; i++)
        {
            // A ShowItem copy is created, parented beside the slot and activated for every slot.
            // Only rewarded slots with a nonzero item are then filled.
            ShowItem tempShowItem = GameObject.Instantiate(showItem) as ShowItem;
            tempShowItem.transform.parent = playCircleRewardUI[i].transform.parent;
            tempShowItem.transform.localScale = Vector3.one;
            tempShowItem.gameObject.SetActive(true);

            NewBigLuckWheelRef showItemRef = playCircleRewardUI[i].CurRef;
            if (showItemRef != null)
            {
                if(showItemRef.item != 0 && idList.Contains(showItemRef.id))
                {
                    // A positive item value is used as the equipment id. A negative one is
                    // replaced by the id of the equipment config looked up for resource id 206.
                    int eid = showItemRef.item > 0 ? showItemRef.item : ConfigMng.Instance.GetEquipByResIDRef(206).id;

                    EquipmentInfo equipInfo = new EquipmentInfo(eid, (int)showItemRef.itemNum, EquipmentBelongTo.PREVIEW);
                    Vector3 localPos = Vector3.one;
                    float durationTime = 1f;
                    // The big wheel's fly-out targets (625, -266) over 1 second, and the small
                    // wheel's targets (140, -259) over 0.5 seconds.
                    if (type == PlayCircleType.BigCircle)
                    {
                        localPos = new Vector3(625, -266, 0);
                        durationTime = 1f;
                    }
                    else if(type == PlayCircleType.SmallCircle)
                    {
                        localPos = new Vector3(140, -259, 0);
                        durationTime = 0.5f;
                    }

                    tempShowItem.durationTime = durationTime;
                    tempShowItem.FillInfo(equipInfo, playCircleRewardUI[i].transform, localPos);
                }
            }
        }
    }
}
