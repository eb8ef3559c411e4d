/*
 * Loads a set of game configuration tables asynchronously from the Config folder under the
 * persistent data path and answers lookups against them. Each Init method clears its dictionary
 * and raises the shared pendings counter before asking AssetMng to load the file. The load
 * callback lowers pendings before it checks the result, and on success copies every row into an
 * FDictionary keyed by one of the row's fields. Lookups run against whatever the dictionaries hold
 * at call time, so before a callback has run, or after a failed load, they see an empty table.
 * Getters return null or a fallback value on a missing key; some log an error first and some do
 * not.
 */
using UnityEngine;


public partial class ConfigMng
{
    #region 巅峰等级表
	//巅峰等级表初始化函数
	public void InitPeakLvRefTable()
	{
		// Raised before the request and lowered in the callback whatever the result, so pendings
		// counts table loads still in flight across all the Init methods.
		++pendings;
		//初始化巅峰等级表
		peakLvRefTable.Clear();
		// Full path is the persistent-data Config folder, the file name and the shared extension;
		// x is the parsed table and y the load result.
		AssetMng.instance.LoadAsset<PeakLevelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "peakLevel" + extension, delegate(PeakLevelRefTable x, EResult y)
		{
			// Decrement comes before the success check so that a failed load still releases its
			// pending count; the table then stays empty because it was cleared above.
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					// Indexer assignment rather than Add, so a second row with the same peakLevel
					// replaces the first without throwing: the last row in the file wins.
					peakLvRefTable[x.infoList[i].peakLevel] = x.infoList[i];
				}
			}
		});	
	}
	
	//获取巅峰等级表的数据
	public PeakLevelRef GetPeakLvRef(int _lv)
	{
		// An unknown level logs an error and yields null, so every caller has to null-check the
		// result.
		if(!peakLvRefTable.ContainsKey(_lv))
		{
            Debug.LogError("peakLvRefTable 中找不到索引为" + _lv + "的配置!");
            return null;
		}	
		// The as cast gives null instead of throwing if the stored object is not a PeakLevelRef.
		return peakLvRefTable[_lv] as PeakLevelRef;
	}
	#endregion
	#region 邮件
	//邮件表初始化函数
	public void InitPostWeekRewardRefTable()
	{
		++pendings;
		//初始化邮件表
		postWeekRewardRefTable.Clear();
		// Same load pattern, reading the PostWeekReward file into postWeekRewardRefTable keyed by
		// row id.
		AssetMng.instance.LoadAsset<PostWeekRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "PostWeekReward" + extension, delegate(PostWeekRewardRefTable x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					// Duplicate ids overwrite earlier rows, so the table can hold fewer entries
					// than the file has rows.
					postWeekRewardRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});	
	}
	
	//获取邮件表的数据
	public PostWeekRewardRef GetPostWeekRewardRef(int _id)
	{
		// A missing id logs an error and returns null.
		if(!postWeekRewardRefTable.ContainsKey(_id))
		{
            Debug.LogError("postWeekRewardRefTable 中找不到索引为" + _id + "的配置!");
            return null;
		}	
		return postWeekRewardRefTable[_id] as PostWeekRewardRef;
	}
	
	/// <summary>
	/// Counts the rows actually stored; it is zero until the load callback has succeeded.
	/// </summary>
	public int GetPostWeekCount()
	{
		return postWeekRewardRefTable.Count;
	}
	
	/// <summary>
	/// Returns a fixed value instead of reading anything from the table, so it does not track
	/// GetPostWeekCount.
	/// </summary>
	public int GetMaxPostWeekCount()
	{
		int timeIndex = 350;
		return timeIndex;
	}
	#endregion
	
	#region 动力表
	
	
	//动力表初始化函数
	public void InitPowerFurnRefTable()
	{
		++pendings;
		//初始化动力表
		powerFurnRefTable.Clear();
		// Reads the FurnConfig file into powerFurnRefTable keyed by row id.
		AssetMng.instance.LoadAsset<PowerFurnRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "FurnConfig" + extension, delegate(PowerFurnRefTable x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					powerFurnRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});	
	}
	
	//获取动力表
	public FDictionary GetPowerFurnRefTable()
	{
		// Hands out the field itself, so any change a caller makes is seen by every later reader
		// of this table.
		return powerFurnRefTable;
	}
	
	//动力等级表初始化函数
	public void InitPowerFurnLevelRefTable()
	{
		++pendings;
		//初始化动力等级表
		powerFurnLevelRefTable.Clear();
		
		// Rows from LevelConfig are not stored in powerFurnLevelRefTable here; each one is routed
		// through InitPowerFurnLevelRefDic, keyed by its furn field.
		AssetMng.instance.LoadAsset<PowerFurnLevelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "LevelConfig" + extension, delegate(PowerFurnLevelRefTable x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				// Rows are handled in file order, so when two rows share a furn value the later
				// row's step list is the one kept.
				for(int i = 0; i < x.infoList.Count; i++)
				{
					//初始化动力养成表
					InitPowerFurnLevelRefDic(x.infoList[i].furn,x.infoList[i]);
				}
			}
		});	
	}
	
	//初始化动力养成表
	protected void InitPowerFurnLevelRefDic(int _id,PowerFurnLevelRef _ref)
	{
		// Add for a new furn, overwrite for an existing one; a repeated furn replaces the earlier
		// step list rather than merging with it.
		if (!powerFurnLevelRefDic.ContainsKey(_id))
		{
			powerFurnLevelRefDic.Add(_id, _ref.stepList);
		}
		else
		{
			powerFurnLevelRefDic[_id] = _ref.stepList;
		}
		//把list中的每一个对象根据comparison进行排序
		powerFurnLevelRefDic[_id].Sort(SortPowerFurnLevelStepRef);
	}
	
	//获取排序的顺序 _e1 < _e2 升序  _e1 == _e2 相等  _e1 > _e2 降序
	protected int SortPowerFurnLevelStepRef(PowerFurnLevelStepRef _e1,PowerFurnLevelStepRef _e2) 
	{
		// Example: comparing level 3 with level 1 falls through to int.MaxValue, so the level-1
		// step sorts first.
		if (_e1.level == _e2.level)
		{
			return 0;
		}
		if (_e1.level < _e2.level)
		{
			// The extreme values still carry the right sign, and because they are constants and
			// not differences of levels they cannot overflow.
			return int.MinValue;
		}
		return int.MaxValue;
	}
	#endregion
	
	#region 战力参与表
	//战力参与表初始化函数
	public void InitAngelRankRefTable()
	{
		++pendings;
		//初始化战力参与表
		angelRank.Clear();
		// Loads the militaryconfig file into angelRank keyed by row id.
		AssetMng.instance.LoadAsset<militaryconfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "militaryconfig" + extension, delegate(militaryconfigRefTable x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					angelRank[x.infoList[i].id] = x.infoList[i];
				}
			}
		});	
	}
	
	//获取战力参与表的数据
	public MilitaryconfigRef GetAngelRankRef(int _id)
	{
		if(!angelRank.ContainsKey(_id))
		{
            // Logs through GameSys.LogError, unlike the other getters here, then returns null.
            GameSys.LogError("militaryconfigRefTable 中找不到索引为" + _id + "的配置!");
            return null;
		}	
		return angelRank[_id] as MilitaryconfigRef;
	}
	//根据阵营和勋章计算战力参与表
	public MilitaryconfigRef GetAngelRankRefFormCamp(int _camp,int _lev)
	{
		// Linear scan over every stored row; the first row whose camp and level both match is
		// returned, and null if none does. With duplicate pairs, the dictionary's enumeration
		// order decides which row is found.
		foreach (var item in angelRank.Values)
		{
			MilitaryconfigRef _CurMilitaryconfigRef = item as MilitaryconfigRef;
			if (_CurMilitaryconfigRef.camp == _camp && _CurMilitaryconfigRef.level == _lev)
            {
				return _CurMilitaryconfigRef;
            }
		}
		return null;
	}
	
	/// <summary>
	/// Returns the live angelRank dictionary that the two getters above read.
	/// </summary>
	public FDictionary GetAngelRankRefTable()
	{
		return angelRank;
	}
	#endregion
	
	#region 红点Id表
	//红点Id表初始化函数
	public void InitRankElementRefTable()
	{
		++pendings;
		//初始化红点Id表
		rankElementRefTable.Clear();
		// Loads the rankElement file into rankElementRefTable keyed by row id.
		AssetMng.instance.LoadAsset<RankElementRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "rankElement" + extension, delegate (RankElementRefTable x, EResult y)
		{
			--pendings;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					rankElementRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	//获取红点Id表的数据
	public RankElementRef GetRankElementRef(int _id)
	{
		// A missing id returns null without logging.
		if (!rankElementRefTable.ContainsKey(_id))
		{
			return null;
		}
		return rankElementRefTable[_id] as RankElementRef;
	}

	public FDictionary GetRankElementRefTable()
	{
		return rankElementRefTable;
	}
	#endregion
	#region 宠物表
	//宠物表初始化函数
	public void InitPetRefTable()
	{
		++pendings;
		//初始化宠物表
		petRefTable.Clear();
		// Loads the petConfig file into petRefTable keyed by row id.
		AssetMng.instance.LoadAsset<PetRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "petConfig" + extension, delegate(PetRefTable x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					petRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});	
	}
	
	//获取宠物表的数据
	public PetRef GetPetRef(int _id)
	{
		// A missing id returns null without logging.
		if(petRefTable.ContainsKey(_id))
		{
			PetRef petRef = petRefTable[_id] as PetRef;
			return petRef;
		}

		return null;
	}
	
	public PetRef GetPetRefByItemId(int _itemId)
	{
		// Walks every key and indexes back into the table, returning the first pet whose petItemId
		// matches; the cost grows with table size and the result is null when nothing matches.
		foreach (var item in petRefTable.Keys)
        {
            PetRef parameterRef = petRefTable[item] as PetRef;
			if(parameterRef.petItemId == _itemId)
			{
				return parameterRef;
			}
        }
		return null;
	}
	
	
	//获取宠物表数据
	public FDictionary GetPetRefTabel()
	{
		return petRefTable;
	}
	
	#endregion

    #region 小怪等级表

    //小怪等级表初始化
    public void InitPetExpRefTable()
    {
        pendings++;
        //清除小怪等级表
        petExpRefTable.Clear();
        // Loads the petsdexp file into petExpRefTable, keyed by each row's level rather than an
        // id.
        AssetMng.instance.LoadAsset<PetsdexpRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "petsdexp" + extension, delegate(PetsdexpRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                //小怪等级表赋值 petdexp
                for (int i = 0; i < x.infoList.Count; ++i)
                {
                    petExpRefTable[x.infoList[i].level] = x.infoList[i];
                }
            }
        });
    }

    //获取 petdexp 表的信息
    public PetsdexpRef GetPetExpRef(int _id)
    {
        // _id is compared against the level keys stored by InitPetExpRefTable, so callers pass a
        // level here.
        if (petExpRefTable.ContainsKey(_id))
        {
            PetsdexpRef petsdexpRef = petExpRefTable[_id] as PetsdexpRef;
            return petsdexpRef;
        }
        return null;
    }

    //获取小怪等级表数据
    public FDictionary GetPetExpRefTabel()
    {
        return petExpRefTable;
    }
    #endregion

    #region 任务表
    //任务表初始化函数
    public void InitParallelTrigerRefTable()
	{
		++pendings;
		//初始化任务表
		parallelTrigerRefTable.Clear();
		// Rows are stored by id, but GetParallelTrigerRef never uses that key.
		AssetMng.instance.LoadAsset<ParallelTriggerRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "parallelTrigger" + extension, delegate(ParallelTriggerRefTable x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					parallelTrigerRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});	
	}
	
	//获取任务表的数据
	public ParallelTriggerRef GetParallelTrigerRef(int _taskId, int _taskStep, int _taskState)
	{
        // Linear scan that returns the first row whose task, step and state all equal the
        // arguments, or null when no row matches all three.
        foreach (var item in parallelTrigerRefTable.Values)
        {
            ParallelTriggerRef card = item as ParallelTriggerRef;
            if (card.task == _taskId && card.step == _taskStep && card.state == _taskState)
            {
                return card;
            }
        }
		return null;
	}
	#endregion

	#region 下界设置
	//下界设置初始化函数
	public void InitLimboRefTable()
	{
		++pendings;
		//初始化下界设置
		limboRefTable.Clear();
		// Loads the parallel file into limboRefTable keyed by row id.
		AssetMng.instance.LoadAsset<ParallelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "parallel" + extension, delegate(ParallelRefTable x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					limboRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});	
	}
	
	//获取下界设置的数据
	public ParallelRef GetLimboRef(int _id)
	{
		// A missing id returns null without logging.
		if (limboRefTable.ContainsKey(_id))
		{
			ParallelRef limbo = limboRefTable[_id] as ParallelRef;
			return limbo;
		}

		return null;
	}
	#endregion
	#region 在线奖励表
	//在线奖励表初始化函数
	public void InitOnlineRewardRefTable()
	{
		++pendings;
		//初始化在线奖励表
        onlineRefTable.Clear();
		// Loads the onlineReward file into onlineRefTable keyed by row id.
		AssetMng.instance.LoadAsset<OnlineRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "onlineReward" + extension, delegate(OnlineRewardRefTable x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					onlineRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});	

	}
	
	//在线奖励表得到对应id的数据
	public OnlineRewardRef GetOnlineRef(int _id)
	{
		// A missing id logs an error and returns null.
		if(!onlineRefTable.ContainsKey(_id))
		{
            Debug.LogError("onlineRefTable 中找不到索引为" + _id + "的配置!");
            return null;
		}	

		return onlineRefTable[_id] as OnlineRewardRef;
	}
	
	public FDictionary GetOnlineRewardTable()
	{
		return onlineRefTable;
	}
	#endregion
	
	#region 玩家主角

	//玩家主角能力表初始化函数
	public void InitPlayerConfigRefTable()
	{
		++pendings;

		//初始化玩家主角表
		playerConfigRefTable.Clear();
		// Loads the PlayerCharConfig file into playerConfigRefTable keyed by row id.
		AssetMng.instance.LoadAsset<PlayerConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "PlayerCharConfig" + extension, delegate(PlayerConfigRefTable x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					playerConfigRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});	
	}

	//玩家主角能力获取
	public PlayerConfig GetPlayerConfig(int _id)
	{
		if(!playerConfigRefTable.ContainsKey(_id))
		{
			Debug.LogError("PlayerConfigRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return playerConfigRefTable[_id] as PlayerConfig;
	}
	#endregion
	
	#region 玩家主角等级
	//玩家主角等级表初始化函数
	public void InitPlayerExpRefTable()
	{
		++pendings;
		//初始化玩家等级表
		playerExpRefTable.Clear();
		// Loads the playerExpConfig file into playerExpRefTable keyed by level, so the getter
		// below takes a level.
		AssetMng.instance.LoadAsset<PlayerExpRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "playerExpConfig" + extension, delegate(PlayerExpRefTable x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					playerExpRefTable[x.infoList[i].level] = x.infoList[i];
				}
			}
		});	
	}

	//玩家主角等级获取
	public PlayerExpRef GetPlayerExpRef(int _Lv)
	{
		if(!playerExpRefTable.ContainsKey(_Lv))
		{
            Debug.LogError("PlayerExpRefTable 中找不到索引为" + _Lv + "的配置!");
            return null;
		}
		return playerExpRefTable[_Lv] as PlayerExpRef;
	}
	
	/// <summary>
	/// Number of distinct levels stored, which can be fewer than the file's rows when levels
	/// repeat.
	/// </summary>
	public int GetPlayerExpRefTableCount()
	{
		return playerExpRefTable.Count;
	}
	#endregion
	
	#region 进阶配置
	//进阶配置表初始化函数
	public void InitPlayerUpRefTable()
	{
		++pendings;
		playerUpRefTable.Clear();
		// Loads the PlayerUp file keyed by playerUpID rather than a plain id field.
		AssetMng.instance.LoadAsset<PlayerUpRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "PlayerUp" + extension, delegate(PlayerUpRefTable x, EResult y)
		{
			--pendings;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					playerUpRefTable[x.infoList[i].playerUpID] = x.infoList[i];
				}
			}
		});
	}
	//获取进阶配置
	public PlayerUpRef GetPlayerUpRef(int _id)
	{
		// A missing playerUpID returns null without logging.
		if (playerUpRefTable.ContainsKey(_id))
		{
			PlayerUpRef playerUpRef = playerUpRefTable[_id] as PlayerUpRef;
			return playerUpRef;
		}

		return null;
	}
	//返回所有的配置表
	public FDictionary GetPlayerUpDic()
	{
		// Returns the live dictionary that GetPlayerUpRef reads.
		return playerUpRefTable;
	}
	
	#endregion
	#region  气泡表
	//气泡表初始化
	public void InitBubbleRefTable()
	{
		++pendings;
		//清除气泡表
		bubbleRefTable.Clear();
		// Loads the PopoConfig file into bubbleRefTable keyed by row id.
		AssetMng.instance.LoadAsset<BubbleRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath ) + "PopoConfig" + extension, delegate(BubbleRefTable x, EResult y)
		{
			--pendings;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; ++i)
				{
					bubbleRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	
	//获取bubbleRefTable表信息
	public BubbleRef GetBubbleRef(int _id)
	{
		// A missing id logs an error and returns null.
		if(!bubbleRefTable.ContainsKey(_id))
		{
            Debug.LogError("bubbleRefTable 中找不到索引为" + _id + "的配置!");
            return null;
		}
		return bubbleRefTable[_id] as BubbleRef;
	}
	
	
	#endregion
	
	#region 技能培养相关
	
	//技能书表初始化函数
	public void InitPetSkillRefTable()
	{
		++pendings;
		//初始化技能书表
		petSkill.Clear();
		// Each skillBook row is indexed twice, once in petSkill by id and once in petSkillItem by
		// itemId.
		AssetMng.instance.LoadAsset<skillBookRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "skillBook" + extension, delegate(skillBookRefTable x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					petSkill[x.infoList[i].id] = x.infoList[i];
					// In the itemId index, rows sharing an itemId overwrite each other even when
					// their ids differ, so the two indexes can hold different numbers of rows.
					petSkillItem[x.infoList[i].itemId] = x.infoList[i];
				}
			}
		});	
	}
	
	//获取技能书表的数据
	public skillBookRef GetPetSkillRef(int id)
	{
		if(petSkill.ContainsKey(id))
		{
			skillBookRef _Ref = petSkill[id] as skillBookRef;
			return _Ref;
		}
		
		return null;
	}
	
	/// <summary>
	/// Looks up through the itemId index filled alongside petSkill; returns null when no row has
	/// that itemId.
	/// </summary>
	public skillBookRef GetPetSkillItemIdRef(int itemid)
	{
		if(petSkillItem.ContainsKey(itemid))
		{
			skillBookRef _Ref = petSkillItem[itemid] as skillBookRef;
			return _Ref;
		}
		
		return null;
	}
	
	//技能书表数据
	public FDictionary GetPetSkillTabel()
	{
		return petSkill;
	}
	
	//技能概率表初始化函数
	public void InitPetSkillRateRefTable()
	{
		++pendings;
		//初始化技能概率表
		petSkillRate.Clear();
		// Loads the skillRate file into petSkillRate keyed by row id.
		AssetMng.instance.LoadAsset<PetSkillRateRefTabe>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "skillRate" + extension, delegate(PetSkillRateRefTabe x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					petSkillRate[x.infoList[i].id] = x.infoList[i];
				}
			}
		});	
	}
	
	//获取技能概率表的数据
	public PetSkillRateRef GetPetSkillRateRef(int id)
	{
		if(petSkillRate.ContainsKey(id))
		{
			PetSkillRateRef _Ref = petSkillRate[id] as PetSkillRateRef;
			return _Ref;
		}
		
		return null;
	}
	
	#endregion
	#region 猎妖图鉴重复得奖处理
	
	//图鉴表初始化函数
	public void InitPetCollectRefTable()
	{
		++pendings;
		//初始化图鉴表
		petCollect.Clear();
		// Loads the petCollect file into petCollect keyed by row id.
		AssetMng.instance.LoadAsset<PetCollectRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "petCollect" + extension, delegate(PetCollectRefTable x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					petCollect[x.infoList[i].id] = x.infoList[i];
				}
			}
		});	
	}
	
	//获取图鉴表的数据
	public PetCollectRef GetPetCollectRef(int id)
	{
		if(petCollect.ContainsKey(id))
		{
			PetCollectRef _Ref = petCollect[id] as PetCollectRef;
			return _Ref;
		}
		
		return null;
	}
	
	//图鉴表数据
	public FDictionary GetPetCollectTabel()
	{
		// Returns the live dictionary that GetPetCollectRef reads.
		return petCollect;
	}
	
	#endregion
	#region 玩法参数表
	//玩法参数表初始化函数
	public void InitParaRefTable()
	{
		++pendings;
		//初始化玩法参数表
		paraRefTable.Clear();
		// Both indexes are cleared together because the callback refills both from the same rows.
		paraDesRefTable.Clear();
		AssetMng.instance.LoadAsset<ParaConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "paraConfig" + extension, delegate(ParaConfigRefTable x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					paraRefTable[x.infoList[i].id] = x.infoList[i];
					// Second index keyed by the des string, so rows with the same des overwrite
					// one another here while staying separate in the id index.
					paraDesRefTable[x.infoList[i].des] = x.infoList[i];
				}
			}
		});	
	}
	//xls表id反向查询
	public ParaConfigRef GetParaRef(int _id)
	{
		// A missing id returns null without logging.
		if(paraRefTable.ContainsKey(_id))
		{
			ParaConfigRef parameterRef = paraRefTable[_id] as ParaConfigRef;
			return parameterRef;
		}

		return null;
	}
	//xls表des反向查询
	public ParaConfigRef GetParaDesRef(string _string)
	{
		// String lookup through the des index; an unknown des returns null.
		if(paraDesRefTable.ContainsKey(_string))
		{
			ParaConfigRef parameterRef = paraDesRefTable[_string] as ParaConfigRef;
			return parameterRef;
		}

		return null;
	}
	
	#endregion

	#region  被动技能表
	//被动技能表初始化函数
	public void InitPassiveSkillRefTable()
	{
		++pendings;
		passiveSkillRefTable.Clear();
		// Loads the passiveSkillConfig file into passiveSkillRefTable keyed by row id.
		AssetMng.instance.LoadAsset<PassiveSkillRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "passiveSkillConfig" + extension, delegate(PassiveSkillRefTable x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					passiveSkillRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});	
	}
	
	//被动技能表获取
	public PassiveSkillRef GetPassiveSkillRef(int _id)
	{
		// A missing id logs an error and returns null.
		if(!passiveSkillRefTable.ContainsKey(_id))
		{
			Debug.LogError("passiveSkillRefTable 中找不到索引为" + _id + "的配置!");
            return null;
		}
		return passiveSkillRefTable[_id] as PassiveSkillRef;
	}
	
	#endregion
	
	#region 强弱阵营
		//阵营表初始化函数
	public void InitRelationRefTable()
	{
		++pendings;
		//初始化强弱阵营表
		relationRefTable.Clear();
		AssetMng.instance.LoadAsset<RelationRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "RelationConfig" + extension, delegate(RelationRefTable x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					// InitData runs on each row before it is stored, so the row is prepared before
					// any of the relation getters below call GetCompareRelation on it.
					x.infoList[i].InitData();
					// Keyed by camp1, so each camp has one row, and a later row for the same camp
					// replaces the earlier one.
					relationRefTable[x.infoList[i].camp1] = x.infoList[i];
				}
			}
		});	
	}
	//强弱阵营表获取
	public RelationCompareRef GetRelationRef(int _selfCamp,int _targetCamp,SceneType _sceneType)
	{
		// Finds the row for the caller's own camp, then hands the scene type and both camps to
		// that row to pick the comparison; null if the camp is absent or the entry is not a
		// RelationRef.
		if(!relationRefTable.ContainsKey(_selfCamp))
		{
			return null;
		}
		RelationRef temp = relationRefTable[_selfCamp] as RelationRef;
		if (temp == null)
		{
			return null;
		}
		return temp.GetCompareRelation(_sceneType, _selfCamp,_targetCamp);

	}
	//强弱阵营关系类型获取
	public RelationType GetRelationType(int _selfCamp,int _targetCamp, SceneType _sceneType)
	{
		// Fallbacks differ by case: an unknown camp gives NO_ATTAK, an entry that is not a
		// RelationRef gives NOAUTOMATEDATTACKS, and a missing comparison gives NO_ATTAK.
		if(!relationRefTable.ContainsKey(_selfCamp))
		{
			return RelationType.NO_ATTAK;
		}
		RelationRef temp = relationRefTable[_selfCamp] as RelationRef;
		if (temp == null)
		{
			return RelationType.NOAUTOMATEDATTACKS;
		}
		RelationCompareRef relationCompareRef = temp.GetCompareRelation(_sceneType, _selfCamp,_targetCamp);
		return relationCompareRef == null ? RelationType.NO_ATTAK : relationCompareRef.relation;
	}

	/// <summary>
	/// Yellow when the camp or the comparison is missing, red when the stored entry is not a
	/// RelationRef, otherwise the comparison's color.
	/// </summary>
	public Color GetRelationColor(int _selfCamp, int _targetCamp,SceneType _sceneType)
	{
		if(!relationRefTable.ContainsKey(_selfCamp))
		{
			return Color.yellow;
		}
		RelationRef temp = relationRefTable[_selfCamp] as RelationRef;
		if (temp == null)
		{
			return Color.red;
		}
		RelationCompareRef relationCompareRef = temp.GetCompareRelation(_sceneType, _selfCamp,_targetCamp);
		
		return relationCompareRef == null ? Color.yellow : relationCompareRef.color;
	}


	/// <summary>
	/// Black for every fallback case; otherwise it returns the comparison's colSide instead of its
	/// color.
	/// </summary>
	public Color GetRelationStrokeColor(int _selfCamp,int _targetCamp, SceneType _sceneType)
	{
		if(!relationRefTable.ContainsKey(_selfCamp))
		{
			return Color.black;
		}

		RelationRef temp = relationRefTable[_selfCamp] as RelationRef;
		if (temp == null)
		{
			return Color.black;
		}
		RelationCompareRef relationCompareRef = temp.GetCompareRelation(_sceneType, _selfCamp,_targetCamp);
		
		return relationCompareRef == null ? Color.black : relationCompareRef.colSide;
	}
	#endregion


    #region 信仰神明表
	//信仰神明表初始化函数
	public void InitRelicRefTable()
	{
		++pendings;
		//初始化信仰神明表
		relicRefTable.Clear();
		// Loads the relicConfig file into relicRefTable keyed by row id.
		AssetMng.instance.LoadAsset<RelicRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "relicConfig" + extension, delegate(RelicRefTable x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					relicRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});	
	}
	
	//信仰神明表获取
	public RelicRef GetRelicRef(int _id)
	{
		// A missing id logs an error and returns null.
		if(!relicRefTable.ContainsKey(_id))
		{
			Debug.LogError("relicRefTable 中找不到索引为" + _id + "的配置!");
            return null;
		}
		return relicRefTable[_id] as RelicRef;
	}
	//信仰神明表数据
	public FDictionary GetBeliefRefTable()
	{
		// Returns relicRefTable itself, the same dictionary GetRelicRef reads.
		return relicRefTable;
	}
    #endregion
	#region 信仰物品表
	//信仰物品表初始化函数
	public void InitRelicRecoveredRef()
	{
		++pendings;
		//初始化信仰物品表
		relicRecoveredRefTable.Clear();
		// Loads the relicRecovered file into relicRecoveredRefTable keyed by row id.
		AssetMng.instance.LoadAsset<RelicRecoveredRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "relicRecovered" + extension, delegate(RelicRecoveredRefTable x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					relicRecoveredRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});	
	}
	
	//信仰物品表获取
	public RelicRecoveredRef GetRecoveredRef(int id)
	{
		// A missing id logs an error and returns null.
		if(!relicRecoveredRefTable.ContainsKey(id))
		{
			Debug.LogError("relicRefTable 中找不到索引为" + id + "的配置!");
            return null;
		}
		return relicRecoveredRefTable[id] as RelicRecoveredRef;
	}
	#endregion

    #region 神器能量
    //神器能量初始化函数
    public void InitRubbishSwordRef()
    {
        ++pendings;
        //初始化神器能量表
        rubbishSwrodRefTable.Clear();
        // Loads the glorySword file into rubbishSwrodRefTable keyed by each row's level.
        AssetMng.instance.LoadAsset<GlorySwordTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "glorySword" + extension, delegate (GlorySwordTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    rubbishSwrodRefTable[x.infoList[i].level] = x.infoList[i];
                }
            }
        });
    }

    //神器能量表获取
    public GlorySword GetRubbishSwordRef(int id)
    {
        // id is matched against the level keys, so callers pass a level.
        if (!rubbishSwrodRefTable.ContainsKey(id))
        {
            Debug.LogError("relicRefTable 中找不到索引为" + id + "的配置!");
            return null;
        }
        return rubbishSwrodRefTable[id] as GlorySword;
    }
    #endregion
	#region 信仰升级消耗
	//信仰升级物品表初始化函数
	public void InitRelicRecoveredLvRef()
	{
		++pendings;
		//初始化信仰升级物品表
		relicRecoverLvRefTable.Clear();
		// Loads the relicRecoverlv file into relicRecoverLvRefTable.
		AssetMng.instance.LoadAsset<RelicRecoverLvRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "relicRecoverlv" + extension, delegate(RelicRecoverLvRefTable x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					// Keyed by the row's 1-based position in the file, not by any field of the
					// row: the first row is key 1 and the third row is key 3.
					relicRecoverLvRefTable[i+1] = x.infoList[i];
				}
			}
		});	
	}
	
	//信仰升级物品表获取
	public RelicRecoverLvRef GetRecoverLvRef(int id)
	{
		// id is that 1-based file position, so 0 or anything past the row count misses and returns
		// null after logging.
		if(!relicRecoverLvRefTable.ContainsKey(id))
		{
			Debug.LogError("relicRecoverlv 中找不到索引为" + id + "的配置!");
            return null;
		}
		return relicRecoverLvRefTable[id] as RelicRecoverLvRef;
	}
	#endregion
	
	#region 信仰等级消耗
	//信仰升级物品经验表初始化函数
	public void InitRelicExpRefTable()
	{
		++pendings;
		//初始化信仰升级物品经验表
		relicItemNumRefTable.Clear();
		// Loads the relicItemNumConfig file into relicItemNumRefTable.
		AssetMng.instance.LoadAsset<RelicExpRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "relicItemNumConfig" + extension, delegate(RelicExpRefTable x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					// Keyed by level, so GetRelicItemNumRef takes a level.
					relicItemNumRefTable[x.infoList[i].level] = x.infoList[i];
				}
			}
		});
	}
	
	//信仰升级物品经验表表获取
	public RelicExpRef GetRelicItemNumRef(int _lv)
	{
		if(!relicItemNumRefTable.ContainsKey(_lv))
		{
			Debug.LogError("relicItemNumRefTable 中找不到索引为" + _lv + "的配置!");
            return null;
		}
		return relicItemNumRefTable[_lv] as RelicExpRef;
	}
	#endregion
	
	#region 信仰等级技能配置
	//信仰等级技能配置表初始化函数
	public void InitRelicLevelSkillRefTable()
	{
		++pendings;
		//初始化信仰等级技能配置表
		relicLevelSkillRefTable.Clear();
		// Loads the relicLevelSkill file into relicLevelSkillRefTable.
		AssetMng.instance.LoadAsset<RelicLevelSkillRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "relicLevelSkill" + extension, delegate(RelicLevelSkillRefTable x, EResult y)
		{
			--pendings;
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					// InitData prepares each row before storage; rows are keyed by relicId, so
					// each relic keeps only its last row.
					x.infoList[i].InitData();
					relicLevelSkillRefTable[x.infoList[i].relicId] = x.infoList[i];
				}
			}
		});
	}
	
	//信仰等级技能配置表表获取,只会返回神明的等级技能表
	public RelicLevelSkillRef GetRelicLevelSkillRef(int _relicID)
	{
		// Returns the whole per-relic row; GetRelicLevelSkillRefTable goes one step further and
		// picks a level.
		if(!relicLevelSkillRefTable.ContainsKey(_relicID))
		{
			Debug.LogError("relicLevelSkillRefTable 中找不到索引为" + _relicID + "的配置!");
            return null;
		}
		return relicLevelSkillRefTable[_relicID] as RelicLevelSkillRef;
	}
	
	//信仰等级技能配置表表获取 直接通过神明的id和等级来获取信仰技能
	public RelicLevelSkillStepRef GetRelicLevelSkillRefTable(int _relicID,int _level)
	{
		// Two-stage lookup: first the relic row by id, then the step for the given level through
		// the row's own GetRelicLevelSkillStepRef, whose result is returned as it is.
		if(!relicLevelSkillRefTable.ContainsKey(_relicID))
		{
			Debug.LogError("relicLevelSkillRefTable 中找不到索引为" + _relicID + "的配置!");
            return null;
		}
		
		RelicLevelSkillRef _levelSkillRef = relicLevelSkillRefTable[_relicID] as RelicLevelSkillRef;
		// Catches an entry that is not a RelicLevelSkillRef, since the as cast then yields null,
		// and returns null instead of calling through it.
		if (_levelSkillRef != null)
		{
			//等级信仰技能
			return _levelSkillRef.GetRelicLevelSkillStepRef(_level);
		}
		return null;
	}
	#endregion

}
