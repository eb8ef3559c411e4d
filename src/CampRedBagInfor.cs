/*
 * Holds one red packet's id, guild, password, state, sender and send time, filled only through
 * three Set overloads: copying another instance, passing raw values, or reading a network
 * pwd_red_list entry. The state is kept as a plain int and read through Available, Catched and
 * OutOfCatch, whose numbers match the enum.
 */
using UnityEngine;
using st.net.NetBase;

public class CampRedBagInfor
{
    private int redBagId;//红包id

    private int guildId;//公会id

    private string redBagPassWord = string.Empty;//红包口令

    /// <summary>
    /// 0 means emptied, 1 means some is still left, and 2 means already taken; because the default
    /// is 0, a fresh instance reads as OutOfCatch.
    /// </summary>
    private int redBagState = 0;//红包状态 0：领空 1：剩余  2：领走

    private string senderName = string.Empty;//发包人名字

    private int sendTime = 0;//红包发送时间戳

    /// <summary>
    /// 红包状态  0：领空 1：剩余 2：领走
    /// </summary>
    public enum CampRedBagState
    {
        OUTOFCATCH = 0,
        AVALUABLE = 1,
        CATCHED= 2,
    }
    public CampRedBagInfor()
    {

    }

    public int RedBagID
    {
        get 
        {
            return redBagId;
        }
    }

    public int GuildId
    {
        get 
        {
            return guildId;
        }
    }
    public string RedBagPassWord
    {
        get 
        {
            return redBagPassWord;
        }
    }

    public int RedBagState 
    {
        get 
        {
            return redBagState;
        }
    }

    public string SenderName 
    {
        get 
        {
            return senderName;
        }
    }

    public int SendTime 
    {
        get 
        {
            return sendTime;
        }
    }

    public bool Available 
    {
        get 
        {
            return RedBagState == 1;
        }
    }

    public bool Catched 
    {
        get 
        {
            return RedBagState == 2;
        }
    }
    public bool OutOfCatch 
    {
        get 
        {
            return RedBagState == 0;
        }
    }

    public void Set(CampRedBagInfor _campRedBagInfor)
    {
        // A null source is ignored and leaves every field unchanged.
        if (null != _campRedBagInfor)
        {
            this.redBagId = _campRedBagInfor.RedBagID;
            this.guildId = _campRedBagInfor.GuildId;
            this.redBagPassWord = _campRedBagInfor.RedBagPassWord;
            this.redBagState = _campRedBagInfor.RedBagState;
            this.senderName = _campRedBagInfor.SenderName;
            this.sendTime = _campRedBagInfor.SendTime;
        }
    }
    /// <summary>
    /// Only id and guild are required; omitted arguments reset the other fields to empty strings or
    /// 0, overwriting any previous values.
    /// </summary>
    public void Set(int _redBagId,int _guildId,string _redBagPassWord="",int _redBagState=0,string _senderName="",int _sendTime=0)
    {
        this.redBagId = _redBagId;
        this.guildId = _guildId;
        this.redBagPassWord = _redBagPassWord;
        this.redBagState = _redBagState;
        this.senderName = _senderName;
        this.sendTime = _sendTime;
    }

    public void Set(pwd_red_list _campRedItem)
    {
        // Network values are cast to int, and the state is copied as its raw number.
        this.redBagId = (int)_campRedItem.id;
        this.guildId = (int)_campRedItem.guild_id;
        this.redBagPassWord = _campRedItem.pwd_context;
        this.redBagState = (int)_campRedItem.state;
        this.senderName = _campRedItem.give_name;
        this.sendTime = (int)_campRedItem.time;
    }
}
