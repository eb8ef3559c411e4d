/*
 * Lists the guild box items as toggles so the player can pick some to destroy, and sends the
 * picked list on clear. Refresh runs on enable and on the guild manager's box event. It empties
 * the destroy list, hides the existing slots, rebuilds equipment infos from the box data sorted by
 * required level, and starts a staged reveal. Update then shows one slot every delayTime seconds,
 * creating each slot on first use and reusing it by index afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class GuildBoxClearWnd : MonoBehaviour
{
    public GameObject closeBtn;
    public GameObject clearBtn;

    public GameObject noEquip;

    public UIScrollView scrollview;
    public UIGrid gridObj;
    public ItemUI itemui;

    /// <summary>
    /// Slots are keyed by zero-based position in equipmentInfoList. They are never destroyed, only
    /// hidden and refilled.
    /// </summary>
    private Dictionary<int, ItemUI> allItems = new Dictionary<int, ItemUI>();

    private List<EquipmentInfo> equipmentInfoList = new List<EquipmentInfo>();

    /// <summary>
    /// One-based counter of the next slot to reveal, and Update reads index curNum - 1.
    /// </summary>
    protected int curNum = 1;

    /// <summary>
    /// True while slots remain to be revealed.
    /// </summary>
    private bool isStart = false;

    private float startTime;

    /// <summary>
    /// Seconds between the reveal of two slots.
    /// </summary>
    public float delayTime;

    private void Awake()
    {
        if (this.closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }

        if (this.clearBtn != null)
        {
            UIEventListener.Get(clearBtn).onClick = OnClickClear;
        }
    }

    private void OnEnable()
    {
        GameCenter.guildMng.OnGuildBoxEvent += Refresh;
        Refresh();
    }

    private void OnDisable()
    {
        GameCenter.guildMng.OnGuildBoxEvent -= Refresh;
    }

    void OnClickClose(GameObject go)
    {
        this.gameObject.SetActive(false);
    }

    void OnClickClear(GameObject go)
    {
        // With a non-empty destroy list the request is sent and the window closes. Otherwise
        // message 1122 is shown.
        if(GameCenter.guildMng.destoryList.Count > 0)
        {
            GameCenter.guildMng.C2S_AskListDestory(GameCenter.guildMng.destoryList);
            OnClickClose(gameObject);
            return;
        }
        GameCenter.messageMng.AddClientMsg(1122);
    }

    void Refresh()
    {
        // Emptying the destroy list on every refresh drops any earlier selection, and each slot's
        // toggle below is reset to false to match.
        GameCenter.guildMng.destoryList.Clear();
        equipmentInfoList.Clear();
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
                allItems[i].GetComponent<UIToggle>().value = false;
            }
        }

        if (GameCenter.guildMng.GuildBoxData.Count > 0)
        {
            foreach (int key in GameCenter.guildMng.GuildBoxData.Keys)
            {
                // Each box entry's type becomes a preview equipment info tagged with the entry's
                // id in GuildBoxID.
                EquipmentInfo temp = new EquipmentInfo((int)GameCenter.guildMng.GuildBoxData[key].type, EquipmentBelongTo.PREVIEW);
                if (temp != null)
                {
                    temp.GuildBoxID = (int)GameCenter.guildMng.GuildBoxData[key].id;
                    equipmentInfoList.Add(temp);
                }
            }
            equipmentInfoList.Sort(GuildBoxClearCompare.Instance);
        }

        if (equipmentInfoList.Count > 0)
        {
            if (noEquip != null)
            {
                noEquip.SetActive(false);
            }
            if (gridObj != null)
            {
                gridObj.gameObject.SetActive(true);
            }
        }
        else
        {
            if (noEquip != null)
            {
                noEquip.SetActive(true);
            }
            if (gridObj != null)
            {
                gridObj.gameObject.SetActive(false);
            }
        }
        // Restarts the reveal from the first slot.
        isStart = true;
        curNum = 1;
    }

    private void Update()
    {
        // At most one slot is revealed per delayTime. startTime is set only here, so the first
        // step after a Refresh can run on the next frame.
        if (isStart && Time.time - startTime > this.delayTime)
        {
            startTime = Time.time;
            EquipmentInfo tempEquipInfo=null;
            // With an empty list nothing is shown, and curNum becomes 2, which exceeds 0 and ends
            // the reveal.
            if (0 < equipmentInfoList.Count && curNum - 1 < equipmentInfoList.Count)
            {
                tempEquipInfo = equipmentInfoList[curNum-1];
            }
            if (tempEquipInfo != null)
            {
                if (!allItems.ContainsKey(curNum - 1))
                {
                    ItemUI newItemui = GameObject.Instantiate(itemui);
                    newItemui.transform.parent = gridObj.transform;
                    newItemui.transform.localScale = Vector3.one;
                    newItemui.transform.localPosition = Vector3.zero;
                    // Group 0 keeps each toggle independent, so several items can be checked at
                    // once.
                    newItemui.GetComponent<UIToggle>().group = 0;
                    newItemui.ShowTooltip = false;
                    newItemui.isGuildClear = true;
                    newItemui.FillInfo(equipmentInfoList[curNum - 1]);
                    allItems.Add(curNum - 1, newItemui);
                }
                else
                {
                    
                    allItems[curNum - 1].GetComponent<UIToggle>().group = 0;
                    allItems[curNum - 1].isGuildClear=true;
                    allItems[curNum - 1].ShowTooltip=false;
                    allItems[curNum - 1].FillInfo(equipmentInfoList[curNum - 1]);
                }
                allItems[curNum - 1].gameObject.SetActive(true);
            }

            if (gridObj != null)
            {
                gridObj.Reposition();
            }

            if (scrollview != null)
            {
                scrollview.ResetPosition();
            }

            curNum++;
            // With 3 infos, the steps reveal indices 0, 1 and 2. After the third step curNum is 4,
            // which is more than 3, and the reveal stops.
            if (curNum > equipmentInfoList.Count)
            {
                isStart = false;
            }
        }
    }
}

/// <summary>
/// Orders equipment by ascending use level. Equal levels compare as 0, and a null on either side
/// logs an error and also returns 0.
/// </summary>
public class GuildBoxClearCompare : IComparer<EquipmentInfo>
{
    private static GuildBoxClearCompare instance;

    /// <summary>
    /// Created on first access and shared by every later sort.
    /// </summary>
    public static GuildBoxClearCompare Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GuildBoxClearCompare();
            }
            return instance;
        }
    }

    public int Compare(EquipmentInfo _x, EquipmentInfo _y)
    {
        if (_x != null && _y != null)
        {
            int compareVal = _x.UseReqLevel.CompareTo(_y.UseReqLevel);
            if (compareVal != 0)
            {
                return compareVal;
            }
            return 0;
        }
        Debug.LogError("比较数据为空，比较失败");
        return 0;
    }

}
