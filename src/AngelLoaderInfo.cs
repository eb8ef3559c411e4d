/*
 * Holds the client-side copy of one camp leader record built from a pt_camp_leader_info_d235
 * message: id, name, profession, levels, a worship flag and the deputy list. The constructor sets
 * every field. Update refreshes all of them except Time, which only the constructor and SetState
 * change. Deputys keeps the message's own list reference.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;
public class AngelLoaderInfo {

    public AngelLoaderInfo(pt_camp_leader_info_d235 msg)
    {
        CurUID = msg.uid;
        Name = msg.name;
        Porf = (int)msg.prof;
        MilitaryLevel = (int)msg.military_lev;
        Level = (int)msg.lev;
        // can_worship equal to 1 gives true, and any other value gives false.
        Time = (msg.can_worship==1?true:false);
        Deputys = msg.deputys;
    }


    public UInt64 CurUID { get; private set; }
    public string Name { get; private set; }
    /// <summary>
    /// AngelLoaderHead treats a Porf of 0 as no leader.
    /// </summary>
    public int Porf { get; private set; }
    public int MilitaryLevel { get; private set; }
    public int Level { get; private set; }

    public bool Time { get; private set; }

    public List<deputy_list> Deputys{ get; private set; }

    public void Update(pt_camp_leader_info_d235 msg)
    {
        CurUID = msg.uid;
        Name = msg.name;
        Porf = (int)msg.prof;
        MilitaryLevel = (int)msg.military_lev;
        Level = (int)msg.lev;
        Deputys = msg.deputys;
    }

    public void SetState(bool isf)
    {
        Time = isf;
    }
}
