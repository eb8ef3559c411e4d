/*
 * Loads several config tables from persistent data and serves lookups on them. Each Init method
 * raises pendings, empties its table, then starts an asynchronous LoadAsset whose callback lowers
 * pendings and, on success, copies every row into an FDictionary keyed by a row field. The
 * matching getters read only those dictionaries. A table is cleared before its load finishes, so
 * lookups made in between miss and return null. Rows that share a key overwrite each other, so the
 * last row in the asset wins.
 */
using UnityEngine;

public partial class ConfigMng
{
    /// <summary>
    /// 得到时装圈配置表
    /// </summary>
    public BoxingClubRef GetBoxingClubSceneRef(int _sceneid)
    {
        // A miss logs an error and returns null instead of throwing, so callers must null-check
        // the result.
        if (!boxingClubRefSceneTable.ContainsKey(_sceneid))
        {
            Debug.LogError("boxingClubRefSceneTable 中找不到_sceneid索引为" + _sceneid + "的配置!");
            return null;
        }
        // The dictionary stores values as object, so the as cast yields null if a different row
        // type sits under that key.
        return boxingClubRefSceneTable[_sceneid] as BoxingClubRef;
    }

	/// <summary>
	/// 初始化深渊秘宝
	/// </summary>
    public void InitAbyssBoxRefTable()
    {
        // pendings counts loads still in flight. It rises before the request and falls in the
        // callback on success and failure alike, so a failed load still balances the count.
        pendings++;
        // Both indexes are emptied before the load starts. They stay empty until the callback
        // runs, and they remain empty if the load fails.
        abyssBoxRefTable.Clear();
        abyssBoxRefSceneTable.Clear();
        // The path is the Config/ folder under persistent data, followed by the asset name and the
        // shared extension field; the other Init methods build their paths the same way.
        AssetMng.instance.LoadAsset<AbyssBoxRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "abyssboxconfig" + extension, delegate(AbyssBoxRefTable x, EResult y)
        {
            // The decrement comes before the result check, so every completion, good or bad, is
            // counted.
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Each row goes into both the id index and the scene index. Assigning through
                    // the indexer replaces the value on a repeated key instead of throwing.
                    abyssBoxRefTable[x.infoList[i].id] = x.infoList[i];
                    abyssBoxRefSceneTable[x.infoList[i].sceneId] = x.infoList[i];
                }
            }
        });
    }

	/// <summary>
	/// 获取深渊秘宝
	/// </summary>
	public FDictionary GetAbyssBoxRefTable()
	{
		// Returns the live dictionary, not a copy. A later InitAbyssBoxRefTable clears and refills
		// the same object the caller holds.
		return abyssBoxRefTable;
	}

	/// <summary>
	/// 获取深渊秘宝
	/// </summary>
	public AbyssBoxRef GetAbyssBoxRefTable(int _id)
	{
        // Unlike most getters here, a miss returns null without logging.
        if (!abyssBoxRefTable.ContainsKey(_id))
        {
            return null;
        }
		return abyssBoxRefTable[_id] as AbyssBoxRef;
	}

    /// <summary>
    /// 通过场景ID获取配置.
    /// </summary>
    public AbyssBoxRef GetAbyssBoxRefBySceneID(int _id)
    {
        // Keyed by sceneId and, like the id lookup, returns null silently on a miss.
        if (!abyssBoxRefSceneTable.ContainsKey(_id))
        {
            return null;
        }
        return abyssBoxRefSceneTable[_id] as AbyssBoxRef;
    }

	/// <summary>
	/// 初始化深渊秘宝推荐装备查看
	/// </summary>
    public void InitRecommendRefTable()
    {
        pendings++;
        recommendRefTable.Clear();
        AssetMng.instance.LoadAsset<RecommendRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Recommend" + extension, delegate(RecommendRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by prof, so GetRecommendRef takes a profession value rather than the
                    // row's ID field.
                    recommendRefTable[x.infoList[i].prof] = x.infoList[i];
                }
            }
        });
    }


    /// <summary>
    /// 得到深渊秘宝推荐装备查看
    /// </summary>
    public RecommendRef GetRecommendRef(int _prof)
    {
        if (!recommendRefTable.ContainsKey(_prof))
        {
            Debug.LogError("RecommendRefTable 中找不到索引为" + _prof + "的配置!");
            return null;
        }
        return recommendRefTable[_prof] as RecommendRef;
    }

    /// <summary>
    /// 初始化虎机系统类型表
    /// </summary>
    public void InitTigerMachineRefTable()
    {
        pendings++;
        tigerMachineRefTable.Clear();
        AssetMng.instance.LoadAsset<TigerMachineSetRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "TigerMachineSet" + extension, delegate(TigerMachineSetRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by typeID, so GetTigerMachineSetRef takes a type ID.
                    tigerMachineRefTable[x.infoList[i].typeID] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// 得到虎机系统类型表
    /// </summary>
    public TigerMachineSetRef GetTigerMachineSetRef(int _typeID)
    {
        if (!tigerMachineRefTable.ContainsKey(_typeID))
        {
            Debug.LogError("tigerMachineRefTable 中找不到索引为" + _typeID + "的配置!");
            return null;
        }
        return tigerMachineRefTable[_typeID] as TigerMachineSetRef;
    }

    /// <summary>
    /// 初始化星魂列表
    /// </summary>
    public void InitStarSoulListRefTable()
    {
        pendings++;
        starSoulListRefTable.Clear();
        AssetMng.instance.LoadAsset<StarSoulListRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "StarSoulList" + extension, delegate(StarSoulListRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by the row id that GetStarSoulListRef looks up.
                    starSoulListRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// 得到星魂列表配置
    /// </summary>
    public StarSoulListRef GetStarSoulListRef(int _ID)
    {
        if (!starSoulListRefTable.ContainsKey(_ID))
        {
            Debug.LogError("starSoulListRefTable 中找不到索引为" + _ID + "的配置!");
            return null;
        }
        return starSoulListRefTable[_ID] as StarSoulListRef;
    }

    /// <summary>
    /// 获取星魂列表
    /// </summary>
    public FDictionary GetStarSoulListRefTable()
    {
        return starSoulListRefTable;
    }

    /// <summary>
    /// 初始化星魂设置
    /// </summary>
    public void InitStarSoulSetRefTable()
    {
        pendings++;
        starSoulSetRefTable.Clear();
        AssetMng.instance.LoadAsset<StarSoulSetRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "StarSoulSet" + extension, delegate(StarSoulSetRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Rows are keyed by their list position, not by a field. Several rows with the
                    // same id at different levels therefore all survive, and GetStarSoulSetRef has
                    // to scan the values instead of indexing.
                    starSoulSetRefTable[i] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// 根据物品ID和等级得到星魂设置
    /// </summary>
    public StarSoulSetRef GetStarSoulSetRef(int _itemId, int _level)
    {
        bool isFound = false;
        StarSoulSetRef setRef = null;
        // A linear scan over every row where the first row matching both id and lv wins. For
        // example, a call for item 7 at level 3 passes over a 7/level-2 row and stops at the
        // 7/level-3 row.
        foreach (object item in starSoulSetRefTable.Values)
        {
            StarSoulSetRef curRef = item as StarSoulSetRef;
            if (curRef != null)
            {
                if (curRef.id == _itemId && curRef.lv == _level)
                {
                    isFound = true;
                    setRef = curRef;
                    break;
                }
            }
            else
            {
                // A value that is not a StarSoulSetRef is logged, and the scan keeps going.
                Debug.LogError("GetStarSoulSetRef 的配置错误!");
            }
        }
        if (!isFound)
        {
            // The log names only the item id, not the requested level.
            Debug.LogError("starSoulSetRefTable 中找不到索引为" + _itemId + "的配置!");
            return null;
        }
        return setRef;
    }

    /// <summary>
    /// 初始化星魂孔位
    /// </summary>
    public void InitStarSoulHolesRefTable()
    {
        pendings++;
        starSoulHolesRefTable.Clear();
        AssetMng.instance.LoadAsset<StarSoulHolesRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "StarSoulHoles" + extension, delegate(StarSoulHolesRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by row id for GetStarSoulHolesRef.
                    starSoulHolesRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// 得到星魂孔位配置
    /// </summary>
    public StarSoulHolesRef GetStarSoulHolesRef(int _ID)
    {
        if (!starSoulHolesRefTable.ContainsKey(_ID))
        {
            Debug.LogError("StarSoulHolesRefTable 中找不到索引为" + _ID + "的配置!");
            return null;
        }
        return starSoulHolesRefTable[_ID] as StarSoulHolesRef;
    }

    /// <summary>
    /// 初始化星魂购买列表
    /// </summary>
    public void InitStarSoulBuyRefTable()
    {
        pendings++;
        starSoulBuyRefTable.Clear();
        AssetMng.instance.LoadAsset<StarSoulBuyRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "StarSoulBuyList" + extension, delegate(StarSoulBuyRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by row id, so GetStarSoulBuyRef and the full-table getter share these
                    // entries.
                    starSoulBuyRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// 得到星魂购买配置
    /// </summary>
    public StarSoulBuyRef GetStarSoulBuyRef(int _ID)
    {
        if (!starSoulBuyRefTable.ContainsKey(_ID))
        {
            Debug.LogError("StarSoulHolesRefTable 中找不到索引为" + _ID + "的配置!");
            return null;
        }
        return starSoulBuyRefTable[_ID] as StarSoulBuyRef;
    }

    /// <summary>
    /// 获取星魂购买列表
    /// </summary>
    public FDictionary GetStarSoulBuyRefTable()
    {
        // Returns the live dictionary that InitStarSoulBuyRefTable clears and refills.
        return starSoulBuyRefTable;
    }

    /// <summary>
    /// 初始化套装词条
    /// </summary>
    public void InitSetsWordRefTable()
    {
        pendings++;
        setsWordRefTable.Clear();
        AssetMng.instance.LoadAsset<SetsWordRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "setsWord" + extension, delegate(SetsWordRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by row id. A repeated id keeps only the later row, which also lowers
                    // GetSetsWordRefLenth.
                    setsWordRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// 得到套装词条配置
    /// </summary>
    public SetsWordRef GetSetsWordRef(int _ID)
    {
        if (!setsWordRefTable.ContainsKey(_ID))
        {
            Debug.LogError("setsWordRefTable 中找不到索引为" + _ID + "的配置!");
            return null;
        }
        return setsWordRefTable[_ID] as SetsWordRef;
    }

    /// <summary>
    /// 套装词条数量
    /// </summary>
    public int GetSetsWordRefLenth()
    {
        // Counts keyed entries, so a repeated id counts once. The count is 0 until the load
        // completes.
        return setsWordRefTable.Count;
    }

    /// <summary>
    /// 获取套装词条表
    /// </summary>
    public FDictionary GetSetsWordTable()
    {
        // Returns the live dictionary, not a copy.
        return setsWordRefTable;
    }
}
