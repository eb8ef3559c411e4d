/*
 * Holds the reply to a red envelope grab: the envelope id, the diamonds received, and the current
 * and maximum count, each copied as an int from the server packet.
 */
using UnityEngine;

public class GuildRedBagResult{

    private int redBagId;
    private int diamond;
    private int redbagNum;
    private int redBagMaxNum;

    public GuildRedBagResult(pt_rev_guild_red_response_d284 _info)
    {
        // A null packet only logs, and every field stays zero. The result window then shows 0/0
        // and turns on its not-obtained marker.
        if (_info!=null)
        {
            redBagId = (int)_info.id;
            diamond = (int)_info.diamond;
            redbagNum = (int)_info.red_num;
            redBagMaxNum = (int)_info.red_max_num;
        }
        else
        {
            Debug.LogError("Method----->GuildRedBagResult:_info is null");
            return;
        }
    }

    public int RedBagID
    {
        get {
            return redBagId;
        }
    }
    public int Diamond
    {
        get {
            return diamond;
        }
    }
    public int RedBagNum {
        get {
            return redbagNum;
        }
    }
    public int RedBagMaxNum {
        get {
            return redBagMaxNum;
        }
    }
}
