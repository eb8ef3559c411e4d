/*
 * Holds server state for one expedition task: its config ID, time left and instance ID from an
 * expedition_list entry, or only the ID from an id_list entry.
 */
using UnityEngine;
using st.net.NetBase;

public class HeroExpeditionData : ActorData
{
    public int heroTaskID;
    public int leftTime;

    public HeroExpeditionData()
    {

    }

    public HeroExpeditionData(expedition_list _data)
    {
        heroTaskID = _data.config_id;
        leftTime = (int)_data.time;
        serverInstanceID = _data.id;
    }

    public HeroExpeditionData(id_list _data)
    {
        heroTaskID = (int)_data.id;
    }
}
