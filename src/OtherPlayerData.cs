/*
 * Builds display data for another player from one of two server messages: a full scene_ply record
 * or a lighter camp_model_list record. Each constructor copies the message fields into fields and
 * value dictionaries inherited from PlayerBaseData and ActorData, converting unsigned protocol
 * values to int or enum types along the way. The scene_ply path fills level, HP, ranks and team
 * data. The camp_model_list path fills only identity, position and model data, plus a list of
 * equipment ids for dressing the model.
 */
using st.net.NetBase;
using UnityEngine;


/*
    [设计师使用]
    class name:OtherPlayer
    class des:其他玩家数据
*/
public class OtherPlayerData :PlayerBaseData
{
    public int sceneID;
    public int teamID;
    public ulong leaderID;

    /// <summary>
    /// Starts true and is changed only by the camp_model_list constructor, so data built from
    /// scene_ply always reports true.
    /// </summary>
    public bool isCampModel = true;

    /// <summary>
    /// 场景获取主城信息
    /// </summary>
    public OtherPlayerData(scene_ply _info) : base()
    {
        // 通用属性
        this.serverInstanceID = _info.pid;                    // 玩家ID
        this.name = _info.name;                              // 玩家名字
        // The raw camp_leader number is cast straight to the CampLeaderTag enum, so a value with
        // no matching member is still stored.
        this.campLeaderID = (CampLeaderTag)_info.camp_leader; // 阵营盟主ID
        this.guildName = _info.guildName;                     // 公会名字
        this.cosmeticID = _info.model_clothes;               // 时装外观
        this.baseValueDic[ActorBaseTag.Level] = (int)_info.level; // 等级
        this.prof = _info.prof;                              // 职业
        
        // 位置信息（基础坐标系）
        this.startPosX = _info.x;                            // 玩家位置x,y,z
        this.startPosY = _info.y;
        this.startPosZ = _info.z;
        this.dir = (int)_info.dir;                           // 玩家朝向

        // 战斗相关
        this.camp = _info.camp;                              // 阵营
        this.teamID = (int)_info.team_id;                    // 队伍ID
        this.titleID = _info.title;                          // 称号ID
        this.leaderID = _info.team_leader;                  // 队长ID
        this.magicId = (int)_info.stone_id;                  // 魔法水晶

        // 属性信息
        this.propertyValueDic[ActorPropertyTag.HPLIMIT] = (int)_info.max_hp; // HP上限
        // HP is split across two dictionaries: the limit goes to propertyValueDic and the current
        // value to baseValueDic, so readers must look in both.
        this.baseValueDic[ActorBaseTag.CurHP] = (int)_info.hp;               // 当前HP

        // 扩展属性
        this.baseValueDic[ActorBaseTag.MilitaryLv] = (int)_info.military;    // 军衔等级
        this.baseValueDic[ActorBaseTag.PeakLv] = (int)_info.paragon_level;  // 巅峰等级
        this.baseValueDic[ActorBaseTag.FightValue] = (int)_info.fighting;   // 战斗力
        this.baseValueDic[ActorBaseTag.VipLevel] = (int)_info.vip_lev;      // vip等级
        this.baseValueDic[ActorBaseTag.VipState] = (int)_info.vip_state;    // vip状态
    }

    /// <summary>
    /// 马上进入主城信息
    /// </summary>
    public OtherPlayerData(camp_model_list _info) : base()
    {
        this.serverInstanceID = _info.pid;
        this.name = _info.name;
        this.prof = _info.prof;
        this.startPosX = _info.x;
        this.startPosY = _info.y;
        this.startPosZ = _info.z;
        this.dir = (int)_info.dir;
        this.camp = _info.camp;
        this.cosmeticID = _info.model_clothes;
        // Any positive is_camp_model gives true, and zero gives false.
        this.isCampModel = (_info.is_camp_model > 0);

        // The list is cleared first so it holds only this message's equipment ids, in message
        // order, each id cast to int.
        this.equipTypeList.Clear();
        for (int i = 0; i < _info.equips.Count; i++)
        {
            equipTypeList.Add((int)_info.equips[i].id);
        }
    }

}
