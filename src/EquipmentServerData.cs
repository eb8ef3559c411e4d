/*
 * Copies an item_des record into plain int fields, casting id and type, and stores get_time as
 * countTime. partId is not filled by this constructor and stays 0 unless set elsewhere.
 */
using UnityEngine;

//服务器提供的数据
public class EquipmentServerData{
	public int eid;
	public int Lev;
	public int etype;
	public int num;
	public int epos;
	public int ebind;
	public int star;
	public int equOne;
	public int equTwo;
	public int equThree;
	public int equFour;
    public uint countTime;
    public int partId;

    public EquipmentServerData() { }

    public EquipmentServerData(st.net.NetBase.item_des _info)
    {
        eid = (int)_info.id;
        etype = (int)_info.type;
        num = _info.num;
        epos = _info.pos;
        ebind = _info.bind;
        Lev = _info.lev;
        star = _info.star;
        equOne = _info.equOne;
        equTwo = _info.equTwo;
        equThree = _info.equThree;
        equFour = _info.equFour;
        countTime = _info.get_time;
    }
}
