/*
 * Holds a part's id, level, star and break state cast to int from a part_list record, and
 * UpdatePartInfo overwrites all four in the same way as the constructor.
 */
using UnityEngine;

//提供给部件的数据
public class PartInfo{
    public int partId;
    public int lev;
    public int star;
    public int breakState;

    public PartInfo(st.net.NetBase.part_list _info)
    {
        partId = (int)_info.part_id;
        lev = (int)_info.part_lev;
        star = (int)_info.part_star;
        breakState = (int)_info.part_break;
    }

    public void UpdatePartInfo(st.net.NetBase.part_list _info){
        partId = (int)_info.part_id;
        lev = (int)_info.part_lev;
        star = (int)_info.part_star;
        breakState = (int)_info.part_break;
    }
}
