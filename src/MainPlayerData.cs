/*
 * Builds the main player's data record from the user-info packet. It copies identity fields,
 * combat properties into propertyValueDic and counters into baseValueDic, narrowing most values
 * with int casts. It then appends the equipment ids and finally applies the resource list, so
 * resource entries override any base value with the same tag.
 */
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 主角的数据实体
/// </summary>
public class MainPlayerData : PlayerBaseData {
    ///<summary>场景ID</summary>
    public int sceneID = 0;
    ///<summary>新手引导id</summary>
    public int guideID = 0;
    ///<summary>88钻</summary>
    public int diamond88 = 0;
	/// <summary>
	/// 构造函数
	/// </summary>
	public MainPlayerData(pt_usr_info_b102 _info) {
        serverInstanceID = _info.id;
		name = _info.name;
		prof = _info.prof;
        camp = _info.camp;
        createTime = (int)_info.create_time;
        guildName = _info.guild_name;
        guideID = (int)_info.guide_code;
        cosmeticID = _info.model_clothes;
        starCount = _info.sum_star;
        campLeaderID = (CampLeaderTag)_info.camp_leader;
        wingID = _info.wing_id;
        wingSkinID = _info.wing_skin_id;
        angelSwordLev = _info.magic_lev;
        //战斗属性
        propertyValueDic[ActorPropertyTag.AGI] = (int)_info.agi;
        // Packet fields do not always share the tag's name: wis fills INT and limit_hp fills
        // HPLIMIT.
        propertyValueDic[ActorPropertyTag.ATK] = (int)_info.atk;
        propertyValueDic[ActorPropertyTag.BLOCKDMGDOWNRATE] = (int)_info.blockDownRate;
        propertyValueDic[ActorPropertyTag.BLOCKRATE] = (int)_info.blockRate;
        propertyValueDic[ActorPropertyTag.CRI] = (int)_info.cri;
        propertyValueDic[ActorPropertyTag.CRIDMG] = (int)_info.criDmg;
        propertyValueDic[ActorPropertyTag.DEF] = (int)_info.def;
        propertyValueDic[ActorPropertyTag.DEFIGNORE] = (int)_info.defIgnore;
        propertyValueDic[ActorPropertyTag.DMGDOWNRATE] = (int)_info.dmgDownRate;
        propertyValueDic[ActorPropertyTag.DMGRATE] = (int)_info.dmgRate;
        propertyValueDic[ActorPropertyTag.DOD] = (int)_info.dod;
        propertyValueDic[ActorPropertyTag.HIT] = (int)_info.hit;
        propertyValueDic[ActorPropertyTag.HPLIMIT] = (int)_info.limit_hp;
        propertyValueDic[ActorPropertyTag.INT] = (int)_info.wis;
        propertyValueDic[ActorPropertyTag.LONGSUFFERING] = (int)_info.longSuffering;
        propertyValueDic[ActorPropertyTag.MOVESPD] = (int)_info.moveSpd;
        propertyValueDic[ActorPropertyTag.REALDMG] = (int)_info.realDmg;
        propertyValueDic[ActorPropertyTag.SPI] = (int)_info.spi;
        propertyValueDic[ActorPropertyTag.STA] = (int)_info.sta;
        propertyValueDic[ActorPropertyTag.STIFLE] = (int)_info.stifle;
        propertyValueDic[ActorPropertyTag.STR] = (int)_info.str;
        propertyValueDic[ActorPropertyTag.TOUGH] = (int)_info.tough;
        propertyValueDic[ActorPropertyTag.CD] = (int)_info.cd;

        //基础属性
        baseValueDic[ActorBaseTag.Level] = (int)_info.level;
        baseValueDic[ActorBaseTag.CurHP] = (int)_info.cur_hp;
        baseValueDic[ActorBaseTag.Coin] = (int)_info.gold;
        baseValueDic[ActorBaseTag.Diamond] = (int)_info.money;
        // Experience is kept in curExp with the packet's own type instead of going into
        // baseValueDic like the other counters.
        curExp = _info.exp;
        baseValueDic[ActorBaseTag.FightValue] = (int)_info.fighting;
        baseValueDic[ActorBaseTag.BindDiamond] = (int)_info.binding_coin;
        baseValueDic[ActorBaseTag.Hornor] = (int)_info.honor;
        baseValueDic[ActorBaseTag.ExpLott] = (int)_info.exploit;
        baseValueDic[ActorBaseTag.MilitaryLv] = (int)_info.military_lev;
        baseValueDic[ActorBaseTag.PeakLv] = (int)_info.paragon_level;
        baseValueDic[ActorBaseTag.VipLevel] = (int)_info.vip_lev;
        baseValueDic[ActorBaseTag.VipState] = (int)_info.vip_state;
        baseValueDic[ActorBaseTag.VipExp] = (int)_info.vip_exp;
        baseValueDic[ActorBaseTag.Tird] = (int)_info.fatigue;
        baseValueDic[ActorBaseTag.Emblem] = (int)_info.justice;
        //88钻
        diamond88 = _info.diamond88;

        // Only the equipment ids are kept, appended to equipTypeList in packet order.
        for (int i = 0; i < _info.equip_id_list.Count; i++)
        {
            equipTypeList.Add((int)_info.equip_id_list[i].equip_id);
        }

        // Runs last and writes straight into baseValueDic, using resource_type as the ActorBaseTag
        // value. An entry whose type equals a tag set above, such as Coin, therefore overwrites
        // that value.
        for (int i = 0; i < _info.resource_list.Count; i++)
        {
            baseValueDic[(ActorBaseTag)((int)_info.resource_list[i].resource_type)] = (int)_info.resource_list[i].resource_val;
        }
	}//end MainPlayerData
}
