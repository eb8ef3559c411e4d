/*
 * Wraps either a seven-day reward record or a single target record from the server, depending on
 * which constructor is used. SevenID through HasReceive read serverData, and the Every* properties
 * read everyData. The field the chosen constructor does not set keeps its default, so only the
 * matching group of properties has data behind it.
 */
using st.net.NetBase;

public class SevenTargetInfo
{
    protected seven_day_target_rewards_list serverData;
    protected seven_day_target_info_list everyData;

    public SevenTargetInfo(seven_day_target_rewards_list _serverData)
    {
        this.serverData = _serverData;
    }

    public SevenTargetInfo(seven_day_target_info_list _serverData)
    {
        this.everyData = _serverData;
    }

    public int SevenID
    {
        get
        {
            return (int)this.serverData.rewards_id;
        }
    }

    public int HaveGetTargetNum
    {
        get
        {
            return (int)this.serverData.rewards_num;
        }
    }

    public int CanGetTargetNum
    {
        get
        {
            return (int)this.serverData.rewards_can;
        }
    }

    public int HaveTotalTargetNum
    {
        get
        {
            // The claimable and claimed counts are added before the int cast; for example, 2
            // claimable plus 3 claimed gives 5.
            return (int)(this.serverData.rewards_can + this.serverData.rewards_num);
        }
    }

    public bool HasReceive
    {
        get
        {
            // Only a raw state of exactly 1 counts as received.
            return this.serverData.rewards_state == 1;
        }
    }

    public int EveryTargetID
    {
        get
        {
            return (int)this.everyData.target_id;
        }
    }

    public int EveryTargetNum
    {
        get
        {
            return (int)this.everyData.target_num;
        }
    }

    public int EveryTargetState
    {
        get
        {
            return (int)this.everyData.target_state;
        }
    }
}
