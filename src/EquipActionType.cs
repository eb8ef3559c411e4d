public enum EquipActionType
{
    /// <summary>
    /// Values follow declaration order from None at 0, so add_hp is 2 and add_magic_ring 22;
    /// inserting a member shifts every later one.
    /// </summary>
    None,
    /// <summary>
    /// ToString yields these lowercase names exactly as written, such as add_pet.
    /// </summary>
    add_pet,		//直接增加宠物，echo的数据格式为[宠物ID]；
    add_hp,		//直接增加血量, echo的数据格式为[数量]；
    add_buff,		//直接增加buff, echo的数据格式为[BufferID]；
    reduce_fatigue,		//增加疲劳度[数量]；
    add_reward,			//直接增加奖励[奖励id]；
    add_exp,		//增加经验，echo的数据格式为[经验值]；得一次增加经验值$[经验值]。
    add_vipexp,		//增加Vip经验，echo的数据格式为[经验值]；得Vip经验$[经验值]。
    add_mount,		//增加坐骑，echo的数据格式为[坐骑]；得坐骑[坐骑]。
    add_title,		//	增加称号，echo的数据格式为[称号]；得称号[称号]。
    add_dress,		//增加时装，	echo的数据格式为[时装]；得时装[时装]。
    add_task,		//	增加任务，echo的数据格式为[任务名称]；接受任务[任务名称]。
    add_bag,		//	增加装备背包空间，echo的数据格式[数量]；得装备背包空间$[数量]。
    add_achexp,//增加成就经验 echo[], 获得ID=8700000（这个ID一定要有）贡献度经验$[经验值]。 经验值读取ID=8700000行表的power_fixed值。
	change_name,		//强制重名，echo的数据格式[新名称]；
	add_heroexp,		//增加英雄经验，echo的数据格式[英雄Id,数量]；得到英雄经验%d  数量，
	guild_call,		//	公会赐福，[倍数，持续时间]
	camp_call,		//	部落印记，[倍数，持续时间]
	add_first,		//	增加首充反馈	[]
	add_wing,       //增加翅膀
	add_wingexp,    //增加翅膀熟练度经验
    add_ring,       //增加戒指
    add_magic_ring,  //增加魔戒
}
