/*
 * Holds a server finish_list entry as an int index id and a received flag, which is true only when
 * state equals 1.
 */
using UnityEngine;
using st.net.NetBase;
/// <summary>
/// 累计充值数据
/// </summary>
public class CumulativeData {
    public int indexId;
    public bool receiveState;
    public  CumulativeData (finish_list _info)
    {
        this.indexId = (int)_info.id;
        this.receiveState = (_info.state == 1)? true:false;
    }

}
