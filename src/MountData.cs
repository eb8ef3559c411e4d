/*
 * Holds one mount's state as a plain data object filled from server protocol messages. Each
 * constructor reads a different message and fills only its own subset of fields. The ride-info
 * message sets the instance ID, experience, fight value, skins and equipment. The broadcast sets
 * appearance and equipment. The daily-offer message fills only the opc fields and the current
 * skin. hasInit is set only by the ride-info constructor.
 */
using st.net.NetBase;
using System.Collections.Generic;
using UnityEngine;

public class MountData : ActorData
{
    public int configID;                            //配置表ID

    public int curChangeId;                         //当前形象id(可能是幻化的也可以是本身的) 和命令umpublish的MountID对应

    public List<r_skin> skinChangeList = new List<r_skin>();  //皮肤幻化列表

    public bool isRiding;

    public bool hasInit;

    public int fightValue;                          //当前坐骑的战斗力

    public int saddle;                              //装备鞍

    public int horseShoe;                           //装备蹄

    public int head;                                //装备头

    public int armor;                               //装备铠

    public int reins;                               //装备缰绳

    public int foot;                                //装备脚踏

    /// <summary>
    /// Both the ride-info and broadcast constructors fill this with the six slot values in the
    /// order saddle, horseshoe, head, armor, reins, foot, so index 0 is the saddle slot.
    /// </summary>
    public List<int> eqQualityList = new List<int>();  //装备品质

    public int opcMountID;                      //每日特惠里的坐骑id

    public List<illusion_list> opcSkinChangeList = new List<illusion_list>();  //每日特惠里的皮肤幻化列表

    public List<mount_equip_list> opcMountEquioList = new List<mount_equip_list>();//每日特惠里的装备信息

    public MountData(pt_ret_ride_info_e111 _info)
    {
        this.configID = (int)_info.ride_type;
        this.serverInstanceID = _info.ride_id;
        // The Level entry of baseValueDic is taken from ride_type, the same value stored in
        // configID.
        this.baseValueDic[ActorBaseTag.Level] = (int)_info.ride_type;
        this.curExp = _info.exp;
        // A ride_state of 1 means riding; any other value leaves isRiding false.
        this.isRiding = _info.ride_state == 1;
        this.fightValue = (int)_info.fighting;

        this.curChangeId = (int)_info.currskin;
        for (int i = 0; i < _info.skin.Count; i++)
        {
            skinChangeList.Add(_info.skin[i]);
        }

        this.saddle = (int)_info.eq1;
        this.horseShoe = (int)_info.eq2;
        this.head = (int)_info.eq3;
        this.armor = (int)_info.eq4;
        this.reins = (int)_info.eq5;
        this.foot = (int)_info.eq6;

        this.eqQualityList.Add(saddle);
        this.eqQualityList.Add(horseShoe);
        this.eqQualityList.Add(head);
        this.eqQualityList.Add(armor);
        this.eqQualityList.Add(reins);
        this.eqQualityList.Add(foot);
        this.hasInit = true;
    }

    /// <summary>
    /// Builds the lighter view from a broadcast; no server instance ID, experience, fight value or
    /// skin list is set here.
    /// </summary>
    public MountData(pt_broadcast_ride_info_e114 _msg)
    {
        this.configID = (int)_msg.ride_type;
        this.saddle = (int)_msg.eq1;
        this.horseShoe = (int)_msg.eq2;
        this.head = (int)_msg.eq3;
        this.armor = (int)_msg.eq4;
        this.reins = (int)_msg.eq5;
        this.foot = (int)_msg.eq6;

        this.eqQualityList.Add(saddle);
        this.eqQualityList.Add(horseShoe);
        this.eqQualityList.Add(head);
        this.eqQualityList.Add(armor);
        this.eqQualityList.Add(reins);
        this.eqQualityList.Add(foot);

        this.curChangeId = (int)_msg.currskin;
        this.isRiding = _msg.ride_state == 1;

    }

    /// <summary>
    /// 每日特惠里对的坐骑
    /// </summary>
    public MountData(pt_usr_info_mount_d176 _info)
    {
        // Only the daily-offer fields and curChangeId are filled; configID and the equipment slots
        // stay at 0.
        this.opcMountID = (int)_info.mount_id;
        this.curChangeId = (int)_info.illusion_id;
        for (int i = 0; i < _info.illusion.Count; i++)
        {
            opcSkinChangeList.Add(_info.illusion[i]);
        }

        for (int i = 0; i < _info.equip.Count; i++)
        {
            opcMountEquioList.Add(_info.equip[i]);
        }
    }

    public MountData()
    {
    }
}
