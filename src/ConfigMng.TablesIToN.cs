/*
 * Loads configuration tables for inscriptions, events, level rewards, maps, monsters, mail,
 * mounts, guilds, markets, NPCs, new-player guides and random names. Loads use AssetMng paths
 * built under "Config/" in the persistent data path, and each table has a lookup by key. Every
 * Init method first raises the shared pendings counter and clears its target tables. It then
 * starts a load whose callback lowers pendings on success and failure alike, and fills the tables
 * only on success. A getter called before its callback has run therefore finds an empty table.
 * Most getters log an error and return null on a missing key; a few return null without logging.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class ConfigMng
{
    /// <summary>
    /// Returns null without logging when the id is absent, unlike most getters below. The as-cast
    /// also yields null if the stored value is not an ImproveRef.
    /// </summary>
    public ImproveRef GetImproveRef(int _id)
    {
        if (!improveRefTable.ContainsKey(_id))
        {
            return null;
        }

        return improveRefTable[_id] as ImproveRef;
    }
	
	/// <summary>
	/// Fills inscriptionConfigRefTable keyed by each row's id. If the load fails, the table stays
	/// empty because it was cleared before the load began.
	/// </summary>
	public void InitInscriptionConfigRefTable()
    {
        // Counts this load as outstanding before it starts. The callback decrements the counter
        // whatever the result, so each Init call adds exactly one and removes exactly one.
        pendings++;
        inscriptionConfigRefTable.Clear();
        AssetMng.instance.LoadAsset<InscriptionConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"InscriptionConfig"+extension, delegate(InscriptionConfigRefTable x,EResult y)
        {
            pendings--;
            if(y==EResult.Success)
            {
                for(int i=0;i<x.infoList.Count;i++)
                {
                    // Assigning through the indexer, not Add, means a duplicate id in the file
                    // replaces the earlier row instead of throwing.
                    inscriptionConfigRefTable[x.infoList[i].id]=x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// Returns the live table itself, so any change a caller makes is seen by every later lookup.
    /// </summary>
    public FDictionary GetInscriptionConfigRefTable()
    {
        return inscriptionConfigRefTable;
    }
    /// <summary>
    /// Groups growth steps by each row's grow value into inscriptionGrowRefDic, with each grow
    /// value mapped to its stepList. The step lists are then sorted by level. The callback fills
    /// inscriptionGrowRefDic, not the inscriptionGrowRefTable cleared just below.
    /// </summary>
    public void InitInscriptionGrowRefTable()
    {
        pendings++;
        inscriptionGrowRefTable.Clear();
        AssetMng.instance.LoadAsset<InscriptionGrowRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"InscriptionGrow"+extension, delegate(InscriptionGrowRefTable x,EResult y)
        {
            pendings--;
            if(y==EResult.Success)
            {
                for(int i=0;i<x.infoList.Count;i++)
                {
                    // Both branches end with the row's stepList stored under its grow value. A
                    // grow value that appears twice keeps only the later row's list.
                    if(inscriptionGrowRefDic.ContainsKey(x.infoList[i].grow))
                    {
                        inscriptionGrowRefDic[x.infoList[i].grow]=x.infoList[i].stepList;
                    }
                    else
                    {
                        inscriptionGrowRefDic.Add(x.infoList[i].grow,x.infoList[i].stepList);
                    }
                   
                }
                // Sorting runs once, after every row is stored, so each list is sorted only once
                // however many rows the file holds.
                SortInscriptionGrowRefDic();
            }
        });
    }
    //按照等级排序
    protected void SortInscriptionGrowRefDic()
    {
        // Sorts each stored list in place. The lists are the ones taken from the loaded asset, so
        // the asset's own lists are reordered too.
        foreach(List<InscriptionGrowStepRef> stepList in inscriptionGrowRefDic.Values)
        {
           stepList.Sort(SortInscriptionGrowStepRef);
        }
    }
    /// <summary>
    /// Returns a negative number when the first step has the lower level and a positive number
    /// otherwise. List.Sort therefore orders steps from low to high level; for example, levels 3,
    /// 1, 2 end up as 1, 2, 3.
    /// </summary>
    protected int SortInscriptionGrowStepRef(InscriptionGrowStepRef _e1,InscriptionGrowStepRef _e2)
    {
         if (_e1.level < _e2.level)
            {
                return int.MinValue;
            }
            else
            {
                return int.MaxValue;
            }
    }
    /// <summary>
    /// Builds two views of the same rows. inscriptionClassRefTable is keyed by inClass, and
    /// inscriptionClassRefDic groups rows into lists by skillMainId. Each list is sorted once the
    /// whole file is read.
    /// </summary>
    public void InitInscriptionClassRefTable()
    {
        pendings++;
        inscriptionClassRefTable.Clear();
        AssetMng.instance.LoadAsset<InscriptionClassRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"InscriptionClass"+extension, delegate(InscriptionClassRefTable x,EResult y)
        {
            pendings--;
            if(y==EResult.Success)
            {
                for(int i=0;i<x.infoList.Count;i++)
                {
                    inscriptionClassRefTable[x.infoList[i].inClass]=x.infoList[i];
                    // Called for every row before the sort, so rows sharing a skillMainId collect
                    // into one list in file order. SortInscriptionClassRefDic then reorders each
                    // list.
                    InitInscriptionClassRefDic(x.infoList[i]);
                }
                SortInscriptionClassRefDic();
            }
        });
    }
    /// <summary>
    /// Appends the row to the list already stored under its skillMainId, or stores a new
    /// one-element list. For example, rows A and B with skill 5 and row C with skill 7 give 5 → [A,
    /// B] and 7 → [C].
    /// </summary>
    protected void InitInscriptionClassRefDic(InscriptionClassRef _ref)
    {
         if (inscriptionClassRefDic.ContainsKey(_ref.skillMainId))
         {
            inscriptionClassRefDic[_ref.skillMainId].Add(_ref);
         }
         else
         {
             List<InscriptionClassRef> _classList = new List<InscriptionClassRef>();
             _classList.Add(_ref);
             inscriptionClassRefDic.Add(_ref.skillMainId,_classList);
         }
    }
    /// <summary>
    /// Puts every skillMainId group in ascending inClass order, using the comparer below.
    /// </summary>
    protected void SortInscriptionClassRefDic()
    {
        foreach(List<InscriptionClassRef> classList in inscriptionClassRefDic.Values)
        {
           classList.Sort(SortInscriptionClassRef);
        }
    }
    /// <summary>
    /// Uses the same pattern as the level comparer: negative when the first inClass is smaller,
    /// positive otherwise, which gives ascending inClass; for example, 4, 2 becomes 2, 4.
    /// </summary>
    protected int SortInscriptionClassRef(InscriptionClassRef _e1,InscriptionClassRef _e2)
    {
         if (_e1.inClass < _e2.inClass)
            {
                return int.MinValue;
            }
            else
            {
                return int.MaxValue;
            }
    }    
     /// <summary>
     /// Reads the file named "EventConfig" into kingSquareRefTable keyed by id. The file name does
     /// not match the table name, so look for that name when tracing where the data comes from.
     /// </summary>
     public void InitKingSquareRefTable()
    {
        pendings++;
        kingSquareRefTable.Clear();
        AssetMng.instance.LoadAsset<KingSquareRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"EventConfig"+extension, delegate(KingSquareRefTable x,EResult y)
        {
            pendings--;
            if(y==EResult.Success)
            {
                foreach (KingSquareRef _kingSquareRef in x.infoList)
                {
                    kingSquareRefTable[_kingSquareRef.id]=_kingSquareRef;
                }
            }
        });
    }
    /// <summary>
    /// Logs an error and returns null for an unknown id. Callers must still check for null.
    /// </summary>
    public KingSquareRef GetKingSquareRef(int _id)
    {
        if(!kingSquareRefTable.ContainsKey(_id))
        {
            Debug.LogError("kingSquareRefTable 中找不到索引为"+_id+"的配置!");
            return null;
        }
        return kingSquareRefTable[_id] as KingSquareRef;
    }
    public FDictionary GetKingSquareRefTable()
    {
        return kingSquareRefTable;
    }

    /// <summary>
    /// Keys levelRewardTable by each row's level rather than an id, which is why GetLevelReward
    /// takes a level as its argument.
    /// </summary>
    public void InitLevelRewardRefTable()
    {
        pendings++;
        levelRewardTable.Clear();
        AssetMng.instance.LoadAsset<LevelRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"levelReward"+extension, delegate(LevelRewardRefTable x,EResult y)
        {
            pendings--;
            if(y==EResult.Success)
            {
                for(int i=0;i<x.infoList.Count;i++)
                {
                    levelRewardTable[x.infoList[i].level]=x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// The argument is a level, matched against the level field used as the key when loading. An
    /// unlisted level logs an error and gives null.
    /// </summary>
    public LevelRewardRef GetLevelReward(int _Level)
    {
        if(!levelRewardTable.ContainsKey(_Level))
        {
            Debug.LogError("levelRewardTable 中找不到索引为"+_Level+"的配置!");
            return null;
        }
        return levelRewardTable[_Level] as LevelRewardRef;
    }
    public FDictionary GetLevelRewardTable()
    {
        return levelRewardTable;
    }

    /// <summary>
    /// Loads the "bigmap" file as BigMapRefTable rows into largeMapRefTable, keyed by id.
    /// </summary>
    public void InitLargeMapRefTable()
    {
        pendings++;
        largeMapRefTable.Clear();
        AssetMng.instance.LoadAsset<BigMapRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"bigmap"+extension, delegate(BigMapRefTable x,EResult y)
        {
            pendings--;
            if(y==EResult.Success)
            {
                for(int i=0;i<x.infoList.Count;i++)
                {
                    largeMapRefTable[x.infoList[i].id]=x.infoList[i];
                }
            }
        });
    }
    public BigMapRef GetLargeMapRef(int _id)
    {
        if (!largeMapRefTable.ContainsKey(_id))
        {
            Debug.LogError("largeMapRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return largeMapRefTable[_id] as BigMapRef;
    }
    /// <summary>
    /// Builds a new list on every call, so callers can change it without touching the table. The
    /// order follows whatever order largeMapRefTable.Values enumerates in. A value that is not a
    /// BigMapRef is added as null by the as-cast.
    /// </summary>
    public List<BigMapRef> GetAllLargeMap()
    {
        List<BigMapRef> _bigmapList = new List<BigMapRef>();
        foreach(object _value in largeMapRefTable.Values)
        {
            _bigmapList.Add(_value as BigMapRef);
        }
        return _bigmapList;
    }
	/// <summary>
	/// Fills monsterTable from "MonsterConfig", keyed by monster id; a repeated id keeps the later
	/// row.
	/// </summary>
	public void InitMonsterTable()
    {
        pendings++;
        monsterTable.Clear();
        AssetMng.instance.LoadAsset<MonsterRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"MonsterConfig"+extension, delegate(MonsterRefTable x,EResult y)
        {
            pendings--;
            if(y==EResult.Success)
            {
                for(int i=0;i<x.infoList.Count;i++)
                {
                    monsterTable[x.infoList[i].id]=x.infoList[i];
                }
            }
        });
    }
    public MonsterRef GetMonsterRef(int _id)
    {
        if(!monsterTable.ContainsKey(_id))
        {
            Debug.LogError("monsterTable 中找不到索引为"+_id+"的配置!");
            return null;
        }
        return monsterTable[_id] as MonsterRef;
    }
    /// <summary>
    /// Builds two indexes over the same rows: monsterDistributionTable by id, and
    /// sceneMonsterDistributionRefTable, which holds a list of rows per sceneId. Both indexes are
    /// cleared first, so a failed load leaves both empty.
    /// </summary>
    public void InitMonsterDistributionRef()
    {
        pendings++;
        monsterDistributionTable.Clear();
        sceneMonsterDistributionRefTable.Clear();
        AssetMng.instance.LoadAsset<MonsterDistributionRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"MonsterDistributionConfig"+extension, delegate(MonsterDistributionRefTable x,EResult y)
        {
            pendings--;
            if(y==EResult.Success)
            {
                for(int i=0;i<x.infoList.Count;i++)
                {
                    // The first pass fills the id index. The second pass below groups rows by
                    // scene in file order.
                    monsterDistributionTable[x.infoList[i].id]=x.infoList[i];
                }
                for (int j = 0; j < x.infoList.Count; j++)
                {
                    List<MonsterDistributionRef> _distributionRef = null;
                    // Only the first row seen for a scene creates that scene's list. Later rows of
                    // the same scene skip this block and append to the stored list.
                    if (!sceneMonsterDistributionRefTable.ContainsKey(x.infoList[j].sceneId))
                    {
                        _distributionRef = new List<MonsterDistributionRef>();
                        sceneMonsterDistributionRefTable[x.infoList[j].sceneId] = new List<MonsterDistributionRef>();
                    }
                    // Reads the list back from the table, so the row is added to the stored list
                    // rather than to a local copy.
                    _distributionRef = sceneMonsterDistributionRefTable[x.infoList[j].sceneId] as List<MonsterDistributionRef>;
                    _distributionRef.Add(x.infoList[j]);
                }
            }
        });
    }
    public MonsterDistributionRef GetMonsterDistributionRef(int _id)
    {
        if (!monsterDistributionTable.ContainsKey(_id))
        {
            Debug.LogError("monsterDistributionTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return monsterDistributionTable[_id] as MonsterDistributionRef;
    }
    /// <summary>
    /// For a known scene this returns the stored list itself, so adding to or removing from it
    /// changes the table. An unknown scene gets a new empty list, never null, and does not log.
    /// </summary>
    public List<MonsterDistributionRef> GetMonsterDistributionRefByScene(int _sceneID)
    {
        if (sceneMonsterDistributionRefTable.ContainsKey(_sceneID))
            return sceneMonsterDistributionRefTable[_sceneID] as List<MonsterDistributionRef>;
        return new List<MonsterDistributionRef>(); 
    }
	/// <summary>
	/// Loads "monstPP" into monsterPopTable keyed by monsterId, so lookups take a monster id rather
	/// than a row id.
	/// </summary>
	public void InitMonsterPopRefTable()
	{
        pendings++;
        monsterPopTable.Clear();
        AssetMng.instance.LoadAsset<MonsterPopRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"monstPP"+extension, delegate(MonsterPopRefTable x,EResult y)
        {
            pendings--;
            if(y==EResult.Success)
            {
                for(int i=0;i<x.infoList.Count;i++)
                {
                    monsterPopTable[x.infoList[i].monsterId]=x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// Returns null without logging when the monster has no entry.
    /// </summary>
    public MonsterPopRef GetMonsterPopRef(int _monsterId)
    {
        if(!monsterPopTable.ContainsKey(_monsterId))
        {
            return null;
        }
        return monsterPopTable[_monsterId] as MonsterPopRef;
    }

    /// <summary>
    /// Fills mailTable from the "mail" file, keyed by id.
    /// </summary>
    public void InitMailRefTable()
    {
        pendings++;
        mailTable.Clear();
        AssetMng.instance.LoadAsset<MailRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "mail" + extension, delegate(MailRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    mailTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// Logs an error and returns null when the id is absent.
    /// </summary>
    public MailRef GetMailRef(int _id)
    {
        if (!mailTable.ContainsKey(_id))
        {
            Debug.LogError("mailTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return mailTable[_id] as MailRef;
    }
    /// <summary>
    /// Fills mountRefTable from "MOUNT", keyed by mountId rather than a generic id field.
    /// </summary>
    public void InitMountRefTable()
    {
        pendings++;
        mountRefTable.Clear();
        AssetMng.instance.LoadAsset<MountRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "MOUNT" + extension, delegate(MountRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    mountRefTable[x.infoList[i].mountId] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// Returns null without logging for an unknown mount id.
    /// </summary>
    public MountRef GetMountRef(int _id)
    {
        if (mountRefTable.ContainsKey(_id))
        {
            MountRef _mountRef = mountRefTable[_id] as MountRef;
            return _mountRef;
        }
        return null;
    }
    /// <summary>
    /// Returns the live mount table, not a copy.
    /// </summary>
    public FDictionary GetMountRefTable()
    {
        return mountRefTable;
    }

    /// <summary>
    /// Loads the "monutequipment" file, spelled as written, into mountEqRefTable keyed by id.
    /// </summary>
    public void InitMountEqRefTable()
    {
        pendings++;
        mountEqRefTable.Clear();
        AssetMng.instance.LoadAsset<MountequipRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "monutequipment" + extension, delegate(MountequipRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    mountEqRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// Returns null without logging when the id is absent.
    /// </summary>
    public MountequipRef GetMountEqRef(int _id)
    {
        if (mountEqRefTable.ContainsKey(_id))
        {
            MountequipRef _mountEq = mountEqRefTable[_id] as MountequipRef;
            return _mountEq;
        }
        return null;
    }
    public FDictionary GetMountEqRefTable()
    {
        return mountEqRefTable;
    }


    /// <summary>
    /// Indexes each illusion row twice: by id in mountIllusionRefTable and by illusionltem in
    /// mountIllusionItemRefTable. Both are cleared first, so they always hold the same rows after a
    /// load.
    /// </summary>
    public void InitMountIllusionRefTable()
    {
        pendings++;
        mountIllusionRefTable.Clear();
        mountIllusionItemRefTable.Clear();
        AssetMng.instance.LoadAsset<MountIllusionRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Illusion" + extension, delegate(MountIllusionRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    mountIllusionRefTable[x.infoList[i].id] = x.infoList[i];
                    // Keyed by the row's illusionltem field, which GetMountIllusionRefByItemID
                    // uses. Two rows with the same item value leave only the later one reachable
                    // this way.
                    mountIllusionItemRefTable[x.infoList[i].illusionltem] = x.infoList[i];
                }
            }
        });
    }
    public MountIllusionRef GetMountIllusionRef(int _id)
    {
        if (mountIllusionRefTable.ContainsKey(_id))
        {
            MountIllusionRef _mountIllusion = mountIllusionRefTable[_id] as MountIllusionRef;
            return _mountIllusion;
        }
        return null;
    }
    /// <summary>
    /// Looks up by item value rather than by illusion id. Returns null without logging if no row
    /// names that item.
    /// </summary>
    public MountIllusionRef GetMountIllusionRefByItemID(int _itemId)
    {
        if (mountIllusionItemRefTable.ContainsKey(_itemId))
        {
            MountIllusionRef _mountIllusion = mountIllusionItemRefTable[_itemId] as MountIllusionRef;
            return _mountIllusion;
        }
        return null;
    }
    /// <summary>
    /// Returns the id-keyed illusion table, not the item-keyed one.
    /// </summary>
    public FDictionary GetMountIllusionRefTabel()
    {
        return mountIllusionRefTable;
    }
	/// <summary>
	/// Fills guildAngelTable from "angelConfig", keyed by id.
	/// </summary>
	public void InitGuildAngleTable()
    {
		pendings++;
        guildAngelTable.Clear();
        AssetMng.instance.LoadAsset<AngelConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"angelConfig"+extension, delegate(AngelConfigRefTable x,EResult y)
        {
			pendings--;
            if(y==EResult.Success)
            {
				for(int i=0;i<x.infoList.Count;i++)
				{
					guildAngelTable[x.infoList[i].id] = x.infoList[i];
				}
            }
        });
	}
	/// <summary>
	/// Logs an error and returns null for an unknown id.
	/// </summary>
	public AngelConfigRef GetAngelInfo(int _id)
	{
		if(!guildAngelTable.ContainsKey(_id))
		{
			Debug.LogError("guildAngelTable 中找不到索引为"+_id+"的配置!");
			return null;
		}
		
		return guildAngelTable[_id] as AngelConfigRef;
	}

    /// <summary>
    /// Fills guilddungeonTable from "guilddungeonConfig", keyed by id.
    /// </summary>
    public void InitGuilddungeonTable()
    {
        pendings++;
        guilddungeonTable.Clear();
        AssetMng.instance.LoadAsset<GuilddungeonConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "guilddungeonConfig" + extension, delegate(GuilddungeonConfigRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    guilddungeonTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// Returns the live dungeon table, which callers can enumerate directly.
    /// </summary>
    public FDictionary GetGuiildDungeon()
    {
        return guilddungeonTable;
    }
    public GuilddungeonConfigRef GetGuilddungeonInfo(int _id)
    {
        if (!guilddungeonTable.ContainsKey(_id))
        {
            Debug.LogError("guilddungeonTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return guilddungeonTable[_id] as GuilddungeonConfigRef;
    }
	//活动
	public void InitCiviServiceRefTable()
	{
        // Loads "civilservice" into civilserviceRefTable keyed by id. This method uses the same
        // counter and clear-then-load pattern as the rest.
        pendings++;
        civilserviceRefTable.Clear();
        AssetMng.instance.LoadAsset<CivilServiceRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "civilservice" + extension, delegate(CivilServiceRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    civilserviceRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// Returns null without logging when the id is absent.
    /// </summary>
    public CivilServiceRef GetCiviService(int id)
    {
        if (civilserviceRefTable.ContainsKey(id))
        {
            return civilserviceRefTable[id] as CivilServiceRef;
        }
        return null;
    }
    public FDictionary GetCiviServiceRefTable()
    {
        return civilserviceRefTable;
    }
    public void InitMoveSandRefTable()
    {
        pendings++;
        moveSandRefTable.Clear();
        // Reads the file named "handing" into moveSandRefTable keyed by id; the file name differs
        // from the table's name.
        AssetMng.instance.LoadAsset<MoveSandRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "handing" + extension, delegate(MoveSandRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    moveSandRefTable[x.infoList[i].id] = x.infoList[i];
                }

            }
        });
    }
    /// <summary>
    /// Logs an error and returns null for an unknown id.
    /// </summary>
    public MoveSandRef GetMoveSandRef(int _id)
    {
        if (!moveSandRefTable.ContainsKey(_id))
        {
            Debug.LogError("moveSandRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return moveSandRefTable[_id] as MoveSandRef;
    }
    public FDictionary GetMoveSandRefTable()
    {
        return moveSandRefTable;
    }
    public void InitSourceRefTable()
    {
        pendings++;
        sourceRefTable.Clear();
        // Fills sourceRefTable from "sourceConfig", keyed by id.
        AssetMng.instance.LoadAsset<SourceRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "sourceConfig" + extension, delegate(SourceRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    sourceRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    public SourceRef GetSourceRef(int _id)
    {
        if (!sourceRefTable.ContainsKey(_id))
        {
            Debug.LogError("sourceRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return sourceRefTable[_id] as SourceRef;
    }

    /// <summary>
    /// Indexes "lightBathConfig" rows twice: by item in mainCityHangUpRefTable and by id in
    /// mainCityRefTable. GetMainCityHangUpRef and GetMainCityHangUp each read a different one of
    /// these indexes.
    /// </summary>
    public void InitMainCityHangUpRefTable()
    {
        pendings++;
        mainCityHangUpRefTable.Clear();
        mainCityRefTable.Clear();
        AssetMng.instance.LoadAsset<MainCityHangUpRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "lightBathConfig" + extension, delegate(MainCityHangUpRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // A repeated item value keeps only the later row in the item index, while both
                    // rows stay reachable by id.
                    mainCityHangUpRefTable[x.infoList[i].item] = x.infoList[i];
                    mainCityRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// Takes an item value, not a row id; to look up by id, use GetMainCityHangUp.
    /// </summary>
    public MainCityHangUpRef GetMainCityHangUpRef(int _itemId)
    {
        if (!mainCityHangUpRefTable.ContainsKey(_itemId))
        {
            Debug.LogError("mainCityHangUpRefTable 中找不到索引为" + _itemId + "的配置!");
            return null;
        }
        return mainCityHangUpRefTable[_itemId] as MainCityHangUpRef;
    }
    /// <summary>
    /// Takes a row id; logs an error and returns null when it is absent.
    /// </summary>
    public MainCityHangUpRef GetMainCityHangUp(int _id)
    {
        if (!mainCityRefTable.ContainsKey(_id))
        {
            Debug.LogError("mainCityRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return mainCityRefTable[_id] as MainCityHangUpRef;
    }



    //市场
    public void InitMarketRefTable()
    {
        // Fills marketRefTable from "MarketConfig", keyed by id.
        pendings++;
        marketRefTable.Clear();
        AssetMng.instance.LoadAsset<MarketRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"MarketConfig"+extension, delegate(MarketRefTable x,EResult y)
        {
            pendings--;
            if(y==EResult.Success)
            {
                for(int i=0;i<x.infoList.Count;i++)
                {
                    marketRefTable[x.infoList[i].id]=x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// Logs an error and returns null when the id is absent.
    /// </summary>
    public MarketRef GetMarketRef(int _id)
    {
        if(!marketRefTable.ContainsKey(_id))
        {
            Debug.LogError("marketRefTable 中找不到索引为"+_id+"的配置!");
            return null;
        }
        return marketRefTable[_id] as MarketRef;
    }
    public FDictionary GetMarketRefTable()
    {
        return marketRefTable;
    }

    //NPC
    public void InitNPCRefTable()
    {
        // Fills npcRefTable from "SceneNPCConfig", keyed by id.
        pendings++;
        npcRefTable.Clear();
        AssetMng.instance.LoadAsset<SceneNPCRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "SceneNPCConfig" + extension, delegate(SceneNPCRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    npcRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// Logs an error and returns null for an unknown NPC id.
    /// </summary>
    public SceneNPCRef GetNPCRef(int _id)
    {
        if (!npcRefTable.ContainsKey(_id))
        {
            Debug.LogError("npcRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return npcRefTable[_id] as SceneNPCRef;
    }

    public FDictionary GetNpcRefTable()
    {
        return npcRefTable;
    }
    /// <summary>
    /// npc类型表
    /// </summary>
    public void InitNPCTypeRefTable()
    {
        // Fills npcTypeRefTable from "NpcType", keyed by id.
        pendings++;
        npcTypeRefTable.Clear();
        AssetMng.instance.LoadAsset<NPCTypeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "NpcType" + extension, delegate(NPCTypeRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    npcTypeRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    public NPCTypeRef GetNPCTypeRef(int _id)
    {
        if (!npcTypeRefTable.ContainsKey(_id))
        {
            Debug.LogError("npcTypeRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return npcTypeRefTable[_id] as NPCTypeRef;
    }
    /// <summary>
    /// npc动作表
    /// </summary>
    public void InitNPCActionRefTable()
    {
        // Fills npcActionRefTable from "NPCActionConfig". A repeated actionId keeps the later row.
        pendings++;
        npcActionRefTable.Clear();
        AssetMng.instance.LoadAsset<NPCActionRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "NPCActionConfig" + extension, delegate(NPCActionRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    //按动作id取值
                    npcActionRefTable[x.infoList[i].actionId] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// The argument is matched against actionId, the key used during loading, not a row id.
    /// </summary>
    public NPCActionRef GetNPCActionRef(int _id)
    {
        if (!npcActionRefTable.ContainsKey(_id))
        {
            Debug.LogError("npcActionRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return npcActionRefTable[_id] as NPCActionRef;
    }
    /// <summary>
    /// npc的AI
    /// </summary>
    public void InitNPCAIRefTable()
    {
        // Fills npcAIRefTable from "NPCAIConfig", keyed by row id; GetNPCAIRefByType searches by a
        // different field.
        pendings++;
        npcAIRefTable.Clear();
        AssetMng.instance.LoadAsset<NPCAIRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "NPCAIConfig" + extension, delegate(NPCAIRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    npcAIRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    public NPCAIRef GetNPCAIRef(int _id)
    {
        if (!npcAIRefTable.ContainsKey(_id))
        {
            Debug.LogError("npcAIRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return npcAIRefTable[_id] as NPCAIRef;
    }
    /// <summary>
    /// Scans every AI row and returns the first whose npcId equals the argument, so the cost grows
    /// with the table size. If several rows share an npcId, the one returned depends on the table's
    /// enumeration order. When no row matches, it logs and returns null.
    /// </summary>
    public NPCAIRef GetNPCAIRefByType(int _type)
    {
        foreach (NPCAIRef _npcAI in npcAIRefTable.Values)
        {
            if (_npcAI.npcId == _type)
                return _npcAI;
        }
        Debug.LogError("npcAIRefTable 中找不到索引为" + _type + "的配置!");
        return null;
    }
    //NewGuide 新手引导
    public void InitNewguideRefTable()
    {
        // Loads "newbeeguild" into newguideRefTable keyed by id.
        pendings++;
        newguideRefTable.Clear();
        AssetMng.instance.LoadAsset<NewGuideRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "newbeeguild" + extension, delegate(NewGuideRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    newguideRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    public NewGuideRef GetNewGuideRef(int _id)
    {
        if (!newguideRefTable.ContainsKey(_id))
        {
            Debug.LogError("newguideRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return newguideRefTable[_id] as NewGuideRef;
    }
    /// <summary>
    /// Returns a new list of all guide rows on each call, in the table's enumeration order;
    /// changing the list leaves the table as it was.
    /// </summary>
    public List<NewGuideRef> NewGuideList()
    {
        List<NewGuideRef> NewGuideList = new List<NewGuideRef>();
        foreach (object _value in newguideRefTable.Values)
        {
            NewGuideList.Add(_value as NewGuideRef);
        }
        return NewGuideList;
    }
    /// <summary>
    /// 获取某类任务引导
    /// </summary>
    /// <param name="_taskStep">类型</param>
    /// <returns></returns>
    public List<int> GetTaskGuideType(int _taskStep)
    {
        // Probes only ids 1 through the entry count, in ascending order. This works only when
        // guide ids run from 1 without gaps. For example, with ids 1, 2 and 5 the loop checks 1, 2
        // and 3, so row 5 is never seen.
        List<int> taskStepList = new List<int>();
        for (int i = 0; i < newguideRefTable.Count; i++)
        {
            if (newguideRefTable.ContainsKey(i + 1))
            {
                NewGuideRef newGuideList = newguideRefTable[i + 1] as NewGuideRef;
                // Collects the taskStep of every row whose taskID equals the argument. Duplicate
                // steps are kept, and an empty list means no row matched.
                if (newGuideList.taskID == _taskStep)
                {
                    taskStepList.Add(newGuideList.taskStep);
                }
            }
        }
        return taskStepList;
    }

    #region 随机昵称配置表
    /// <summary>
    /// Counts the loaded name rows. It reads 0 until the load callback has filled nameRefTable.
    /// </summary>
    public int NameNumb
    {
        get { return nameRefTable.Count; }
    }
    /// <summary>
    /// Fills nameRefTable from "EnternameConfig", keyed by id; a repeated id keeps the later row.
    /// </summary>
    public void InitNameRefTable()
    {
        pendings++;
        nameRefTable.Clear();
        AssetMng.instance.LoadAsset<EnterNameRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "EnternameConfig" + extension, delegate (EnterNameRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                foreach (EnterNameRef _nameRef in x.infoList)
                {
                    nameRefTable[_nameRef.id] = _nameRef;
                }
            }
        });
    }
    /// <summary>
    /// Logs an error and returns null when the id is absent.
    /// </summary>
    public EnterNameRef GetNameRef(int _id)
    {
        if (!nameRefTable.ContainsKey(_id))
        {
            Debug.LogError("nameRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return nameRefTable[_id] as EnterNameRef;
    }
    #endregion
}
