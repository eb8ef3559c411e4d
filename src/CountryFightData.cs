/*
 * Holds one national war status packet as plain fields. CampInfo exposes them as FightState,
 * NextStateLeftime, the honor counts, the defending and winning camp, and boss HP.
 */
using UnityEngine;
using st.net.NetBase;

public class CountryFightData : ActorData
{
    public int stat;

    public int leftTime;

    public int camp2Honor;

    public int camp3Honor;

    public int defCamp;

    public int winCamp;

    public int currHp;

    public int maxHp;

    public CountryFightData()
    {
    }

    /// <summary>
    /// The packet's time field becomes leftTime; the other fields keep their packet names.
    /// </summary>
    public CountryFightData(pt_national_war_data_d237 _info)
    {
        this.stat = _info.stat;
        this.leftTime = _info.time;
        this.camp2Honor = _info.camp2_honor;
        this.camp3Honor = _info.camp3_honor;
        this.defCamp = _info.def_camp;
        this.winCamp = _info.win_camp;
        this.currHp = _info.curr_hp;
        this.maxHp = _info.max_hp;
    }
}
