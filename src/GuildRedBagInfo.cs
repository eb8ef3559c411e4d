/*
 * Holds one guild red envelope as it arrives from the server. The constructor copies the packet's
 * fields into ints and a string, and the properties expose them read-only. Each read of the
 * description looks the envelope's config id up in the recharge red envelope config. Three boolean
 * properties test the stored state against the enum values.
 */
using UnityEngine;

public class GuildRedBagInfo {
    /// <summary>
    /// These values match the server's state numbers. The state is stored as a raw int, so any
    /// value outside 0 to 2 makes all three boolean properties false.
    /// </summary>
    public enum GuildRedBagState{
        OUTOFCATCH=0,
        AVALUABLE = 1,
        CATCHED =2
    }
    private int redBagID;
    private int guildID;
    private int configID;
    private int redBagState;
    private string redBagGiver;
    private int createTime;
    public GuildRedBagInfo(st.net.NetBase.guild_red_list _serverRedBagInfo)
    {
        // On null input only the log is written and every field keeps its default: ids and state
        // are zero and the giver is null, so the envelope reads as out of catch.
        if (_serverRedBagInfo == null)
        {
            Debug.LogError("Method----->GuildRedBagInfo:_serverRedBagInfo is null!");
            return;
        }
        redBagID = (int)_serverRedBagInfo.id;
        guildID = (int)_serverRedBagInfo.guild_id;
        configID = (int)_serverRedBagInfo.config;
        redBagState = (int)_serverRedBagInfo.state;
        redBagGiver = _serverRedBagInfo.give_name;
        createTime=(int)_serverRedBagInfo.time;
    }
    public int RedBagID
    {
        get {
            return redBagID;
        }
    }
    public int GuildID {
        get
        {
            return guildID;
        }
    }
    public int ConfigID {
        get
        {
            return configID;
        }
    }
    public string RedBagGiver
    {
        get {
            return redBagGiver;
        }
    }
    public int RedBagState
    {
        get {
            return redBagState;
        }
    }
    public int CreateTime {
        get
        {
            return createTime;
        }
    }
    public string RedBagDes {
        get {
            // Returns an empty string when the config has no entry for this id, so the caller
            // never gets null.
            RechargeRedEnvelopeRef rechargeRedEnvelopeRef = ConfigMng.Instance.GetRechargeRedEnvelopeRef(ConfigID);
            if (rechargeRedEnvelopeRef==null)
            {
                return string.Empty;
            }
            return rechargeRedEnvelopeRef.des;
        }
    }
    public bool Available {
        get {
            return redBagState == (int)GuildRedBagState.AVALUABLE;
        }
    }
    public bool Catched {
        get {
            return redBagState == (int)GuildRedBagState.CATCHED;
        }
    }
    public bool OutOfCatch {
        get {
            return redBagState == (int)GuildRedBagState.OUTOFCATCH; 
        }
    }
}
