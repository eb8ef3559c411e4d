/*
 * Holds the local player's state, built from a pt_usr_info_b102 packet and kept current by
 * property pushes from the server. The constructor wraps the packet in a MainPlayerData, fills the
 * default equipment per slot and then runs ProcessServerData. EnterScene and ChangeValue later
 * write into that same object and then notify listeners through the diff and update callbacks.
 * Between a level or peak-level change and the next Exp change, ChangeValue keeps a pending
 * experience sum, so the experience diff covers every level crossed. The read-only properties look
 * values up in the server data dictionaries or in config tables.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class MainPlayerInfo : PlayerBaseInfo
{
    /// <summary>
    /// Called with the tag and its change from the previously stored value whenever an attr-sort
    /// property arrives; the change is 0 when the tag was not stored yet.
    /// </summary>
    public Action<ActorPropertyTag, int> OnPropertyDiffUpdate = null;
    /// <summary>
    /// Called with a base tag and its change; this class always passes false as the bool. It is not
    /// raised for PeakLv changes.
    /// </summary>
    public Action<ActorBaseTag, int, bool> OnBaseDiffUpdate = null;
    public Action OnEnterScene = null;
    protected bool isWaitingFLy = false;
    /// <summary>
    /// Experience gained across a level or peak-level change, waiting for the next Exp update; -1
    /// means nothing is pending.
    /// </summary>
    long Accumulationexp = -1;
    /// <summary>
    /// Last value computed by MaxTirdValue, returned unchanged when its config lookups fail.
    /// </summary>
    protected int maxTirdValue = -1;


    public MainPlayerInfo(pt_usr_info_b102 _info)
    {
        actorType = ObjectType.Player;
        serverData = new MainPlayerData(_info);

        // A duplicate slot only logs an error; the later entry in the list replaces the earlier
        // one.
        List<int> defaults = RefData.defaultEquipList;
        foreach (int e in defaults)
        {
            EquipmentInfo item = new EquipmentInfo(e, EquipmentBelongTo.EQUIP);
            if (defaultDictionary.ContainsKey(item.Slot))
            {
                Debug.LogError("默认装备有重复位置的配置！请检查!");
            }
            defaultDictionary[item.Slot] = item;
        }

        ProcessServerData(serverData);
    }

    //only for convince
    protected MainPlayerData serverData
    {
        // Hides the base property with a cast; it yields null if the base holds data of another
        // type.
        get { return base.serverData as MainPlayerData; }
        set { base.serverData = value; }
    }

    public MainPlayerData GetServerData()
    {
        return serverData;
    }

    public void EnterScene(pt_req_load_scene_b104 _info)
    {
        // The scene and start position are stored before OnEnterScene fires, so listeners read the
        // new values.
        serverData.sceneID = (int)_info.scene;
        serverData.startPosX = _info.x;
        serverData.startPosY = _info.y;
        serverData.startPosZ = _info.z;

        if (OnEnterScene != null)
        {
            OnEnterScene();
        }
    }

    public override void ChangeValue(property _value)
    {
        // Stays 0 for an attribute seen for the first time.
        int diffValue = 0;
        if (_value.sort == (uint)AttrType.attr)
        {
            if (serverData.propertyValueDic.ContainsKey((ActorPropertyTag)_value.type))
            {
                // The change is new minus old, e.g. an HP limit going from 500 to 650 gives 150.
                diffValue = (int)((long)_value.data - serverData.propertyValueDic[(ActorPropertyTag)_value.type]);
            }

            serverData.propertyValueDic[(ActorPropertyTag)_value.type] = (int)_value.data;

            // On both the attr and basic paths, the diff callback fires before the full-value
            // callback.
            if (OnPropertyDiffUpdate != null)
            {
                OnPropertyDiffUpdate((ActorPropertyTag)_value.type, diffValue);
            }

            if (OnPropertyUpdate != null)
            {
                OnPropertyUpdate((ActorPropertyTag)_value.type, (int)_value.data, false);
            }
        }
        else if (_value.sort == (uint)AttrType.basic)
        {
            if (serverData.baseValueDic.ContainsKey((ActorBaseTag)_value.type))
            {
                if (_value.type == ((int)ActorBaseTag.Exp))
                {
                    // Experience lives in curExp, not in baseValueDic, so its change is measured
                    // against that field.
                    diffValue = (int)(_value.exp - serverData.curExp);
                }
                else
                {
                    diffValue = (int)((long)_value.data - serverData.baseValueDic[(ActorBaseTag)_value.type]);
                }
            }
            else
            {
                if (_value.type == ((int)ActorBaseTag.Exp))
                {
                    diffValue = (int)(_value.exp - serverData.curExp);
                }
                else
                {
                    // A base value seen for the first time counts its whole value as the change.
                    diffValue = (int)_value.data;
                }
            }
            if (_value.type == ((int)ActorBaseTag.Level))
            {
                //获得经验

                Accumulationexp = AddAccumulationExp(this.Level, (int)_value.data, (long)CurExp);
                serverData.baseValueDic[(ActorBaseTag)_value.type] = (int)_value.data;

                if (OnBaseDiffUpdate != null)
                {
                    OnBaseDiffUpdate((ActorBaseTag)_value.type, diffValue, false);
                }

                if (OnBaseUpdate != null)
                {
                    OnBaseUpdate((ActorBaseTag)_value.type, (int)_value.data, false);
                }

                // On platform builds, the newly stored level is reported to the SDK.
                if (GameCenter.instance.isPlatform)
                {
                    if (serverData.baseValueDic.ContainsKey(ActorBaseTag.Level))
                    {
                        //角色等级提交接口
                        LynSdkManager.Instance.UsrLevelUp(serverData.baseValueDic[ActorBaseTag.Level]);
                    }
                }

                // If the exp row of the new level has a nonzero alertMsg, that message is shown on
                // reaching the level.
                PlayerExpRef expRef = ConfigMng.Instance.GetPlayerExpRef((int)_value.data);
                if (expRef != null && expRef.alertMsg != 0)
                {
                    GameCenter.messageMng.NewMessageErrorMsgStr(expRef.alertMsg);

                }
            }
            else if (_value.type == ((int)ActorBaseTag.PeakLv))
            {

                // Uses the same pending-sum scheme as Level, but only OnBaseUpdate fires here.
                Accumulationexp = AddAccumulationExpPeakLeavel(this.PeakLv, (int)_value.data, (long)CurExp);

                serverData.baseValueDic[(ActorBaseTag)_value.type] = (int)_value.data;
                if (OnBaseUpdate != null)
                {
                    OnBaseUpdate((ActorBaseTag)_value.type, (int)_value.data, false);
                }
            }
            else if (_value.type == ((int)ActorBaseTag.Exp))
            {
                serverData.curExp = _value.exp;
                // After a level change, the diff becomes the summed levels plus the new
                // experience. E.g. old level 5 with 300 exp, rows 5 and 6 needing 1000 and 1500,
                // new level 7 and new exp 200: the sum is 700 + 1500 = 2200 and the diff is 2400.
                // The pending value is then reset, so it is used only once.
                if (Accumulationexp >= 0)
                {
                    diffValue = (int)Accumulationexp + (int)_value.exp;

                    Accumulationexp = -1;
                }

                if (OnBaseDiffUpdate != null)
                {
                    OnBaseDiffUpdate((ActorBaseTag)_value.type, diffValue, false);
                }

                if (OnBaseUpdate != null)
                {
                    // Passes the experience truncated to int.
                    OnBaseUpdate((ActorBaseTag)_value.type, (int)_value.exp, false);
                }

            }
            else if (_value.type == ((int)ActorBaseTag.GodPower))
            {
                // Stores and notifies in the same way as the general branch below.
                serverData.baseValueDic[(ActorBaseTag)_value.type] = (int)_value.data;

                if (OnBaseDiffUpdate != null)
                {
                    OnBaseDiffUpdate((ActorBaseTag)_value.type, diffValue, false);
                }

                if (OnBaseUpdate != null)
                {
                    OnBaseUpdate((ActorBaseTag)_value.type, (int)_value.data, false);
                }
            }
            else
            {
                serverData.baseValueDic[(ActorBaseTag)_value.type] = (int)_value.data;

                if (OnBaseDiffUpdate != null)
                {
                    OnBaseDiffUpdate((ActorBaseTag)_value.type, diffValue, false);
                }

                if (OnBaseUpdate != null)
                {
                    OnBaseUpdate((ActorBaseTag)_value.type, (int)_value.data, false);
                }
            }
        }
    }


    /// <summary>
    /// Experience needed to go from _oldlev, with _oldexp already earned, up to _lev. It adds what
    /// is left of the first level's row and then each full row in between, leaving out _lev itself.
    /// Returns 0 when _lev is not above _oldlev.
    /// </summary>
    long AddAccumulationExp(int _oldlev, int _lev, long _oldexp)
    {
        long sum = 0;
        for (int i = _oldlev; i < _lev; i++)
        {

            if (i == _oldlev)
            {
                sum = sum + (ConfigMng.Instance.GetPlayerExpRef(i).exp - _oldexp);
            }
            else
            {
                sum = sum + ConfigMng.Instance.GetPlayerExpRef(i).exp;
            }
        }
        return sum;
    }

    /// <summary>
    /// Peak-level version of the sum above. A peak level at or below zero stands for finishing the
    /// normal levels: the rest of the normal table up to PlayMaxLevel and that level's full row are
    /// counted. Then _oldexp is zeroed, so later peak rows are not reduced again. Other levels use
    /// the peak table in the same way AddAccumulationExp uses the player table.
    /// </summary>
    long AddAccumulationExpPeakLeavel(int _oldlev, int _lev, long _oldexp)
    {


        long sum = 0;
        for (int i = _oldlev; i < _lev; i++)
        {
            if (i <= 0)
            {
                if (this.Level == PlayMaxLevel)
                {
                    // At the top normal level only that level's remainder is counted, and this
                    // assigns rather than adds.
                    sum = ConfigMng.Instance.GetPlayerExpRef(PlayMaxLevel).exp - _oldexp;
                }
                else if (this.Level < PlayMaxLevel)
                {
                    sum = sum + (AddAccumulationExp(this.Level, PlayMaxLevel, _oldexp) + ConfigMng.Instance.GetPlayerExpRef(PlayMaxLevel).exp);
                }
                _oldexp = 0;
            }
            else if (i == _oldlev)
            {
                sum = sum + (ConfigMng.Instance.GetPeakLvRef(i).exp - _oldexp);
            }
            else
            {
                sum = sum + ConfigMng.Instance.GetPeakLvRef(i).exp;
            }
        }
        return sum;
    }

    public void SetCamp(int _newCamp)
    {
        // When a listener exists, MilitaryLv must already be in baseValueDic, or the lookup throws
        // KeyNotFoundException.
        serverData.camp = _newCamp;
        if (OnBaseUpdate != null)
        {
            OnBaseUpdate(ActorBaseTag.MilitaryLv, serverData.baseValueDic[ActorBaseTag.MilitaryLv], false);
        }
        if (OnCampUpdate != null)
        {
            OnCampUpdate(_newCamp);
        }
    }

    public void UpdateDiamond88()
    {
        // Sets the flag that IsBuyEighty reads.
        this.serverData.diamond88 = 1;
    }

    public override void CleanBuff()
    {
        base.CleanBuff();
    }

    /** 当前引导ID */
    public int GuideStep
    {
        get
        {
            return serverData.guideID;
        }
        set { serverData.guideID = value; }
    }


    /// <summary>
    /// Returns 0 for a tag the server has not sent.
    /// </summary>
    public int GetIDToResource(ActorBaseTag tag)
    {
        if (serverData.baseValueDic.ContainsKey(tag))
            return serverData.baseValueDic[tag];

        return 0;
    }

    public bool IsWaitingFly
    {
        get { return isWaitingFLy; }
        set { isWaitingFLy = value; }
    }

    public int SceneID
    {
        get { return serverData.sceneID; }
    }

    /// <summary>
    /// The guarded getters like this one return 0 for a missing tag. The unguarded ones, such as
    /// GuildGx, SoulStone, CurHP, GodPower and CurVipLevel, throw KeyNotFoundException instead.
    /// </summary>
    public int CurMP
    {
        get
        {
            if (serverData.baseValueDic.ContainsKey(ActorBaseTag.CurMP))
            {
                return serverData.baseValueDic[ActorBaseTag.CurMP];
            }

            return 0;
        }
    }

    public int GoldCount
    {
        get
        {
            if (serverData.baseValueDic.ContainsKey(ActorBaseTag.Coin))
            {
                return serverData.baseValueDic[ActorBaseTag.Coin];
            }

            return 0;
        }
    }

    public int StarSoulPiecesCount
    {
        get
        {
            if (serverData.baseValueDic.ContainsKey(ActorBaseTag.StarCraftPiece))
            {
                return serverData.baseValueDic[ActorBaseTag.StarCraftPiece];
            }

            return 0;
        }
    }

    public int DiamondCount
    {
        get
        {
            if (serverData.baseValueDic.ContainsKey(ActorBaseTag.Diamond))
            {
                return serverData.baseValueDic[ActorBaseTag.Diamond];
            }

            return 0;
        }
    }

    public int JiFenDian
    {
        get
        {
            if (serverData.baseValueDic.ContainsKey(ActorBaseTag.JiFenPoint))
            {
                return serverData.baseValueDic[ActorBaseTag.JiFenPoint];
            }

            return 0;
        }
    }

    public int JFCount
    {
        get
        {
            if (serverData.baseValueDic.ContainsKey(ActorBaseTag.GuildToatal))
            {
                return serverData.baseValueDic[ActorBaseTag.GuildToatal];
            }

            return 0;
        }
    }

    public int GxCount
    {
        get
        {
            if (serverData.baseValueDic.ContainsKey(ActorBaseTag.GuildContrib))
            {
                return serverData.baseValueDic[ActorBaseTag.GuildContrib];
            }

            return 0;
        }
    }

    public int BindDiamondCount
    {
        get
        {
            if (serverData.baseValueDic.ContainsKey(ActorBaseTag.BindDiamond))
            {
                return serverData.baseValueDic[ActorBaseTag.BindDiamond];
            }
            return 0;
        }
    }


    public int PhysicalCount
    {
        get
        {
            if (serverData.baseValueDic.ContainsKey(ActorBaseTag.Physical))
            {
                return serverData.baseValueDic[ActorBaseTag.Physical];
            }

            return 0;
        }
    }

    public int ExpLottCount
    {
        get
        {
            if (serverData.baseValueDic.ContainsKey(ActorBaseTag.ExpLott))
            {
                return serverData.baseValueDic[ActorBaseTag.ExpLott];
            }

            return 0;
        }
    }

    public int AngerPoint
    {
        get
        {
            if (serverData.baseValueDic.ContainsKey(ActorBaseTag.AngerPoint))
            {
                return serverData.baseValueDic[ActorBaseTag.AngerPoint];
            }
            return 0;
        }
    }

    public float AttackDistance
    {
        // Half a unit shorter than the configured range, e.g. atk_dis 3 gives 2.5; returns
        // float.MaxValue when there is no RefData.
        get { return (RefData != null ? RefData.atk_dis - 0.5f : float.MaxValue); }
    }

    public int GuildGx
    {
        get
        {
            return serverData.baseValueDic[ActorBaseTag.GuildContrib];
        }
    }

    public int GuildJF
    {
        get
        {
            return serverData.baseValueDic[ActorBaseTag.GuildToatal];
        }
    }

    public bool IsBuyEighty
    {
        get { return serverData.diamond88 == 1; }
    }

    public int SoulStone
    {
        get
        {
            return serverData.baseValueDic[ActorBaseTag.SoulStone];
        }
    }

    public int CurHP
    {
        get
        {
            return serverData.baseValueDic[ActorBaseTag.CurHP];
        }
    }

    public ulong CurExp
    {
        // Read from the curExp field, which ChangeValue updates for Exp instead of baseValueDic.
        get { return serverData.curExp; }
    }

    public int CosmeticID
    {
        get { return serverData.cosmeticID; }
    }

    public int CreateTime
    {
        get { return serverData.createTime; }
    }

    public int GodPower
    {
        get
        {
            return serverData.baseValueDic[ActorBaseTag.GodPower];
        }
    }

    public int CurExtraExp
    {
        get
        {
            if (serverData.baseValueDic.ContainsKey(ActorBaseTag.ExtraExp))
            {
                return serverData.baseValueDic[ActorBaseTag.ExtraExp];
            }

            return 0;
        }
    }

    public int Level
    {
        get
        {
            // Returns -1 until a level has been received.
            return serverData.baseValueDic.ContainsKey(ActorBaseTag.Level) ? serverData.baseValueDic[ActorBaseTag.Level] : -1;
        }
    }

    public int TirdValue
    {
        get { return serverData.baseValueDic.ContainsKey(ActorBaseTag.Tird) ? serverData.baseValueDic[ActorBaseTag.Tird] : -1; }
    }

    public int MaxTirdValue
    {
        get
        {
            // Recomputed on each read as parameter 811, plus the VIP row's exSpLimit while VIP is
            // active, e.g. 100 + 20 = 120. If the VIP row or the parameter is missing, the last
            // cached value is returned, which is -1 before any success.
            if (ConfigMng.Instance.GetVipRef(CurVipLevel) != null)
            {
                int vipaddNum = 0;
                if (VipIsActive)
                {
                    vipaddNum = ConfigMng.Instance.GetVipRef(CurVipLevel).exSpLimit;
                }
                ParaConfigRef spLimitNum = ConfigMng.Instance.GetParaRef(811);
                if (spLimitNum != null)
                    maxTirdValue = (int)spLimitNum.val + vipaddNum;
            }

            return maxTirdValue;
        }
    }

    public int CurFightVal
    {
        get
        {
            if (serverData.baseValueDic.ContainsKey(ActorBaseTag.FightValue))
            {
                return serverData.baseValueDic[ActorBaseTag.FightValue];
            }
            return 0;
        }

    }

    public ulong MaxExp
    {
        get
        {
            // Exp row for the current level; throws if the level is not stored.
            ulong exeNum = (ulong)ConfigMng.Instance.GetPlayerExpRef(serverData.baseValueDic[ActorBaseTag.Level]).exp;
            return exeNum;
        }
    }

    // 配表总共级数
    public int PlayMaxLevel
    {
        // Number of rows in the player exp table, used as the top normal level.
        get { return ConfigMng.Instance.GetPlayerExpRefTableCount(); }
    }
    public string MainLeaderName
    {
        get
        {
            // Gives a marker string only to the team leader; it is empty when the player is not
            // leader or there is no team manager.
            return GameCenter.teamMng != null ? (GameCenter.teamMng.isLeader ? "/duizhang" : string.Empty) : string.Empty;
        }

    }

    public bool IsMaxLevel
    {
        get
        {
            int maxLevel = PlayMaxLevel;
            // Needs both the top normal level and at least one peak level.
            return serverData.baseValueDic[ActorBaseTag.Level] >= maxLevel && PeakLv > 0;
        }
    }

    public int CurHonor
    {
        get { return serverData.baseValueDic[ActorBaseTag.Hornor]; }
    }

    public int CurVipLevel
    {
        get { return serverData.baseValueDic[ActorBaseTag.VipLevel]; }
    }

    public int CurVipExp
    {
        get { return serverData.baseValueDic[ActorBaseTag.VipExp]; }
    }

    public override string CurStarEffect
    {
        get
        {
            StarPropertyRef starTable = null;
            int starnum = 0;
            // The star count comes from the inventory manager once sub data is applied, and from
            // the packet's starCount before that.
            if (GameCenter.mainPlayerMng.HasApplySubData)
            {
                //可以使用incentoryMng的star
                starnum = GameCenter.inventoryMng.Star;
            }
            else
            {
                //还没有获得subdata时使用mainplayerinfo中的star
                starnum = serverData.starCount;
            }
            int curStarlv = ConfigMng.Instance.GetCurStarNumLv(starnum);
            // A star level of 0 or below, or a missing row, yields an empty string.
            if (curStarlv > 0)
            {
                starTable = ConfigMng.Instance.GetStarPropertyRef(curStarlv);
            }

            return starTable == null ? string.Empty : starTable.effect;

        }
    }



    public int PowerWis
    {
        get { return serverData.propertyValueDic[ActorPropertyTag.INT]; }
    }

    public List<EquipmentInfo> GetRewardListAlongProf(int _drapID)
    {

        int playerprof = this.Prof;
        List<DropContentRef> _dropitemList = ConfigMng.Instance.GetDropItemListByDropId(_drapID);
        List<DropContentRef> temp = null;

        List<EquipmentInfo> equipmentInfos = new List<EquipmentInfo>();
        if (_dropitemList != null)
        {
            // Only the first entry of profNeededList is checked; a 0 there matches any profession.
            temp = _dropitemList.FindAll(delegate(DropContentRef drop)
                {

                    return drop.profNeededList[0] == playerprof || drop.profNeededList[0] == 0;
                });
        }

        if (temp != null)
        {
            for (int i = 0; i < temp.Count; i++)
            {
                int id = temp[i].rewardItemId;

                int count = temp[i].rewardNum;

                // Each entry becomes a preview item with the reward id and count; an unknown drop
                // id gives an empty list.
                equipmentInfos.Add(new EquipmentInfo(id, count, EquipmentBelongTo.PREVIEW));
            }
        }

        return equipmentInfos;
    }

    public bool IsJoinedGuild
    {
        get { return (GameCenter.guildMng.MyGuildInfo != null); }
    }

    //加入了我的公会
    public bool JoinOurGuilde
    {
        get
        {
            if (IsJoinedGuild)
            {
                // True only when the player is in a guild whose Authority exists and has approval
                // 1.
                if (GameCenter.guildMng.MyGuildInfo.Authority != null)
                {
                    return GameCenter.guildMng.MyGuildInfo.Authority.approval == 1;
                }

                return false;
            }

            return false;

        }
    }

    public bool IsJoinedCamp
    {
        get { return (GameCenter.campMng.MyCampInfo != null); }
    }

    public CampType PlayerCamp
    {
        get { return (CampType)serverData.camp; }
    }

    public int PlayerAchieveLv
    {
        get { return GameCenter.achievementMng.CurAchieveTotalInfo.CurAchieveLevel; }
    }

    public int CurEmblem
    {
        get { return serverData.baseValueDic[ActorBaseTag.Emblem]; }
    }

}
