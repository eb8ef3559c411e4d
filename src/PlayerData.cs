/*
 * Holds the base data shared by player records, built either from create_usr_info or from
 * pt_usr_info_equi_d123. Both constructors rebuild equipTypeList, the list of model ids used to
 * dress the character. For create_usr_info the list is ordered wing model, then sword model, then
 * equipment ids. The d123 constructor also groups the player's gems by equipment part and seat. It
 * keeps the raw item list and marks the equipment data as up to date.
 */
using st.net.NetBase;
using System.Collections.Generic;
using UnityEngine;

/*
    [设计师使用]
    class name:PlayerBaseData
    class des:角色基础数据
*/
public class PlayerBaseData : ActorData
{
    // 通用属性
    public string name; // 玩家名字
    public string guildName = string.Empty;
    public int createTime;
    public CampLeaderTag campLeaderID;
    public int lastLoginTime;
    /// <summary>
    /// Both default to -1 until a message supplies them; d123 sets titleID, but neither constructor
    /// assigns military, which the shown constructors write to baseValueDic instead.
    /// </summary>
    public int titleID = -1;
    public int military = -1;
	public int praiseNumb;
	public int achieveLev;	

    /// <summary>
    /// Set only by the d123 constructor, so it is null for data built any other way.
    /// </summary>
    public List<item_des> item_list;

    //是否需要更新
    public bool equipInfoDirty = true;

    public PlayerBaseData() : base()
	{
    }
	
	///创建角色信息
	public PlayerBaseData(create_usr_info _info) : base()
	{
        this.serverInstanceID = _info.id;
        this.name = _info.name;
        this.baseValueDic[ActorBaseTag.Level] = (int)_info.level;
        // 巅峰等级
        this.baseValueDic[ActorBaseTag.PeakLv] = (int)_info.paragon_level;
        this.prof = _info.prof;
        this.camp = (int)_info.camp;
        this.createTime = (int)_info.create_time;
        this.cosmeticID = _info.model_clothes;
        this.lastLoginTime = (int)_info.last_login_time;
        this.starCount = _info.sum_star;

        // A wing skin takes precedence: the plain wing is looked up only when wing_skin_id is 0.
        // If the config lookup returns null, no wing entry is added.
        this.equipTypeList.Clear();

        // 翅膀拆分为独立字段，判断加载哪个
        if(_info.wing_skin_id > 0)
        {
            // 加载皮肤翅膀
            WingIllusionRef wingIllusionRef = ConfigMng.Instance.GetWingIllusionRef(_info.wing_skin_id);
            if(wingIllusionRef != null)
            {
                equipTypeList.Add(wingIllusionRef.model);
            }
        }
        else if(_info.wing_id > 0)
        {
            // 加载普通翅膀
            WinglevelRef wingRef = ConfigMng.Instance.GetWingRef(_info.wing_id);
            if(wingRef != null)
            {
                // Camp 2 uses modelTwo, and every other camp uses modelThree.
                int modelId = (camp == 2)? wingRef.modelTwo : wingRef.modelThree;
                equipTypeList.Add(modelId);
            }
        }

        // 神剑等级（服务器下发，客户端根据职业查表）
        if(_info.magic_lev > 0)
        {
            // If the sword ref is missing, or prof is not 1, 3, 6 or 9, this stays 0 and 0 is
            // still appended whenever magic_lev is positive.
            int swordModelId = 0;
            AngelSwordRef angelSwordRef = ConfigMng.Instance.GetAngelSwordRef(_info.magic_lev);
            if(angelSwordRef != null)
            {
                // 根据职业选择对应的神剑模型
                switch(this.prof)
                {
                    case 1: swordModelId = angelSwordRef.resOne; break;
                    case 3: swordModelId = angelSwordRef.resTwo; break;
                    case 6: swordModelId = angelSwordRef.resThree; break;
                    case 9: swordModelId = angelSwordRef.resFour; break;
                }
            }
            equipTypeList.Add(swordModelId);
        }

        this.magicId = (int)_info.stone_id;
        for (int i = 0; i < _info.equip_id_list.Count; i++)
        {
            equipTypeList.Add((int)_info.equip_id_list[i].equip_id);
        }
	}
	
    /// <summary>
    /// 请求角色其他信息
    /// </summary>
    /// <param name="_info">Info.</param>
    public PlayerBaseData(pt_usr_info_equi_d123 _info) : base()
    {
        // 基础身份信息
        this.serverInstanceID = _info.pid;
        this.name = _info.name;
        this.prof = (int)_info.prof;
        this.titleID = (int)_info.title;
        this.cosmeticID = (int)_info.model_clothes;
        this.achieveLev = (int)_info.achieve_lev;

        // 阵营 军衔 战力信息
        this.camp = (int)_info.camp;
        this.baseValueDic[ActorBaseTag.MilitaryLv] = (int)_info.military;
        this.baseValueDic[ActorBaseTag.FightValue] = (int)_info.fighting;

        // 装备信息
        this.equipTypeList.Clear();
        for (int i = 0; i < _info.item_list.Count; i++)
        {
			this.equipTypeList.Add((int)_info.item_list[i].type);
        }

        // 宝石信息
		this.otherGemIntoDic.Clear();
        for (int i = 0; i < _info.other_gem_list.Count; i++)
        {
			equ_gem_list serverData = _info.other_gem_list[i];
            GemInfo gem = new GemInfo(serverData);

            // Gems are stored as part → seat → GemInfo. A second gem with the same part and seat
            // overwrites the first.
            if (!this.otherGemIntoDic.ContainsKey((int)serverData.equ_part))
            {
                this.otherGemIntoDic[(int)serverData.equ_part] = new Dictionary<int, GemInfo>();
            }

            this.otherGemIntoDic[(int)serverData.equ_part][(int)serverData.seat] = gem;
        }
        item_list = _info.item_list;
        // The create_usr_info constructor leaves this at its default of true; only this path
        // clears it.
        this.equipInfoDirty = false;
    }
}
