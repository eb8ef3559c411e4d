using UnityEngine;
using System.Collections;
using System.Collections.Generic;
#region normalFile
/// <summary>
///  时装加载界面配置表配置表
/// </summary>
[System.Serializable]
public class BoxingClubRef
{
	//层id（从1起）
	public int id;
	//所在场景
	public int sceneId;
	//挑战需要的等级
	public int gs;
	//层名
	public string boxName;
	//首通奖励（掉落表id）
	public int firstReward;
	//通关奖励（掉落表id）
	public int customsReward;
	//RMB时装id
	public int boxID;		
	//普通时装id
	public int normalHatID;		
	//大厅场景id
	public int reHallSceneID;		
	//战斗场景id
	public int reFightSceneID;		
	
}

/// <summary>
///  时装加载界面配置表索引配置表
/// </summary>
public class BoxingClubRefTable : AssetTable
{
	/// <summary>
	/// Row list filled from the config asset; ConfigMng re-keys it by id or scene id, so row
	/// order carries no meaning after loading.
	/// </summary>
	public List<BoxingClubRef> infoList = new List<BoxingClubRef>();
}

/// <summary>
///   深渊秘宝配置表
/// </summary>
[System.Serializable]
public class AbyssBoxRef
{
	//名称
	public string name;
	//奖励预览（物品id）
	public List<int> rewardList = new List<int>();
	//id
	public int id;		
	//对应掉落表
	public int dropID;		
	//所在场景
	public int sceneId;		
	//地图出生点
	public ArrayList bornlist = new ArrayList();		
	//需要等级
	public int lineLV;		
	//定位点
	public ArrayList boxPoint = new ArrayList();		
	//激活动画描述
	public int activeGraph;		
	//激活时间
	public int activeTime;		
	//出现坐标点
	public ArrayList refreshpoint = new ArrayList();		
	//刷出方式
	public int activateModel;		
	//组队刷新条件,用于自己的箱子
	public int teamCondition;		
	//组队刷新条件2
	public int teamCondition2;		
	//刷出的怪物id
	public int monsterId;		
	//刷新时间
	public int resetTime;		
	//变身
	public int vocationChange;		
	//对应外观
	public int surfaceId;		
	//暴力刷怪计数表
	public ArrayList intentEffect = new ArrayList();		
	//防作弊时间
	public int antiCheat;		
	//特效表id
	public int effect;		
	//引导id
	public int guideID;		
	//语音播放
	public int audio;		
	
}

/// <summary>
///  深渊秘宝配置表索引表
/// </summary>
public class AbyssBoxRefTable : AssetTable
{
	/// <summary>
	/// Rows are indexed twice on load, by id and by sceneId; two rows with the same sceneId leave
	/// only the later one reachable by scene.
	/// </summary>
	public List<AbyssBoxRef> infoList = new List<AbyssBoxRef>();
}

// RecommendRef, RecommendRefTable, TigerMachineSetRef and TigerMachineSetRefTable stand in their own files, which the callers use; these copies stay out of the build.
#if CONF_COPIES
/// <summary>
///   深渊秘宝推荐装备查看表
/// </summary>
public class RecommendRef
{
	//id
	public int ID;		
	//职业
	public int prof;		
	//武器
	public int sword;		
	//衣服
	public int armor;		
	//头跟坐骑
	public int ornament;		
	//翅膀和项链
	public int belt;		
	//耳环戒指
	public int jewelry;		
	
}

/// <summary>
///  深渊秘宝推荐装备查看表索引表
/// </summary>
public class RecommendRefTable
{
	/// <summary>
	/// Rows are keyed by prof on load, so each profession should appear once; a repeated prof keeps
	/// the last row.
	/// </summary>
	public List<RecommendRef> infoList = new List<RecommendRef>();
}

/// <summary>
///  虎机系统类型表
/// </summary>
public class TigerMachineSetRef
{
	//类型ID
	public int typeID;		
	//该类型标签
	public string tags;		
	//显示转盘模型
	public int model;		
	//复制到此类型转盘模型的transform,空的话用转盘默认的
	public string copyFrom;		
	//转盘初始运动的方向
	public int beginDir;		
	//转盘的名字Assets/Res/Texture/Nanual/
	public string sweepstakesName;		
	//抽奖一次用时（秒）
	public float spinOncTime;		
	//抽奖一次道具消耗ID
	public int costID;		
	//抽奖一次道具消耗count
	public int costCount;		
	//积分商店道具ID
	public int shopItemID;		
	//积分商店道具消耗
	public int shopConsume;		
	//最低次数抽奖道具ID
	public int lowSpinItemID;		
	//最低次数抽奖消耗数量
	public int lowSpinConsume;		
	//减少的最低抽奖次数
	public int lowSpinReduce;		
	//等于最低抽奖次数时发生的事件
	public string lowSpinThanIsBigEvent;		
	//TigerMachineActRef对应的ID，即同一场抽奖ID
	public int actID;		
	//节日物品ID
	public int festivalItemID;		
	//节日物品最大数量
	public int festivalItemMaxCount;		
	//积分商店最大购买数量
	public int shopMaxItemCount;		
	//兑换内容的模式 1.物品 2.时装
	public int itemModel;		
	//测试奖励组,有填优先此奖励组
	public string ForceReward;		
	
}

/// <summary>
///  虎机系统类型表索引表
/// </summary>
public class TigerMachineSetRefTable
{
	/// <summary>
	/// Rows are keyed by typeID on load; a repeated typeID overwrites the earlier row.
	/// </summary>
	public List<TigerMachineSetRef> infoList = new List<TigerMachineSetRef>();
}


#endif
#endregion
