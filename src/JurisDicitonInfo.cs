
/// <summary>
/// Holds one pt_camp_leader_power_d26f snapshot: a call cooldown, a gag count and two flags that
/// are true only when the message field equals 1. Update overwrites all four, and SetCdTime
/// replaces only the cooldown.
/// </summary>
public class JurisDicitonInfo
{
    public JurisDicitonInfo(pt_camp_leader_power_d26f pt)
    {
        cdtime = pt.call_cd;
        cangetreward = (pt.can_get_reward == 1 ? true : false);
        canopenwar = (pt.can_open_war == 1 ? true : false);
        gagnum = pt.gag_num;
    }
    public uint cdtime;
    public bool cangetreward;
    public bool canopenwar;
    public uint gagnum;

    public void Update(pt_camp_leader_power_d26f pt)
    {
        cdtime = pt.call_cd;
        cangetreward = (pt.can_get_reward == 1 ? true : false);
        canopenwar = (pt.can_open_war == 1 ? true : false);
        gagnum = pt.gag_num;
    }

    /// <summary>
    /// In the default unchecked context a negative cd wraps, so -1 is stored as 4294967295.
    /// </summary>
    public void SetCdTime(int cd)
    {
        cdtime = (uint)cd;
    }

}
