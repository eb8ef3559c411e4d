/*
 * Loads and looks up ConfigMng's S-to-T configuration tables. Each Init clears its dictionary and
 * gives InitSingleTable a row callback; the callback keys rows by a field, so a duplicate key
 * keeps the later row. Lookups go through GetRow, which logs and returns null for a missing id, or
 * through GetLvRow for tables keyed by id and then by level. Some loads also build side
 * structures: a sorted star-tier list, task start indexes by NPC and by type, and the tips list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// S–T 段的配置表（技能符文/等级/表现/buff、星级、商店、系统开放、签到、任务、称号、科技、试炼 ...）。
/// 每个 Init 清表后经 InitSingleTable 加载（计入 pendings），成功时按键存行；加载失败表就保持为空。
/// </summary>
public partial class ConfigMng
{
	/// <summary>
	/// 两级索引的表（技能 id -> 等级 -> 行）存一行。
	/// </summary>
	protected static void SetLvRow(FDictionary _table, int _id, int _lv, object _row)
	{
		FDictionary lvTable = _table[_id] as FDictionary;
		// The first row of a skill id creates its level table; a later row with the same id and
		// level overwrites the earlier one.
		if (lvTable == null)
		{
			lvTable = new FDictionary();
			_table[_id] = lvTable;
		}
		// For example, skill 101 at levels 1 and 2 ends up as table[101][1] and table[101][2].
		lvTable[_lv] = _row;
	}

	/// <summary>
	/// 两级索引的表取一行。id 不存在记错误；等级不存在（例如已满级再取下一级）只返回 null。
	/// </summary>
	protected static object GetLvRow(FDictionary _table, string _tableName, int _id, int _lv)
	{
		FDictionary lvTable = _table[_id] as FDictionary;
		if (lvTable == null)
		{
			Debug.LogError(_tableName + " 中找不到索引为" + _id + "的配置!");
			return null;
		}
		// Only a missing id is logged; a missing level returns null quietly, so callers asking for
		// the next level must check for null.
		return lvTable[_lv];
	}

	protected static object GetRow(FDictionary _table, string _tableName, object _id)
	{
		// ContainsKey is checked first, so a missing id logs the table name and the id instead of
		// returning a row.
		if (!_table.ContainsKey(_id))
		{
			Debug.LogError(_tableName + " 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return _table[_id];
	}

	#region 技能
	//技能符文表
	public void InitSkillRuneRefTable()
	{
		// Cleared before loading, so a reload drops rows that are no longer in the file.
		skillRuneRefTable.Clear();
		InitSingleTable<SkillRuneRefTable>("skillRune", x =>
		{
			foreach (SkillRuneRef item in x.infoList)
			{
				skillRuneRefTable[item.runeId] = item;
			}
		});
	}

	public SkillRuneRef GetSkillRuneRef(int _runeId)
	{
		return GetRow(skillRuneRefTable, "skillRuneRefTable", _runeId) as SkillRuneRef;
	}

	//技能升级消耗表（技能 id + 等级）
	public void InitSkillMainLvRefTable()
	{
		skillMainLvRefTable.Clear();
		InitSingleTable<SkillMainLvRefTable>("skillMainLv", x =>
		{
			foreach (SkillMainLvRef item in x.infoList)
			{
				// Two-level key: the skill id, then the skill level.
				SetLvRow(skillMainLvRefTable, item.skillId, item.skillLv, item);
			}
		});
	}

	public SkillMainLvRef GetSkillMainLvRef(int _skillId, int _lv)
	{
		return GetLvRow(skillMainLvRefTable, "skillMainLvRefTable", _skillId, _lv) as SkillMainLvRef;
	}

	//技能等级数据表（技能 id + 等级）
	public void InitSkillLvDataRefTable()
	{
		skillLvDataRefTable.Clear();
		InitSingleTable<SkillLvDataRefTable>("skillLvData", x =>
		{
			foreach (SkillLvDataRef item in x.infoList)
			{
				SetLvRow(skillLvDataRefTable, item.skillId, item.skillLv, item);
			}
		});
	}

	public SkillLvDataRef GetSkillLvDataRef(int _skillId, int _lv)
	{
		return GetLvRow(skillLvDataRefTable, "skillLvDataRefTable", _skillId, _lv) as SkillLvDataRef;
	}

	//技能表现表
	public void InitSkillPerformanceRefTable()
	{
		skillPerformanceRefTable.Clear();
		InitSingleTable<SkillPerformanceRefTable>("skillPerformance", x =>
		{
			foreach (SkillPerformanceRef item in x.infoList)
			{
				// Keyed by skillId, so each skill has at most one performance row.
				skillPerformanceRefTable[item.skillId] = item;
			}
		});
	}

	public SkillPerformanceRef GetSkillPerformanceRef(int _skillId)
	{
		return GetRow(skillPerformanceRefTable, "skillPerformanceRefTable", _skillId) as SkillPerformanceRef;
	}

	//技能 buff 表
	public void InitSkillBuffRefTable()
	{
		skillBuffRefTable.Clear();
		InitSingleTable<SkillBuffRefTable>("skillBuff", x =>
		{
			foreach (SkillBuffRef item in x.infoList)
			{
				skillBuffRefTable[item.id] = item;
			}
		});
	}

	public SkillBuffRef GetSkillBuffRef(int _id)
	{
		return GetRow(skillBuffRefTable, "skillBuffRefTable", _id) as SkillBuffRef;
	}
	#endregion

	#region 天梯 魂链 签到 服务器消息
	public void InitSkyLadderRefTable()
	{
		skyLadderRefTable.Clear();
		InitSingleTable<SkyLadderRefTable>("skyLadder", x =>
		{
			foreach (SkyLadderRef item in x.infoList)
			{
				skyLadderRefTable[item.id] = item;
			}
		});
	}

	public SkyLadderRef GetSkyLadderRef(int _id)
	{
		return GetRow(skyLadderRefTable, "skyLadderRefTable", _id) as SkyLadderRef;
	}

	public void InitSoulLinkRefTable()
	{
		soulLinkRefTable.Clear();
		InitSingleTable<SoulLinkRefTable>("soulLink", x =>
		{
			foreach (SoulLinkRef item in x.infoList)
			{
				soulLinkRefTable[item.id] = item;
			}
		});
	}

	/// <summary>
	/// Returns the live dictionary rather than a copy, so callers share it.
	/// </summary>
	public FDictionary GetSoulLinkRefTable()
	{
		return soulLinkRefTable;
	}

	/// <summary>
	/// 每日签到表按行序 0..n-1 存（签到界面按下标遍历整张表）。
	/// </summary>
	public void InitSignsRefTable()
	{
		signsRefTable.Clear();
		InitSingleTable<SignsRefTable>("signs", x =>
		{
			for (int i = 0; i < x.infoList.Count; i++)
			{
				// Keyed by row index rather than by any row field, so the file order decides each
				// index.
				signsRefTable[i] = x.infoList[i];
			}
		});
	}

	public FDictionary GetDailyCheckTable()
	{
		return signsRefTable;
	}

	//累计签到阶段奖励
	public void InitSignsRewardsRefTable()
	{
		dailyCheckStageRefTable.Clear();
		InitSingleTable<SignsRewardsRefTable>("signsRewards", x =>
		{
			foreach (SignsRewardsRef item in x.infoList)
			{
				dailyCheckStageRefTable[item.id] = item;
			}
		});
	}

	public SignsRewardsRef GetDailyCheckStageRewardRef(int _id)
	{
		return GetRow(dailyCheckStageRefTable, "dailyCheckStageRefTable", _id) as SignsRewardsRef;
	}

	public void InitServerMSGRefTable()
	{
		serverMSGRefTable.Clear();
		InitSingleTable<ServerMSGRefTable>("serverMSG", x =>
		{
			foreach (ServerMSGRef item in x.infoList)
			{
				serverMSGRefTable[item.id] = item;
			}
		});
	}

	public ServerMSGRef GetServerMSGRef(int _id)
	{
		return GetRow(serverMSGRefTable, "serverMSGRefTable", _id) as ServerMSGRef;
	}
	#endregion

	#region 星级
	//装备升星表，按星数
	public void InitStarLevelRefTable()
	{
		starLevelRefTable.Clear();
		InitSingleTable<StarLevelRefTable>("starLevel", x =>
		{
			foreach (StarLevelRef item in x.infoList)
			{
				// Keyed by starNum, so each star count has one row.
				starLevelRefTable[item.starNum] = item;
			}
		});
	}

	public StarLevelRef GetStarLevelRef(int _starNum)
	{
		return GetRow(starLevelRefTable, "starLevelRefTable", _starNum) as StarLevelRef;
	}

	/// <summary>
	/// 全身星数奖励属性，按阶的星数存；starPropertyRefList 按星数从小到大排。
	/// </summary>
	public void InitStarPropertyRefTable()
	{
		starPropertyRefTable.Clear();
		// Both structures are cleared together so that the list and the dictionary stay in step.
		starPropertyRefList.Clear();
		InitSingleTable<StarPropertyRefTable>("starProperty", x =>
		{
			foreach (StarPropertyRef item in x.infoList)
			{
				starPropertyRefTable[item.starNum] = item;
				starPropertyRefList.Add(item);
			}
			// Sorted in ascending order after all rows are added; GetCurStarNumLv and
			// GetNextStartRef rely on this order to stop at the first larger tier.
			starPropertyRefList.Sort((a, b) => a.starNum.CompareTo(b.starNum));
		});
	}

	public StarPropertyRef GetStarPropertyRef(int _starNum)
	{
		return GetRow(starPropertyRefTable, "starPropertyRefTable", _starNum) as StarPropertyRef;
	}

	/// <summary>
	/// 当前星数达到的阶（该阶的星数），一阶都没达到返回 0。例如阶为 10、20、30 时，25 星得 20。
	/// </summary>
	public int GetCurStarNumLv(int _starNum)
	{
		int lv = 0;
		foreach (StarPropertyRef item in starPropertyRefList)
		{
			// Stops at the first tier above the star count. For example, tiers 10, 20 and 30 give
			// 0 for 5 stars and 30 for 30 stars.
			if (item.starNum > _starNum)
			{
				break;
			}
			lv = item.starNum;
		}
		return lv;
	}

	/// <summary>
	/// 下一阶，已是最高阶返回 null。
	/// </summary>
	public StarPropertyRef GetNextStartRef(int _starNum)
	{
		foreach (StarPropertyRef item in starPropertyRefList)
		{
			// The comparison is strictly greater, so exactly 20 stars with tiers 10, 20 and 30
			// gives the 30 tier, and 30 or more gives null.
			if (item.starNum > _starNum)
			{
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// 该星数达到的阶的属性文字，每条一行（"属性名 +值"），没达到任何阶为空。
	/// </summary>
	public string GetStarAttri(int _starNum)
	{
		// With no tier reached, key 0 is looked up; when no row is keyed 0, the null check returns
		// an empty string.
		StarPropertyRef propRef = starPropertyRefTable[GetCurStarNumLv(_starNum)] as StarPropertyRef;
		if (propRef == null)
		{
			return string.Empty;
		}
		System.Text.StringBuilder builder = new System.Text.StringBuilder();
		for (int i = 0; i < propRef.propList.Count; i++)
		{
			if (i > 0)
			{
				builder.Append("\n");
			}
			// For example, two properties give two lines joined by a newline, with no trailing
			// newline.
			builder.Append(GetAttributeTypeName(propRef.propList[i].tag)).Append(" +").Append(propRef.propList[i].growsValue);
		}
		return builder.ToString();
	}
	#endregion

	#region 商店 套装 系统开放
	//商店格子
	public void InitStoreCellRefTable()
	{
		storeCellRefTable.Clear();
		InitSingleTable<StoreCellRefTable>("storeCell", x =>
		{
			foreach (StoreCellRef item in x.infoList)
			{
				storeCellRefTable[item.id] = item;
			}
		});
	}

	public StoreCellRef GetStoreCellRef(int _id)
	{
		return GetRow(storeCellRefTable, "storeCellRefTable", _id) as StoreCellRef;
	}

	//商店（商城）
	public void InitMallRefTable()
	{
		mallRefTable.Clear();
		InitSingleTable<StoreRefTable>("store", x =>
		{
			foreach (StoreRef item in x.infoList)
			{
				// Rows from the store file fill mallRefTable, which GetMallRef reads.
				mallRefTable[item.id] = item;
			}
		});
	}

	public StoreRef GetMallRef(int _id)
	{
		return GetRow(mallRefTable, "mallRefTable", _id) as StoreRef;
	}

	public void InitSuitRefTable()
	{
		suitRefTable.Clear();
		InitSingleTable<SuitConfigRefTable>("suit", x =>
		{
			foreach (SuitConfigRef item in x.infoList)
			{
				suitRefTable[item.id] = item;
			}
		});
	}

	public SuitConfigRef GetSuitRef(int _id)
	{
		return GetRow(suitRefTable, "suitRefTable", _id) as SuitConfigRef;
	}

	public void InitSysOpenRefTable()
	{
		sysOpenRefTable.Clear();
		InitSingleTable<SysOpenRefTable>("sysOpen", x =>
		{
			foreach (SysOpenRef item in x.infoList)
			{
				sysOpenRefTable[item.id] = item;
			}
		});
	}

	public SysOpenRef GetSysOpenRef(int _id)
	{
		return GetRow(sysOpenRefTable, "sysOpenRefTable", _id) as SysOpenRef;
	}

	/// <summary>
	/// 按系统 id 找第一行（配置顺序），找不到记错误返回 null。
	/// </summary>
	public SysOpenRef GetSysOpenRefBySysID(int _sysId)
	{
		// Every call scans all rows in order, and the first row whose sysId matches wins.
		foreach (SysOpenRef item in sysOpenRefTable.Values)
		{
			if (item.sysId == _sysId)
			{
				return item;
			}
		}
		Debug.LogError("sysOpenRefTable 中找不到sysId为" + _sysId + "的配置!");
		return null;
	}

	/// <summary>
	/// 全部系统开放配置，配置顺序，每次新建列表。
	/// </summary>
	public List<SysOpenRef> SysOpenList()
	{
		// A fresh list, so callers may sort or change it without affecting the table.
		List<SysOpenRef> list = new List<SysOpenRef>();
		foreach (SysOpenRef item in sysOpenRefTable.Values)
		{
			list.Add(item);
		}
		return list;
	}
	#endregion

	#region 任务 陷阱 称号 提示
	/// <summary>
	/// 任务表按任务 id 存。各任务第 1 步顺带建两个索引：接任务的 NPC -> 起始步骤列表，任务类型 -> 接任务的 NPC（先出现的为准）。
	/// </summary>
	public void InitTaskConfigTable()
	{
		taskConfigTable.Clear();
		startTaskDic.Clear();
		startTaskDicByType.Clear();
		InitSingleTable<TaskConfigRefTable>("taskConfig", x =>
		{
			foreach (TaskConfigRef item in x.infoList)
			{
				// Each row is prepared by InitData before it is stored and before its step 1 is
				// read.
				item.InitData();
				taskConfigTable[item.task] = item;
				TaskStepRef start = item.GetTaskStepRef(1);
				// Tasks with no step 1 or no taking NPC stay in taskConfigTable but are left out
				// of both indexes.
				if (start == null || start.takeFromNpc == null)
				{
					continue;
				}
				List<TaskStepRef> list = startTaskDic[start.takeFromNpc.npcID] as List<TaskStepRef>;
				if (list == null)
				{
					list = new List<TaskStepRef>();
					startTaskDic[start.takeFromNpc.npcID] = list;
				}
				// Several tasks may start at one NPC; their first steps are collected in file
				// order.
				list.Add(start);
				if (!startTaskDicByType.ContainsKey(start.sort))
				{
					// The first task of a type fixes that type's NPC; later tasks of the same type
					// don't replace it.
					startTaskDicByType[start.sort] = start.takeFromNpc.npcID;
				}
			}
		});
	}

	public TaskConfigRef GetTaskConfigRef(int _taskId)
	{
		return GetRow(taskConfigTable, "taskConfigTable", _taskId) as TaskConfigRef;
	}

	/// <summary>
	/// 任务不存在记错误返回 null，步骤不存在只返回 null。
	/// </summary>
	public TaskStepRef GetTaskStepRef(int _taskId, int _step)
	{
		TaskConfigRef taskRef = GetTaskConfigRef(_taskId);
		return taskRef == null ? null : taskRef.GetTaskStepRef(_step);
	}

	/// <summary>
	/// 在该 NPC 处接的任务的起始步骤，没有返回 null。
	/// </summary>
	public List<TaskStepRef> GetStartTaskListFromNPC(int _npcId)
	{
		// Returns the stored list itself, so a caller that changes it also changes the index.
		return startTaskDic[_npcId] as List<TaskStepRef>;
	}

	/// <summary>
	/// 该类任务接任务的 NPC，没有返回 0。
	/// </summary>
	public int TaskNpcID(TaskType _type)
	{
		object npcId = startTaskDicByType[_type];
		// A type with no entry comes back as null here and maps to 0.
		return npcId == null ? 0 : (int)npcId;
	}

	public void InitTrapRefTable()
	{
		trapRefTable.Clear();
		InitSingleTable<TrapRefTable>("trap", x =>
		{
			foreach (TrapRef item in x.infoList)
			{
				trapRefTable[item.id] = item;
			}
		});
	}

	public void InitTitleRefTable()
	{
		titleRefTable.Clear();
		InitSingleTable<TitlesRefTable>("titles", x =>
		{
			foreach (TitlesRef item in x.infoList)
			{
				titleRefTable[item.id] = item;
			}
		});
	}

	public TitlesRef GetTitlesRef(int _id)
	{
		return GetRow(titleRefTable, "titleRefTable", _id) as TitlesRef;
	}

	/// <summary>
	/// 全部称号，配置顺序，每次新建列表。
	/// </summary>
	public List<TitlesRef> TitlesList()
	{
		List<TitlesRef> list = new List<TitlesRef>();
		foreach (TitlesRef item in titleRefTable.Values)
		{
			list.Add(item);
		}
		return list;
	}

	public void InitTipsRefTable()
	{
		tipsRefTable.Clear();
		InitSingleTable<TipsRefTable>("tips", x =>
		{
			// Rows are appended in file order with no key, so duplicate rows are kept.
			tipsRefTable.AddRange(x.infoList);
		});
	}
	#endregion

	#region 公会科技
	public void InitGuildTecRefTable()
	{
		guildTecRefTable.Clear();
		InitSingleTable<TechnologyRefTable>("technology", x =>
		{
			foreach (TechnologyRef item in x.infoList)
			{
				guildTecRefTable[item.id] = item;
			}
		});
	}

	public FDictionary GetTechnologyRefTable()
	{
		return guildTecRefTable;
	}

	public void InitGuildTecExpRefTable()
	{
		guildTecExpRefTable.Clear();
		InitSingleTable<TechnologyExpRefTable>("technologyExp", x =>
		{
			foreach (TechnologyExpRef item in x.infoList)
			{
				item.InitData();
				// Keyed by technologyId after InitData; GetTechnologyExpRef then picks the level
				// through GetMasteryStepRef.
				guildTecExpRefTable[item.technologyId] = item;
			}
		});
	}

	/// <summary>
	/// 科技不存在记错误返回 null，等级不存在只返回 null。
	/// </summary>
	public TechnologyStepRef GetTechnologyExpRef(int _technologyId, int _lv)
	{
		TechnologyExpRef expRef = GetRow(guildTecExpRefTable, "guildTecExpRefTable", _technologyId) as TechnologyExpRef;
		return expRef == null ? null : expRef.GetMasteryStepRef(_lv);
	}
	#endregion

	#region 试炼
	/// <summary>
	/// 试炼组表（按 trialId）和各试炼的难度表（按试炼 id，见 GetTrialsConfigRef）一起加载。
	/// </summary>
	public void InitTrialsGroupRefTable()
	{
		trialsGroupRefTable.Clear();
		// Both tables are cleared first, and each of the two loads then fills only its own table.
		trialsDiffRefTable.Clear();
		InitSingleTable<TrialsRefTable>("trialsGroup", x =>
		{
			foreach (TrialsRef item in x.infoList)
			{
				trialsGroupRefTable[item.trialId] = item;
			}
		});
		InitSingleTable<TrialsDiffRefTable>("trialsDiff", x =>
		{
			foreach (TrialsDiffRef item in x.infoList)
			{
				item.InitData();
				// Difficulty rows are prepared by InitData and keyed by their own id, apart from
				// the groups keyed by trialId.
				trialsDiffRefTable[item.id] = item;
			}
		});
	}

	public TrialsRef GetTrialsGroupRef(int _trialId)
	{
		return GetRow(trialsGroupRefTable, "trialsGroupRefTable", _trialId) as TrialsRef;
	}

	public int GetTrialsGroupRefTableLength()
	{
		// Counts group rows only, not difficulty rows.
		return trialsGroupRefTable.Count;
	}
	#endregion
}
