/*
 * Loads configuration tables for ConfigMng and answers lookups into them; it also checks text
 * against a font character set. Each Init method raises the shared pendings counter, clears its
 * table and asks AssetMng.instance.LoadAsset for a file under the persistent-data Config path,
 * built from a base name and the shared extension. The callback lowers pendings whether or not the
 * load succeeded. Only on success does it copy every row into the table under a chosen key, with
 * later rows overwriting earlier ones that share a key. Getters read those tables afterwards, so
 * they find nothing until their table is filled, and most of them log an error and return null or
 * zero for an unknown key. The font helpers read fontArray, so InitFontArray must have run before
 * they are called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class ConfigMng
{
    #region TrialsDiff

    /// <summary>
    /// Returns the whole trials entry for _trialsID. An absent key is logged and gives null, and
    /// the as cast also gives null if the stored object is not a TrialsDiffRef.
    /// </summary>
    public TrialsDiffRef GetTrialsConfigRef(int _trialsID)
    {
        if (!trialsDiffRefTable.ContainsKey(_trialsID))
        {
            UnityEngine.Debug.LogError("trialsDiffRefTable 中找不到索引为" + _trialsID + "的配置!");
            return null;
        }
        return trialsDiffRefTable[_trialsID] as TrialsDiffRef;
    }

    /// <summary>
    /// Two-level lookup: it finds the trials entry, then passes _diffID to
    /// TrialsDiffRef.GetTrialsDiffStepRef, so a missing step is reported however that method
    /// reports it. The result is null when the entry is absent or of another type.
    /// </summary>
    public TrialsDiffStepRef GetTrialsDiffRef(int _trialsID, int _diffID)
    {
        if (!trialsDiffRefTable.ContainsKey(_trialsID))
        {
            UnityEngine.Debug.LogError("trialsDiffRefTable 中找不到索引为" + _trialsID + "的配置!");
            return null;
        }
        TrialsDiffRef _ref = trialsDiffRefTable[_trialsID] as TrialsDiffRef;
        if (_ref != null)
        {
            return _ref.GetTrialsDiffStepRef(_diffID);
        }
        return null;
    }

    /// <summary>
    /// The step count is the length of the entry's stepList. An unknown id or a non-TrialsDiffRef
    /// value gives 0, so a result of 0 alone does not tell an empty entry from a missing one.
    /// </summary>
    public int GetTrialsDiffCount(int _id)
    {
        if (!trialsDiffRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("trialsDiffRefTable 中找不到索引为" + _id + "的配置!");
            return 0;
        }
        TrialsDiffRef _ref = trialsDiffRefTable[_id] as TrialsDiffRef;
        if (_ref != null)
        {
            return _ref.stepList.Count;
        }
        return 0;
    }
    #endregion

    #region TrialsRewardRefTable

    public void InitTrialsRewardRefTable()
    {
        // pendings is raised before the load request and lowered inside the callback, so it counts
        // loads whose callback has not yet run; every Init method below follows the same order.
        pendings++;
        // Clearing first means a failed load leaves the table empty instead of keeping rows from
        // an earlier call.
        trialsRewardRefTable.Clear();

        AssetMng.instance.LoadAsset<TargeTrewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "trialTreward" + extension, (x, y) =>
        {
            // Decremented before the result check so that a failed load still counts as finished.
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Rows are keyed by Id; when two rows share an Id, the later row wins.
                    trialsRewardRefTable[x.infoList[i].Id] = x.infoList[i];
                }
            }
        });
    }

    public TargeTrewardRef GetTrialsRewardRef(int _id)
    {
        if (!trialsRewardRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("trialsRewardRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return trialsRewardRefTable[_id] as TargeTrewardRef;
    }

    /// <summary>
    /// Returns the field itself rather than a copy, so changes made through it are seen by
    /// GetTrialsRewardRef too.
    /// </summary>
    public FDictionary TrialsRewardRefTable()
    {
        return trialsRewardRefTable;
    }

    #endregion

    #region TargetMain

    public void InitTargetMainRefTable()
    {
        pendings++;
        targetMainRefTable.Clear();

        AssetMng.instance.LoadAsset<TargetMainRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "targetreward" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                // Both counters are reset only on success; a failed load leaves the previous
                // counts as they were.
                maxSevenDay = 0;
                maxFifteenDay = 0;
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    targetMainRefTable[x.infoList[i].id] = x.infoList[i];
                    // Rows of any type other than 1 or 2 are stored in the table but not counted.
                    if (x.infoList[i].type == 1)
                    {
                        maxSevenDay++;
                    }
                    else if (x.infoList[i].type == 2)
                    {
                        maxFifteenDay++;
                    }
                }
                // maxFifteenDay becomes cumulative, holding the type-1 and type-2 rows together.
                // Example: 7 type-1 rows and 8 type-2 rows leave maxSevenDay at 7 and
                // maxFifteenDay at 15.
                maxFifteenDay = maxSevenDay + maxFifteenDay;
            }
        });
    }

    public TargetMainRef GetTargetMainRef(int _id)
    {
        if (!targetMainRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("targetMainRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return targetMainRefTable[_id] as TargetMainRef;
    }

    /// <summary>
    /// Scans every entry and returns a new list of those whose type equals _type, in the table's
    /// value order. The list is empty when none match, and the foreach cast expects each stored
    /// value to be a TargetMainRef.
    /// </summary>
    public List<TargetMainRef> GetTargetMainRefList(int _type)
    {
        List<TargetMainRef> _list = new List<TargetMainRef>();
        foreach (TargetMainRef item in targetMainRefTable.Values)
        {
            if (item.type == _type)
            {
                _list.Add(item);
            }
        }
        return _list;
    }
    #endregion

    #region TargetConfig

    public void InitTargetConfigRefTable()
    {
        pendings++;
        targetConfigRefTable.Clear();

        AssetMng.instance.LoadAsset<TargetConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "targetconfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // InitData runs on each row before it is stored, so lookups only reach rows
                    // that have been through it.
                    x.infoList[i].InitData();
                    // Rows are keyed by days rather than by an id; two rows with the same days
                    // keep the later one.
                    targetConfigRefTable[x.infoList[i].days] = x.infoList[i];
                }
            }
        });
    }

    public TargetConfigRef GetTargetConfigRef(int _days)
    {
        if (!targetConfigRefTable.ContainsKey(_days))
        {
            UnityEngine.Debug.LogError("targetConfigRefTable 中找不到索引为" + _days + "的配置!");
            return null;
        }
        return targetConfigRefTable[_days] as TargetConfigRef;
    }

    /// <summary>
    /// Finds the config for _days, then delegates _order to TargetConfigRef.GetTargetStepRef. It is
    /// null when the days key is absent or the value is not a TargetConfigRef.
    /// </summary>
    public TargetStepRef GetTargetStepRef(int _days, int _order)
    {
        if (!targetConfigRefTable.ContainsKey(_days))
        {
            UnityEngine.Debug.LogError("targetConfigRefTable 中找不到索引为" + _days + "的配置!");
            return null;
        }
        TargetConfigRef _ref = targetConfigRefTable[_days] as TargetConfigRef;
        if (_ref != null)
        {
            return _ref.GetTargetStepRef(_order);
        }
        return null;
    }

    #endregion

    #region TimeLimitSwitch

    public void InitTimeLimitSwitchRefTable()
    {
        pendings++;
        timeLimitSwitchRefTable.Clear();

        AssetMng.instance.LoadAsset<TimeLimitSwitchRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "timelimit" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // As with the target config, each row is prepared with InitData before it
                    // becomes visible to lookups.
                    x.infoList[i].InitData();
                    // Rows are keyed by their sort value.
                    timeLimitSwitchRefTable[x.infoList[i].sort] = x.infoList[i];
                }
            }
        });
    }

    public TimeLimitSwitchRef GetTimeLimitSwitchRef(int _sort)
    {
        if (!timeLimitSwitchRefTable.ContainsKey(_sort))
        {
            UnityEngine.Debug.LogError("timeLimitSwitchRefTable 中找不到索引为" + _sort + "的配置!");
            return null;
        }
        return timeLimitSwitchRefTable[_sort] as TimeLimitSwitchRef;
    }

    /// <summary>
    /// Same two-level pattern as the trials lookup: the row by _sort, then the step for _type via
    /// GetTimeLimitSwitchStepRef.
    /// </summary>
    public TimeLimitSwitchStepRef GetTimeLimitSwitchStepRef(int _sort, int _type)
    {
        if (!timeLimitSwitchRefTable.ContainsKey(_sort))
        {
            UnityEngine.Debug.LogError("timeLimitSwitchRefTable 中找不到索引为" + _sort + "的配置!");
            return null;
        }
        TimeLimitSwitchRef _ref = timeLimitSwitchRefTable[_sort] as TimeLimitSwitchRef;
        if (_ref != null)
        {
            return _ref.GetTimeLimitSwitchStepRef(_type);
        }
        return null;
    }
    #endregion

    #region TextReplaceConfig

    public void InitTextReplaceConfigRefTable()
    {
        pendings++;
        textReplaceConfigRefTable.Clear();

        AssetMng.instance.LoadAsset<TextReplaceConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "textReplace" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Rows are keyed by id; a repeated id keeps the last row read.
                    textReplaceConfigRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public TextReplaceConfigRef GetTextReplaceConfigRef(int _id)
    {
        if (!textReplaceConfigRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("textReplaceConfigRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return textReplaceConfigRefTable[_id] as TextReplaceConfigRef;
    }
    #endregion

    #region TreasuresActive

    public void InitTreasuresActiveRefTable()
    {
        pendings++;
        treasuresActiveRefTable.Clear();

        AssetMng.instance.LoadAsset<TreasuresActiveRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "TreasuresActive" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    treasuresActiveRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public TreasuresActiveRef GetTreasuresActiveRef(int _id)
    {
        if (!treasuresActiveRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("treasuresActiveRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return treasuresActiveRefTable[_id] as TreasuresActiveRef;
    }
    #endregion

    #region TruckRefTable

    public void InitTruckRefTable()
    {
        pendings++;
        truckRefTable.Clear();

        AssetMng.instance.LoadAsset<TruckRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "truck" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    truckRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Returns the live truck table, not a copy.
    /// </summary>
    public FDictionary GetTruckRefTable()
    {
        return truckRefTable;
    }

    /// <summary>
    /// Logs through GameSys.LogError rather than UnityEngine.Debug, then returns null for an
    /// unknown id.
    /// </summary>
    public TruckRef GetTruckRef(int _id)
    {
        if (!truckRefTable.ContainsKey(_id))
        {
            GameSys.LogError("drawRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return truckRefTable[_id] as TruckRef;
    }

    #endregion

    #region TeamRefTable

    public void InitTeamRefTable()
    {
        pendings++;
        teamRefTable.Clear();

        AssetMng.instance.LoadAsset<TeamRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Team" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    teamRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Finds the first team whose des equals _type by reading keys 1 through teamRefTable.Count in
    /// that order. It therefore relies on team ids running from 1 to Count without gaps, because
    /// rows keyed outside that range are never compared. It returns null when nothing matches.
    /// </summary>
    public TeamRef GetTeamRef(string _type)
    {
        for (int i = 1; i <= teamRefTable.Count; i++)
        {
            if ((teamRefTable[i] as TeamRef).des == _type)
            {
                return teamRefTable[i] as TeamRef;
            }
        }
        return null;
    }

    /// <summary>
    /// Numeric lookup by id; an absent id is logged and gives null.
    /// </summary>
    public TeamRef GetTeamRef(int _id)
    {
        if (!teamRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("teamRefTable 中找不到场景索引为" + _id + "的配置!");
            return null;
        }
        return teamRefTable[_id] as TeamRef;
    }

    public FDictionary GetTeamRefTable()
    {
        return teamRefTable;
    }

    #endregion

    #region ToppkRefTable

    public void InitToppkRefTable()
    {
        pendings++;
        toppkRefTable.Clear();

        AssetMng.instance.LoadAsset<TopsscoreRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "top_sscore" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Rows are keyed by the sscore value itself, so a lookup passes a score, not a
                    // row id.
                    toppkRefTable[x.infoList[i].sscore] = x.infoList[i];
                    // Only the last row in file order becomes maxRef, whatever its sscore. A
                    // failed load leaves maxRef as it was.
                    if (i == x.infoList.Count - 1)
                    {
                        maxRef = x.infoList[i];
                    }
                }
            }
        });
    }

    /// <summary>
    /// Returns the row cached as maxRef by InitToppkRefTable.
    /// </summary>
    public TopsscoreRef GetmaxToppkRef()
    {
        return maxRef;
    }

    public TopsscoreRef GetToppkRef(int _score)
    {
        if (!toppkRefTable.ContainsKey(_score))
        {
            GameSys.LogError("toppkRefTable 中找不到索引为" + _score + "的配置!");
            return null;
        }
        return toppkRefTable[_score] as TopsscoreRef;
    }

    /// <summary>
    /// True when no row exists at _score + 10, so scores are expected to step by 10. Example: rows
    /// at 0, 10 and 20 make IsToppkMaxLev(20) true and IsToppkMaxLev(10) false. Any score with no
    /// row 10 above it, even one missing from the table, also counts as the top.
    /// </summary>
    public bool IsToppkMaxLev(int _score)
    {
        return !toppkRefTable.ContainsKey(_score + 10);
    }

    public FDictionary GetToppkRefTable()
    {
        return toppkRefTable;
    }
    #endregion

    #region ToppkRankRewardRefTable
    public void InitToppkRankRewardRefTable()
    {
        pendings++;
        toppkRankRewardRefTable. Clear();

        AssetMng.instance.LoadAsset<HighLadderRankRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "highLadderRankReward" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Rank-reward rows are keyed by id; a repeated id keeps the later row.
                    toppkRankRewardRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public HighLadderRankRewardRef GetToppkRankRewardRef(int _id)
    {
        if (!toppkRankRewardRefTable.ContainsKey(_id))
        {
            GameSys.LogError("toppkRankRewardRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return toppkRankRewardRefTable[_id] as HighLadderRankRewardRef;
    }

    public FDictionary GetToppkRankRewardRefTable()
    {
        return toppkRankRewardRefTable;
    }
    #endregion
    #region ToppkScoreRewardRefTable
    public void InitToppkScoreRewardRefTable()
    {
        pendings++;
        toppkScoreRewardRefTable. Clear();

        AssetMng.instance.LoadAsset<HighLadderRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "highLadderReward" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Score-reward rows are keyed by id. Filtering by type happens later in
                    // GetToppkScoreRewardRefTable, not here.
                    toppkScoreRewardRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public HighLadderRewardRef GetToppkScoreRewardRef(int _id)
    {
        if (!toppkScoreRewardRefTable.ContainsKey(_id))
        {
            GameSys.LogError("HighLadderRewardRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return toppkScoreRewardRefTable[_id] as HighLadderRewardRef;
    }

    /// <summary>
    /// Builds a new FDictionary holding only the rows whose type equals _type, keyed by id, and
    /// skips null values. Adding to or removing from the result leaves toppkScoreRewardRefTable
    /// unchanged, though both hold the same row objects.
    /// </summary>
    public FDictionary GetToppkScoreRewardRefTable(int _type)
    {
        FDictionary _table = new FDictionary();
        foreach (HighLadderRewardRef _ref in toppkScoreRewardRefTable.Values)
        {
            if (_ref == null)
            {
                continue;
            }
            if (_ref.type == _type)
            {
                _table[_ref.id] = _ref;
            }
        }
        return _table;
    }
    #endregion

    #region UILevelConfigRefTable
    public void InitUILevelConfigRefTable()
    {
        pendings++;

        uiLevelConfigRefTable.Clear();

        AssetMng.instance.LoadAsset<UILevelConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "UILevelConfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    UILevelConfigRef _ref = x.infoList[i];
                    // Each row is keyed by its level-one GUIType.
                    uiLevelConfigRefTable[_ref.levelOneUI] = _ref;
                    if (_ref.levelTwoUIGroup.Count > 0)
                    {
                        for (int j = 0; j < _ref.levelTwoUIGroup.Count; j++)
                        {
                            // Reverse index: each subtype in levelTwoUIGroup points back to the
                            // level-one UI of its row. A subtype listed under two rows ends up
                            // mapped to the later one.
                            subTypeBelongTable[_ref.levelTwoUIGroup[j]] = _ref.levelOneUI;
                        }
                    }
                }
            }
        });
    }

    public UILevelConfigRef GetUILevelConfigRef(GUIType _type)
    {
        if (!uiLevelConfigRefTable.ContainsKey(_type))
        {
            UnityEngine.Debug.LogError("uiLevelConfigRefTable 中找不到场景索引为" + _type + "的配置!");
            return null;
        }
        return uiLevelConfigRefTable[_type] as UILevelConfigRef;
    }

    /// <summary>
    /// Reads the reverse index filled by InitUILevelConfigRefTable. A subtype that no row lists
    /// gives GUIType.NONE rather than an error.
    /// </summary>
    public GUIType GetSubGUITypeBelong(SubGUIType _subType)
    {
        if (subTypeBelongTable.ContainsKey(_subType))
        {
            return (GUIType)(int)subTypeBelongTable[_subType];
        }
        return GUIType.NONE;
    }
    #endregion

    #region UILabelTranslationRefTable

    public void InitUILabelTranslationRefTable()
    {
        pendings++;
        uiLabelTranslationRefTable.Clear();

        AssetMng.instance.LoadAsset<UILabelTranslationRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "UIText" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Rows are keyed by their des string, so lookups pass that text rather than a
                    // number.
                    uiLabelTranslationRefTable[x.infoList[i].des] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// An unknown string gives null without any log entry. The value is cast to
    /// UILabelTranslationProp.
    /// </summary>
    public UILabelTranslationProp GetUILabelTranslationRef(string _des)
    {
        if (!uiLabelTranslationRefTable.ContainsKey(_des))
        {
            return null;
        }
        return uiLabelTranslationRefTable[_des] as UILabelTranslationProp;
    }
    #endregion

    #region UseLimitRefTable

    public void InitUseLimitRefTable()
    {
        pendings++;
        useLimitRefTable.Clear();

        AssetMng.instance.LoadAsset<UseLimitRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "useLimitGroup" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Use-limit rows are keyed by id, with later duplicates overwriting earlier
                    // ones.
                    useLimitRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public UseLimitRef GetUseLimitRef(int _id)
    {
        if (!useLimitRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("useLimitRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return useLimitRefTable[_id] as UseLimitRef;
    }
    #endregion

    #region WildBossRefTable

    public void InitWildBossRefTable()
    {
        pendings++;
        wildBossRefTable.Clear();
        // Both indexes over the same rows are cleared together, so they are rebuilt in step.
        wildBossIDTable.Clear();

        AssetMng.instance.LoadAsset<BossWildRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "boss" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    wildBossRefTable[x.infoList[i].id] = x.infoList[i];
                    // Second index over the same rows, keyed by bossId. When several rows share a
                    // bossId, it points to the last of them, while wildBossRefTable still holds
                    // each one under its own id.
                    wildBossIDTable[x.infoList[i].bossId] = x.infoList[i];
                }
            }
        });
    }

    public BossWildRef GetWildBossRef(int _id)
    {
        if (!wildBossRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("wildBossRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return wildBossRefTable[_id] as BossWildRef;
    }

    /// <summary>
    /// Looks up the bossId index rather than the id index, so the key here is a boss id, not a row
    /// id.
    /// </summary>
    public BossWildRef GetWildBossByBossIDRef(int _bossid)
    {
        if (!wildBossIDTable.ContainsKey(_bossid))
        {
            UnityEngine.Debug.LogError("wildBossRefTable 中找不到索引为" + _bossid + "的配置!");
            return null;
        }
        return wildBossIDTable[_bossid] as BossWildRef;
    }

    public FDictionary GetWildBossRefTable()
    {
        return wildBossRefTable;
    }

    /// <summary>
    /// Scans all wild-boss rows and returns a new list of those on _floor, in the table's value
    /// order. The list is empty when the floor has none.
    /// </summary>
    public List<BossWildRef> GetWildBossListFormFloor(int _floor)
    {
        List<BossWildRef> _list = new List<BossWildRef>();
        foreach (BossWildRef item in wildBossRefTable.Values)
        {
            if (item.floor == _floor)
            {
                _list.Add(item);
            }
        }
        return _list;
    }
    #endregion

    #region WarFightGuideRefTable

    public void InitWarFightGuideRefTable() 
    {
        pendings++;
        warFightGuideRefTable.Clear();

        AssetMng.instance.LoadAsset<WarFightHelpRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "warHelp" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // The as cast stores null for a row that is not a WarFightHelpRef instead of
                    // throwing.
                    warFightGuideRefTable[x.infoList[i].id] = x.infoList[i] as WarFightHelpRef;
                }
            }
        });                
    }

    /// <summary>
    /// An unknown id gives null without a log entry.
    /// </summary>
    public WarFightHelpRef GetWarFightRef(int _id)
    {
        if (warFightGuideRefTable.ContainsKey(_id))
        {
            WarFightHelpRef warFightHelp = warFightGuideRefTable[_id] as WarFightHelpRef;
            return warFightHelp;
        }
        else
        {
            return null;
        }
    }

    public FDictionary GetWarFightRefTabel()
    {
        return warFightGuideRefTable;
    }

    #endregion

    #region WingRefTable

    public void InitWingRefTable()
    {
        pendings++;
        wingRefTable.Clear();

        AssetMng.instance.LoadAsset<WinglevelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "winglevel" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    wingRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Wing rows are looked up by id, and an unknown id gives null silently.
    /// </summary>
    public WinglevelRef GetWingRef(int _id)
    {
        if (!wingRefTable.ContainsKey(_id))
        {
            return null;
        }
        return wingRefTable[_id] as WinglevelRef;
    }

    public FDictionary GetWingRefTable()
    {
        return wingRefTable;
    }

    #endregion

    #region WingLevelRefTable

    public void InitWingLevelRefTable()
    {
        pendings++;
        wingLevelRefTable.Clear();

        AssetMng.instance.LoadAsset<WingconfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "wingconfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Rows are keyed by level, so GetWingLevelRef takes a level, not a row id.
                    wingLevelRefTable[x.infoList[i].level] = x.infoList[i];
                }
            }
        });
    }

    public WingconfigRef GetWingLevelRef(int _level)
    {
        if (!wingLevelRefTable.ContainsKey(_level))
        {
            return null;
        }
        return wingLevelRefTable[_level] as WingconfigRef;
    }

    public FDictionary GetWingLevelRefTable()
    {
        return wingLevelRefTable;
    }
    #endregion

    #region WingIllusionRefTable

    public void InitWingIllusionRefTable()
    {
        pendings++;
        wingIllusionRefTable.Clear();

        AssetMng.instance.LoadAsset<WingIllusionRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "wingIllusion" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    wingIllusionRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Lookup by illusion id; an unknown id is logged and gives null.
    /// </summary>
    public WingIllusionRef GetWingIllusionRef(int _id)
    {
        if (!wingIllusionRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("wingIllusionRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return wingIllusionRefTable[_id] as WingIllusionRef;
    }

    /// <summary>
    /// Linear search that returns the first illusion whose item equals _itemId, in the table's
    /// value order. It returns null when none match.
    /// </summary>
    public WingIllusionRef GetWingIllusionRefFormItem(int _itemId)
    {
        foreach (WingIllusionRef item in wingIllusionRefTable.Values)
        {
            if (item.item == _itemId)
            {
                return item;
            }
        }
        return null;
    }

    public FDictionary GetWingIllusionRefTable()
    {
        return wingIllusionRefTable;
    }

    #endregion

    #region YuanGod
    public void InitYuanGodRefTable()
    {
        pendings++;
        yuanGodRefTable.Clear();

        AssetMng.instance.LoadAsset<YuanGodRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "yuanGod_config" + extension, (x, y) =>
        { 
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Rows are keyed by lv; a repeated level keeps the last row.
                    yuanGodRefTable[x.infoList[i].lv] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// An unknown level gives null without a log entry.
    /// </summary>
    public YuanGodRef GetYuanGodRefFromLv(int _lv)
    {
        if (yuanGodRefTable.ContainsKey(_lv))
        {
            return yuanGodRefTable[_lv] as YuanGodRef;
        }
        return null;

    }

    #endregion

    #region Mastery

    public void InitMasteryRefTable()
    {
        pendings++;
        masteryRefTable.Clear();

        AssetMng.instance.LoadAsset<MasteryConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "masteryConfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Mastery rows are keyed by id and stored as loaded, without InitData, unlike
                    // the exp table below.
                    masteryRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public MasteryConfigRef GetMasteryRef(int _id)
    {
        if (!masteryRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("masteryRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return masteryRefTable[_id] as MasteryConfigRef;
    }

    public FDictionary GetMasteryRefTable()
    {
        return masteryRefTable;
    }

    public void InitMasteryExpRefTable()
    {
        pendings++;
        masteryExpRefTable.Clear();

        AssetMng.instance.LoadAsset<MasteryExpRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "masteryExpConfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // InitData runs before each exp row is stored, so its step list is ready for
                    // GetMasteryExpRef and GetMasteryMaxLevel.
                    x.infoList[i].InitData();
                    masteryExpRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Requests step _leve + 1, one above the level passed in. Example: _leve 0 asks for step 1,
    /// and _leve 4 asks for step 5. Whatever GetMasteryStepRef returns for a step it lacks is
    /// passed straight through.
    /// </summary>
    public MasteryStepRef GetMasteryExpRef(int _id, int _leve)
    {
        if (!masteryExpRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("masteryRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        MasteryExpRef _ref = masteryExpRefTable[_id] as MasteryExpRef;
        if (_ref != null)
        {
            return _ref.GetMasteryStepRef(_leve + 1);
        }
        return null;
    }

    /// <summary>
    /// The maximum level is the number of entries in stepList. An unknown id or a non-MasteryExpRef
    /// value gives 0.
    /// </summary>
    public int GetMasteryMaxLevel(int _id)
    {
        if (!masteryExpRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("masteryRefTable 中找不到索引为" + _id + "的配置!");
            return 0;
        }
        MasteryExpRef _ref = masteryExpRefTable[_id] as MasteryExpRef;
        if (_ref != null)
        {
            return _ref.stepList.Count;
        }
        return 0;
    }
    #endregion

    /// <summary>
    /// Loads the character set directly from exResources rather than through AssetMng, so fontArray
    /// is set before this method returns. When the resource is missing or not a TextAsset, it logs
    /// an error and leaves fontArray as it was.
    /// </summary>
    public void InitFontArray()
    {
        TextAsset textArray = exResources.GetResource(ResourceType.FONT, "MSYH_LTT/Font_txt") as TextAsset;
        if (textArray != null)
        {
            fontArray = textArray.text;
            textArray = null;
        }
        else
        {
            UnityEngine.Debug.LogError("字符集加载出错!可能导致命名异常!");
        }
    }

    /// <summary>
    /// Returns _str with each character that is absent from fontArray replaced by ■, and Replace
    /// swaps every occurrence of that character at once. The length never changes because one
    /// UTF-16 character is swapped for one, so the bound taken before the loop stays valid.
    /// Example: with a and b in the set and x not, "axbx" becomes "a■b■".
    /// </summary>
    public string ContainsChar(string _str)
    {

        int _length = _str.Length;
        for (int i = 0; i < _length; i++)
        {
            // Each character is tested as a one-character substring of the whole set text.
            if (!fontArray.Contains(_str[i].ToString()))
            {
                _str = _str.Replace(_str[i].ToString(), "■");
            }
        }
        return _str;
    }

    /// <summary>
    /// Checks from the last character back to the first and returns false at the first one missing
    /// from fontArray. An empty string returns true.
    /// </summary>
    public bool ContainsAllChar(string _str)
    {
        int _length = _str.Length;
        while (_length > 0)
        {
			--_length;
            if (!fontArray.Contains(_str[_length].ToString()))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Single-character form of the same membership test.
    /// </summary>
    public bool ContainsChar(char _str)
    {
        return fontArray.Contains(_str.ToString());
    }

    #region Boxing
    public void InitBoxingClubRefTable()
    {
        pendings++;

        boxingClubRefTable.Clear();
        AssetMng.instance.LoadAsset<BoxingClubRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Boxingconfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Boxing rows are keyed by id here and by scene in the next line.
                    boxingClubRefTable[x.infoList[i].id] = x.infoList[i];
                    // Second index over the same rows, keyed by sceneId. A scene shared by several
                    // rows keeps the last of them.
                    boxingClubRefSceneTable[x.infoList[i].sceneId] = x.infoList[i];
                }
            }
        });
    }

    public FDictionary GetBoxingClubRefTable()
    {
        return boxingClubRefTable;
    }

    /// <summary>
    /// Lookup by club id only; an unknown id is logged and gives null.
    /// </summary>
    public BoxingClubRef GetBoxingClubRef(int _id)
    {
        if (!boxingClubRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("boxingClubRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return boxingClubRefTable[_id] as BoxingClubRef;
    }

    #endregion
}
