/*
 * Displays one row of the guild member list. SetDate fills in the name, level, donation, a
 * position badge and either an online mark or the time offline, then wires the row toggle to a
 * caller-supplied callback. CreateNew builds a row from a prefab under a given parent, and the
 * remaining public methods show the selection highlight or close marker.
 */
using System;
using UnityEngine;

public class GuildMemberItem : MonoBehaviour
{
    public UILabel memberName;
    public UILabel memberLv;
    public UILabel memberDonate;
    public UILabel hoursLab;
    public UILabel daysLab;
    public GameObject onlineObj;
    public GameObject hoursObj;
    public GameObject daysObj;
    public GameObject chairmanObj;
    public GameObject ViceChairmanObj;
    public GameObject eldersObj;
    public GameObject normalMemberObj;
    public UIToggle memberTog;
    public GameObject clickClose;
    public GameObject SelectedObj;

    /// <summary>
    /// Set from the member data on every SetDate so callers can match a row to a member.
    /// </summary>
    private ulong serverInstanceID;
    public ulong ServerInstanceID
    {
        get
        {
            return serverInstanceID;
        }
    }

    public void SetDate(GuildMemberData data, GuildMemberItem _item, Action<GuildMemberData, GuildMemberItem> _callback)
    {
        if (data == null)
        {
            Debug.LogError("Method----->SetData:data is null");
            return;
        }

        serverInstanceID = data.serverInstanceID;

        // Hiding every badge and time marker first keeps a reused row from showing two at once.
        SetAllFalse();
        // The collider is off on the player's own row, so that row cannot be clicked.
        memberTog.GetComponent<BoxCollider>().enabled = !(data.memberID == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID);
        memberName.text = "[b]" + data.memberName;
        memberLv.text = "[b]" + data.memberLv.ToString();
        memberDonate.text = "[b]" + data.donate.ToString();
        //职位
        switch (data.memberPosition)
        {
            case GuildMemPosition.MEMBER:
                normalMemberObj.SetActive(true);
                break;
            case GuildMemPosition.ELDER:
                eldersObj.SetActive(true);
                break;
            case GuildMemPosition.VICECHAIRMAN:
                ViceChairmanObj.SetActive(true);
                break;
            case GuildMemPosition.CHAIRMAN:
                chairmanObj.SetActive(true);
                break;
            default:
                break;
        }
        //离线时间
        if (data.isOnline)
        {
            onlineObj.SetActive(true);
        }
        else
        {
            // Offline time under 24 hours shows hours, raised to at least 1; otherwise whole days
            // are shown, for example 50 hours becomes 50 / 24 = 2 by integer division.
            int time = LastTime(data.recentTime);
            if (time < 24)
            {
                if (time <= 0)
                {
                    time = 1;
                }
                hoursObj.SetActive(true);
				hoursLab.text = "[b]" + time.ToString();
            }
			else
			{
				daysObj.SetActive(true);
				daysLab.text = "[b]" + Mathf.FloorToInt((float)(time / 24)).ToString();
			}
        }
        //回调函数
        UIEventListener.Get(memberTog.gameObject).onClick = (x) =>
        {
            if (_callback != null)
            {
                _callback(data, _item);
            }
        };
    }
    public void SetGuildMemberSelectState(bool _selectState)
    {
        if (SelectedObj != null)
        {
            SelectedObj.SetActive(_selectState);
        }
    }
    public void SetCloseObj()
    {
        clickClose.SetActive(true);
    }
    /// <summary>
    /// Treats _time as seconds after 1970-01-01 (converted to local time), at 10,000,000 ticks a
    /// second, and returns the whole hours elapsed since then, truncated; 7,200 seconds before now
    /// gives 2.
    /// </summary>
    protected int LastTime(int _time)
    {
        //当地时区
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        //按10进制算
        long lTime = startTime.Ticks + _time * 10000000L;
        DateTime t2 = new DateTime(lTime);

        TimeSpan span = DateTime.Now.Subtract(t2);
        return (int)span.TotalHours;
    }

    /// <summary>
    /// Instantiates the row prefab, parents it with zero local position and unit scale, and adds
    /// the component if the prefab lacks it.
    /// </summary>
    public static GuildMemberItem CreateNew(Transform _parent)
    {
        GameObject itemObj = null;
        UnityEngine.Object obj = null;

        obj = exResources.GetResource(ResourceType.GUI, "Society/Single_sociality(t)");
        itemObj = Instantiate(obj) as GameObject;
        itemObj.transform.parent = _parent;
        itemObj.transform.localPosition = Vector3.zero;
        itemObj.transform.localScale = Vector3.one;
        itemObj.SetActive(true);

        obj = null;

        GuildMemberItem item = itemObj.GetComponent<GuildMemberItem>();
        if (item == null)
        {
            item = itemObj.AddComponent<GuildMemberItem>();
        }

        return item;
    }
    private void SetAllFalse()
    {
        onlineObj.SetActive(false);
        hoursObj.SetActive(false);
        daysObj.SetActive(false);
        normalMemberObj.SetActive(false);
        chairmanObj.SetActive(false);
        ViceChairmanObj.SetActive(false);
        eldersObj.SetActive(false);
    }
}
