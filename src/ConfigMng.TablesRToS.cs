/*
 * Fills ConfigMng's in-memory config tables from assets under "Config/" and answers lookups on
 * them. Every Init method follows one sequence: increment pendings, clear its table(s), then
 * request the asset through AssetMng.instance.LoadAsset. The callback decrements pendings and
 * copies each infoList row into the table under that row's key. The Get methods then look a row up
 * by key, or scan the table for a matching field, and return null (or 0) when nothing is found.
 * Other accessors hand out the live tables, and the skill tables are also grouped by role or kept
 * as every row in load order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class ConfigMng
{
#region 表格数据
    /// <summary>
    /// Returns the length of stepList for the relic level skill row with this id. It returns 0 both
    /// when the id is absent, after logging an error, and when the stored object is not a
    /// RelicLevelSkillRef.
    /// </summary>
    public int GetRelicLevelSkillCount(int _id)
    {
        if(!relicLevelSkillRefTable.ContainsKey(_id))
        {
            Debug.LogError("relicLevelSkillRefTable 中找不到索引为" + _id + "的配置!");
            return 0;
        }
        // The "as" cast yields null rather than throwing if the table holds some other type under
        // this key; the null check below covers that case.
        RelicLevelSkillRef item = relicLevelSkillRefTable[_id] as RelicLevelSkillRef;
        if (item != null)
        {
            return item.stepList.Count;
        }
        return 0;
    }
    /// <summary>
    /// Every Init method in this file follows this pattern. Because the table is cleared before the
    /// request, lookups made before the callback runs see an empty table, not the previous data.
    /// </summary>
    public void InitRechargeRefTable()
    {
        // Paired with the decrement inside the callback, so pendings goes back to its earlier
        // value once this load reports back.
        pendings++;

        rechargeRefTable.Clear();

        AssetMng.instance.LoadAsset<ChargeRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "ChargeConfig" + extension, (x, y) =>
        {
            // Decremented before the result is checked, so a failed load still releases its
            // pending count but leaves the table empty.
            pendings--;

            // On any result other than Success nothing is stored. Later GetChargeRef calls then
            // log errors and return null.
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Rows are stored by key assignment rather than Add, so rows that share an id
                    // compete for one slot instead of raising an error.
                    rechargeRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// Shared lookup pattern: a missing key logs an error naming the table and returns null. The
    /// "as" cast also returns null if the stored object is of another type, so callers must
    /// null-check.
    /// </summary>
    public ChargeRef GetChargeRef(int _id)
    {
        if (!rechargeRefTable.ContainsKey(_id))
        {
            Debug.LogError("rechargeRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return rechargeRefTable[_id] as ChargeRef;
    }

    /// <summary>
    /// Returns the table object itself, so changes made by a caller show up in later lookups until
    /// the next InitRechargeRefTable clears it.
    /// </summary>
    public FDictionary GetRechargeRefTable()
    {
        return rechargeRefTable;
    }
    public void InitVipRefTable()
    {
        pendings++;

        vipRefTable.Clear();

        AssetMng.instance.LoadAsset<VIPexpRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "VIPexp" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by the row's level, not its id, so GetVipRef's _id argument is really
                    // a VIP level.
                    vipRefTable[x.infoList[i].level] = x.infoList[i];
                }
            }
        });
    }
    public VIPexpRef GetVipRef(int _id)
    {
        if (!vipRefTable.ContainsKey(_id))
        {
            Debug.LogError("vipRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return vipRefTable[_id] as VIPexpRef;
    }
    public FDictionary GetVipRefTable()
    {
        return vipRefTable;
    }
    public void InitRechargeLoginRefTable()
    {
        pendings++;

        rechargeLoginRefTable.Clear();

        AssetMng.instance.LoadAsset<ChargeLoginRedRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "chargeLoginRewardConfig" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    rechargeLoginRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    public ChargeLoginRedRewardRef GetChargeLoginRef(int _id)
    {
        if (!rechargeLoginRefTable.ContainsKey(_id))
        {
            Debug.LogError("rechargeLoginRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return rechargeLoginRefTable[_id] as ChargeLoginRedRewardRef;
    }

    public FDictionary GetRechargeLoginRefTable()
    {
        return rechargeLoginRefTable;
    }
    public void InitRechargeGrowRefTable()
    {
        pendings++;

        rechargeGrowRefTable.Clear();

        AssetMng.instance.LoadAsset<ChargeGrowRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "chargeLevelRewardConfig" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    rechargeGrowRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    public ChargeGrowRewardRef GetChargeGrowRef(int _id)
    {
        if (!rechargeGrowRefTable.ContainsKey(_id))
        {
            Debug.LogError("rechargeGrowRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return rechargeGrowRefTable[_id] as ChargeGrowRewardRef;
    }

    public FDictionary GetRechargeGrowRefTable()
    {
        return rechargeGrowRefTable;
    }
    public void InitRechargeFirstRefTable()
    {
        pendings++;

        rechargeFirstRefTable.Clear();

        AssetMng.instance.LoadAsset<ChargeFirstRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "chargeFirstConfig" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    rechargeFirstRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    public ChargeFirstRef GetChargeFirstRef(int _id)
    {
        if (!rechargeFirstRefTable.ContainsKey(_id))
        {
            Debug.LogError("rechargeFirstRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return rechargeFirstRefTable[_id] as ChargeFirstRef;
    }

    public FDictionary GetRechargeFirstRefTable()
    {
        return rechargeFirstRefTable;
    }
    public void InitRechargeDaysRewardRefTable()
    {
        pendings++;

        rechargeDaysRewardRefTable.Clear();

        AssetMng.instance.LoadAsset<RechargeDaysRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "rechargeDaysReward" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    rechargeDaysRewardRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    public RechargeDaysRewardRef GetRechargeDaysRewardRef(int _id)
    {
        if (!rechargeDaysRewardRefTable.ContainsKey(_id))
        {
            Debug.LogError("rechargeDaysRewardRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return rechargeDaysRewardRefTable[_id] as RechargeDaysRewardRef;
    }

    public FDictionary GetRechargeDaysRewardRefTable()
    {
        return rechargeDaysRewardRefTable;
    }
    /// <summary>
    /// Same load pattern as the other tables; the table field and asset type are spelled "Tabel"
    /// and must be referenced with that spelling.
    /// </summary>
    public void InitChargeSumsetRefTabel()
    {
        pendings++;
        chargeSumsetRefTabel.Clear();
        AssetMng.instance.LoadAsset<ChargeSumsetRefTabel>(AssetMng.GetPathWithoutExtension("Config/") + "ChargeSum_set" + extension, (x, y) =>
        {
            pendings--;
            if (y==EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    chargeSumsetRefTabel[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    public ChargeSumsetRef GetChargeSumsetRef(int _id)
    {
        if (!chargeSumsetRefTabel.ContainsKey(_id))
        {
            Debug.LogError("chargeSumsetRefTabel 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return chargeSumsetRefTabel[_id] as ChargeSumsetRef;
    }
    public FDictionary GetChargeSumsetRefTabel()
    {
        return chargeSumsetRefTabel;
    }
    public void InitVipCardRefTable()
    {
        pendings++;

        vipCardRefTable.Clear();
        // Both tables are filled from the same rows in one callback, so they are cleared together
        // to stay consistent.
        vipCardRefItemTable.Clear();
        AssetMng.instance.LoadAsset<VipCardRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "VipCard" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    vipCardRefTable[x.infoList[i].id] = x.infoList[i];
                    // The second index is keyed by itemID, which lets GetVipCardItemRef find a
                    // card row from the item that grants it. Two rows with the same itemID share
                    // one slot.
                    vipCardRefItemTable[x.infoList[i].itemID] = x.infoList[i];
                }
            }
        });
    }
    public VipCardRef GetVipCardRef(int _id)
    {
        if (!vipCardRefTable.ContainsKey(_id))
        {
            Debug.LogError("vipCardRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return vipCardRefTable[_id] as VipCardRef;
    }
    /// <summary>
    /// Looks up by item id in vipCardRefItemTable, not by card id; on a miss it logs and returns
    /// null like GetVipCardRef.
    /// </summary>
    public VipCardRef GetVipCardItemRef(int _id)
    {
        if (!vipCardRefItemTable.ContainsKey(_id))
        {
            Debug.LogError("vipCardRefItemTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return vipCardRefItemTable[_id] as VipCardRef;
    }

    public FDictionary GetVipCardRefTable()
    {
        return vipCardRefTable;
    }
    public void InitDiamondInvestRewardRefTable()
    {
        pendings++;

        diamondInvestRewardRefTable.Clear();

        AssetMng.instance.LoadAsset<DiamondInvestRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "DiamondInvest_Reward" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    diamondInvestRewardRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    public DiamondInvestRewardRef GetDiamondInvestRewardRef(int _id)
    {
        if (!diamondInvestRewardRefTable.ContainsKey(_id))
        {
            Debug.LogError("diamondInvestRewardRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return diamondInvestRewardRefTable[_id] as DiamondInvestRewardRef;
    }

    public FDictionary GetDiamondInvestRewardRefTable()
    {
        return diamondInvestRewardRefTable;
    }
    public void InitMonthInvestRewardRefTable()
    {
        pendings++;

        monthInvestRewardRefTable.Clear();

        AssetMng.instance.LoadAsset<MonthInvestRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "MonthInvest_Reward" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    monthInvestRewardRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    public MonthInvestRewardRef GetMonthInvestRewardRef(int _id)
    {
        if (!monthInvestRewardRefTable.ContainsKey(_id))
        {
            Debug.LogError("monthInvestRewardRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return monthInvestRewardRefTable[_id] as MonthInvestRewardRef;
    }

    public FDictionary GetMonthInvestRewardRefTable()
    {
        return monthInvestRewardRefTable;
    }
    public void InitVipInvestRewardRefTable()
    {
        pendings++;

        vipInvestRewardRefTable.Clear();

        AssetMng.instance.LoadAsset<VipInvestRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "VipInvest_Reward" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    vipInvestRewardRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    public VipInvestRewardRef GetVipInvestRewardRef(int _id)
    {
        if (!vipInvestRewardRefTable.ContainsKey(_id))
        {
            Debug.LogError("vipInvestRewardRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return vipInvestRewardRefTable[_id] as VipInvestRewardRef;
    }

    public FDictionary GetVipInvestRewardRefTable()
    {
        return vipInvestRewardRefTable;
    }
    public void InitDailyChargeRefTable()
    {
        pendings++;

        dailyChargeRefTable.Clear();

        AssetMng.instance.LoadAsset<DailyChargeRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "chargeEveryday" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    dailyChargeRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    public DailyChargeRef GetDailyChargeRef(int _id)
    {
        if (!dailyChargeRefTable.ContainsKey(_id))
        {
            Debug.LogError("dailyChargeRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return dailyChargeRefTable[_id] as DailyChargeRef;
    }

    public FDictionary GetDailyChargeRefTable()
    {
        return dailyChargeRefTable;
    }
    public void InitRingRefTable()
    {
        pendings++;

        ringRefTable.Clear();

        AssetMng.instance.LoadAsset<RingConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "RingConfig" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    ringRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    public RingConfigRef GetRingRef(int _id)
    {
        if (!ringRefTable.ContainsKey(_id))
        {
            Debug.LogError("ringRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return ringRefTable[_id] as RingConfigRef;
    }

    /// <summary>
    /// Linear scan over every ring row, returning the first whose actitem equals _itemId, in the
    /// order the table enumerates. Unlike GetRingRef it logs nothing and just returns null when no
    /// row matches or the table is empty.
    /// </summary>
    public RingConfigRef GetRingPicRef(int _itemId)
    {
        foreach (RingConfigRef item in ringRefTable.Values)
        {
            if (_itemId == item.actitem)
                return item;
        }
        return null;
    }
    public FDictionary GetRingRefTable()
    {
        return ringRefTable;
    }
    public void InitRingLevelRefTable()
    {
        pendings++;

        ringLevelRefTable.Clear();

        AssetMng.instance.LoadAsset<RingLevelRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "RingLevel" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by level, so GetRingLevelRef takes a level rather than an id.
                    ringLevelRefTable[x.infoList[i].level] = x.infoList[i];
                }
            }
        });
    }
    public RingLevelRef GetRingLevelRef(int _lev)
    {
        if (!ringLevelRefTable.ContainsKey(_lev))
        {
            Debug.LogError("ringLevelRefTable 中找不到索引为" + _lev + "的配置!");
            return null;
        }

        return ringLevelRefTable[_lev] as RingLevelRef;
    }
    public FDictionary GetRingLevelRefTable()
    {
        return ringLevelRefTable;
    }
    public void InitRingGhostRefTable()
    {
        pendings++;

        ringGhostRefTable.Clear();

        AssetMng.instance.LoadAsset<RingGhostRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "RingGhost" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Also keyed by level; GetRingGhostRef expects a level number.
                    ringGhostRefTable[x.infoList[i].level] = x.infoList[i];
                }
            }
        });
    }
    public RingGhostRef GetRingGhostRef(int _lev)
    {
        if (!ringGhostRefTable.ContainsKey(_lev))
        {
            Debug.LogError("ringGhostRefTable 中找不到索引为" + _lev + "的配置!");
            return null;
        }

        return ringGhostRefTable[_lev] as RingGhostRef;
    }
    public FDictionary GetRingGhostRefTable()
    {
        return ringGhostRefTable;
    }
    /// <summary>
    /// Loads the "randmPropertyConfig" asset. This table has a lookup method here but no accessor
    /// returning the whole table.
    /// </summary>
    public void InitRandPropRefTable()
    {
        pendings++;

        randPropRefTable.Clear();

        AssetMng.instance.LoadAsset<RandPropRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "randmPropertyConfig" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    randPropRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    public RandPropRef GetRandPropRef(int _id)
    {
        if (!randPropRefTable.ContainsKey(_id))
        {
            Debug.LogError("randPropRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return randPropRefTable[_id] as RandPropRef;
    }
    /// <summary>
    /// Fills guildDungeonRefTable from the "raid" asset with RaidRef rows. The raid lookups below
    /// read this table.
    /// </summary>
    public void InitGuildDungeonRefTable()
    {
        pendings++;

        guildDungeonRefTable.Clear();

        AssetMng.instance.LoadAsset<RaidRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "raid" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    guildDungeonRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// Unlike most lookups here, a missing id returns null without logging an error.
    /// </summary>
    public RaidRef GetRaidRef(int _id)
    {
        if (guildDungeonRefTable.ContainsKey(_id))
        {
           return guildDungeonRefTable[_id] as RaidRef;
        }
        return null;
    }
    /// <summary>
    /// Scans every raid row and returns the first whose sceneID equals _dungeonID, so the argument
    /// is matched against sceneID, not the raid id. Returns null if none matches.
    /// </summary>
    public RaidRef GetRaidRefByDungeonID(int _dungeonID)
    {
        foreach (int _id in guildDungeonRefTable.Keys)
        {
            var refdata = guildDungeonRefTable[_id] as RaidRef;
            if (refdata.sceneID == _dungeonID)
                return refdata;
        }
        return null;
    }
    public FDictionary GetRaidRefTable()
    {
        return guildDungeonRefTable;
    }
	
    public void InitRoyalBoxRefTable()
    {
        pendings++;

        royalBoxRefTable.Clear();

        AssetMng.instance.LoadAsset<RoyalBoxRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "royalbox" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    royalBoxRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// Returns null silently on a missing id, like GetRaidRef.
    /// </summary>
    public RoyalBoxRef GetRoyalBoxRef(int _id)
    {
        if (royalBoxRefTable.ContainsKey(_id))
        {
           return royalBoxRefTable[_id] as RoyalBoxRef;
        }
        return null;
    }
	
    /// <summary>
    /// Fills riftActRefTable from the "bigRift" asset. The four methods that follow read it by id,
    /// by riftTypeName, or by needRiftStone.
    /// </summary>
    public void InitRiftActRefTable()
    {
        pendings++;

        riftActRefTable.Clear();

        AssetMng.instance.LoadAsset<RiftActRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "bigRift" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    riftActRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// Direct key lookup; a missing id returns null with no log.
    /// </summary>
    public RiftActRef GetRiftActDataFromId(int _id)
    {
        if (riftActRefTable.ContainsKey(_id))
        {
            RiftActRef data = riftActRefTable[_id] as RiftActRef;
            return data;
        }

        return null;
    }
    /// <summary>
    /// String equality on riftTypeName; the first matching row is returned, otherwise null.
    /// </summary>
    public RiftActRef GetRiftActDataFromTypeName(string _name)
    {
        foreach (RiftActRef data in riftActRefTable.Values)
        {
            if (data.riftTypeName == _name)
                return data;
        }

        return null;
    }

    /// <summary>
    /// Builds a new list on each call with one needRiftStone value per rift row, in enumeration
    /// order. Duplicate stone ids are kept, and the list is empty when the table has not loaded.
    /// </summary>
    public List<int> GetBigRiftStoneItemList()
    {
        List<int> _list = new List<int>();
        foreach (RiftActRef data in riftActRefTable.Values)
        {
            _list.Add(data.needRiftStone);
        }

        return _list;
    }

    /// <summary>
    /// Reverse of the stone list above: returns the first rift row whose needRiftStone equals
    /// _itemId, or null.
    /// </summary>
    public RiftActRef GetRiftActDataFromItemID(int _itemId)
    {
        foreach (RiftActRef data in riftActRefTable.Values)
        {
            if (data.needRiftStone == _itemId)
                return data;
        }

        return null;
    }

        //配置表
    public FDictionary SceneRefTable
    {
        // Property form of a table accessor: it exposes the live sceneRefTable rather than a copy.
        get { return sceneRefTable; }
    }
    /// <summary>
    /// Same load pattern; it fills sceneRefTable, which GetSceneRef and the SceneRefTable property
    /// read.
    /// </summary>
    public void InitSceneRefTable()
    {
        pendings++;

        sceneRefTable.Clear();

        AssetMng.instance.LoadAsset<SceneRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "SceneConfig" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    sceneRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }

        });
    }
    public SceneRef GetSceneRef(int _id)
    {
        if (!sceneRefTable.ContainsKey(_id))
        {
            Debug.LogError("sceneRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return sceneRefTable[_id] as SceneRef;
    }
    public void InitSceneNPCRefTable()
    {
        pendings++;

        sceneNPCRefTable.Clear();

        AssetMng.instance.LoadAsset<SceneNPCRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "SceneNPCConfig" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    sceneNPCRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }

        });
    }
    /// <summary>
    /// The error text calls the key a scene index, but the table is filled by each row's id.
    /// </summary>
    public SceneNPCRef GetSceneNPCRef(int _id)
    {
        if (!sceneNPCRefTable.ContainsKey(_id))
        {
            Debug.LogError("sceneNPCRefTable 中找不到场景索引为" + _id + "的配置!");
            return null;
        }

        return sceneNPCRefTable[_id] as SceneNPCRef;
    }
    /// <summary>
    /// Despite the Get prefix this is a read-only property, so callers use it without parentheses.
    /// </summary>
    public FDictionary GetSceneNPCRefTable
    {
        get
        {
            return sceneNPCRefTable;
        }
    }
    public void InitSceneItemRefTable()
    {
        pendings++;

        sceneItemRefTable.Clear();

        AssetMng.instance.LoadAsset<SceneItemRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "SceneItem" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    sceneItemRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }

        });
    }
    /// <summary>
    /// Missing ids log an error and return null, like the other scene lookups.
    /// </summary>
    public SceneItemRef GetSceneItemRef(int _id)
    {
        if (!sceneItemRefTable.ContainsKey(_id))
        {
            Debug.LogError("sceneItemRefTable 中找不到场景索引为" + _id + "的配置!");
            return null;
        }

        return sceneItemRefTable[_id] as SceneItemRef;
    }
    public void InitSceneItemDisRefTable()
    {
        pendings++;

        sceneItemDisRefTable.Clear();

        AssetMng.instance.LoadAsset<SceneItemDisRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "SceneItemDisConfig" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    sceneItemDisRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }

        });
    }
    public SceneItemDisRef GetSceneItemDisRef(int _id)
    {
        if (!sceneItemDisRefTable.ContainsKey(_id))
        {
            Debug.LogError("sceneItemDisRefTable 中找不到场景索引为" + _id + "的配置!");
            return null;
        }

        return sceneItemDisRefTable[_id] as SceneItemDisRef;
    }

    
    //skill
    //技能主配置表
    public void InitSkillMainRefTable()
    {
        // Two tables are built from one asset: skillMainRefTable by skill id, and
        // skillProfRefTable grouping rows by skillRole. Both are cleared so a reload does not keep
        // the previous lists.
        pendings++;
        skillMainRefTable.Clear();
        skillProfRefTable.Clear();
        AssetMng.instance.LoadAsset<SkillMainConfigRefTable>(
            AssetMng.GetPathWithoutExtension("Config/") + "skillMainConfig" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                foreach (SkillMainConfigRef _item in x.infoList)
                {
                    // Keyed by skillId. If two rows share a skillId only one is reachable here,
                    // but both are still added to the role list below.
                    skillMainRefTable[_item.skillId] = _item;
                    //加载职业技能表
                    if (!skillProfRefTable.ContainsKey(_item.skillRole))
                    {
                        // A role's list is created the first time that role appears. Each later
                        // row with the same skillRole is appended, so each list keeps infoList
                        // order.
                        skillProfRefTable[_item.skillRole] = new List<SkillMainConfigRef>();
                    }

                    // The cast is safe in practice because this method is the only code shown that
                    // writes to skillProfRefTable, and it only stores List<SkillMainConfigRef>
                    // values.
                    List<SkillMainConfigRef> _list = skillProfRefTable[_item.skillRole] as List<SkillMainConfigRef>;
                    _list.Add(_item);
                }
            }
        });
    }
    public SkillMainConfigRef GetSkillMainConfigRef(int _id)
    {
        if (!skillMainRefTable.ContainsKey(_id))
        {
            Debug.LogError("skillMainRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return skillMainRefTable[_id] as SkillMainConfigRef;
    }

    //技能主配置表 BEGIN
    /// <summary>
    /// 技能主配置表，获取基础技能信息
    /// </summary>
    public List<SkillMainConfigRef> GetProfSkillList(int _prof)
    {
        // Returns the list stored in the table, not a copy, so adding or removing entries changes
        // what later callers see. Returns null, without logging, for a role that has no rows.
        if (skillProfRefTable.ContainsKey(_prof))
        {
            return skillProfRefTable[_prof] as List<SkillMainConfigRef>;
        }
        return null;
    }
    //技能主配置表 END

    //获取组合技技能信息
    public void InitSkillGroupConfigRefTable()
    {
        // Builds two views of the combo skill rows: skillGourpRefTable keyed by id and
        // allSkillGourpRefTable keyed by a running index.
        pendings++;

        skillGourpRefTable.Clear();
        allSkillGourpRefTable.Clear();
        AssetMng.instance.LoadAsset<SkillGroupConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/") + "skillGroupConfig" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Success)
            {
                // The index starts at 0 on each load and increases once per row. Every row gets
                // its own key, so rows that share an id (different levers) are all kept, unlike in
                // skillGourpRefTable.
                int index = 0;
                foreach (SkillGroupConfigRef _item in x.infoList)
                {
                    // Rows sharing an id compete for this one slot, so GetSkillGroupConfigRef(int)
                    // cannot tell levels apart. Use the two-argument overload for that.
                    skillGourpRefTable[_item.id] = _item;
                    allSkillGourpRefTable[index] = _item;
                    index++;
                }
            }
        });
    }
    /// <summary>
    /// Single-argument lookup on the id-keyed table; a missing id logs an error and returns null.
    /// </summary>
    public SkillGroupConfigRef GetSkillGroupConfigRef(int _id)
    {
        if (!skillGourpRefTable.ContainsKey(_id))
        {
            Debug.LogError("GetSkillGroupConfigRef 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return skillGourpRefTable[_id] as SkillGroupConfigRef;
    }
    /// <summary>
    /// Scans every stored row for one matching both id and lever. For example, id 5 with lever 2
    /// returns the row for level 2 of group 5, or null if that pair does not exist.
    /// </summary>
    public SkillGroupConfigRef GetSkillGroupConfigRef(int _id, int _lever)
    {
        foreach (SkillGroupConfigRef _item in allSkillGourpRefTable.Values)
        {
            if (_item.id == _id && _item.lever == _lever)
            {
                return _item;
            }
        }
        return null;
    }
    /// <summary>
    /// Returns the lever of the first row the enumeration yields that has the same id and more
    /// skillgroup entries than _data. For example, if _data is id 5 with 2 entries and the rows for
    /// id 5 have 2 and 3 entries at levers 1 and 2, the result is 2.
    /// </summary>
    public int GetSkillGroupLev(SkillGroupConfigRef _data)
    {
        if (_data != null)
        {
            foreach (SkillGroupConfigRef _item in allSkillGourpRefTable.Values)
            {
                // The comparison is on the number of entries in skillgroup, not on lever, so rows
                // with an equal or smaller count are skipped whatever their lever.
                if (_item.id == _data.id && _item.skillgroup.Count > _data.skillgroup.Count)
                {
                    return _item.lever;
                }
            }
        }
        // Returned when _data is null, when no row of that id has a larger skillgroup, or when the
        // table is empty.
        return 0;
    }
#endregion
}
