/*
 * Pairs one growth category from the static GrowthTypeRef table with the player's server-reported
 * progress in it. The category's target value comes from the growth config row keyed by the
 * player's level, looked up again on every read. The progress rate and the "current/max" text are
 * derived from that target and the progress. IsCurFucntionOpened maps each category to the
 * function and tab that unlock it without any message. Action opens the matching UI and, for gated
 * categories, shows client message 163 when the category is locked.
 */
using UnityEngine;

public class TreasureBookData  
{
    protected GrowthTypeRef growthTypeRef;
    public GrowthTypeRef CurGrowthTypeRef
    {
        get
        {
            return this.growthTypeRef;
        }
    }

    /// <summary>
    /// Holds the last config row found by CurGrowthConfigRef. Each read of that property overwrites
    /// it.
    /// </summary>
    protected GrowthConfigRef growthConfigRef;
    public GrowthConfigRef CurGrowthConfigRef
    {
        get
        {
            // The key is the player's level, or 0 with no player info, clamped to the range 0 to
            // the number of config rows. For example, with 40 rows, level 55 gives key 40 and
            // level 12 gives key 12. A missing key stores null and logs an error.
            int curLv = GameCenter.mainPlayerMng.MainPlayerInfo == null ? 0 : GameCenter.mainPlayerMng.MainPlayerInfo.Level;
            int maxLv = ConfigMng.Instance.GrowConfigDic.Count;
            int curKey = curLv;
            curKey = Mathf.Clamp(curKey, 0, maxLv);
            if (ConfigMng.Instance.GrowConfigDic.ContainsKey(curKey))
            {
                growthConfigRef = ConfigMng.Instance.GrowConfigDic[curKey];
            }
            else
            {
                growthConfigRef = null;
                Debug.LogError("找不到等级为" + curKey + "静态表配置");
            }
            return this.growthConfigRef;
        }
    }

    protected TreasureBookSerData serData;
    public TreasureBookSerData CurTreasureBookSerData
    {
        get
        {
            return this.serData;
        }
    }

    /// <summary>
    /// With a null _curRef, both the type ref and the server data stay null. Otherwise progress
    /// starts at 0 until the first server update arrives.
    /// </summary>
    public TreasureBookData(GrowthTypeRef _curRef)
    {
        if (_curRef != null)
        {
            growthTypeRef = _curRef;
            serData = new TreasureBookSerData(_curRef.growthType, 0);
        }
    }

    /// <summary>
    /// Copies the server packet's value into the progress. Without server data it only logs an
    /// error.
    /// </summary>
    public void UpdataSerData(st.net.NetBase.growth_bible_info _data)
    {
        if (serData != null)
        {
            serData.UpdataProcess(_data);
        }
        else
        {
            Debug.LogError("serData为NULL");
        }
    }

    /// <summary>
    /// 当前功能是否开启
    /// </summary>
    public bool IsCurFucntionOpened
    {
        get
        {
            // Each category is checked against a function type and tab index. Categories not
            // listed, such as TITLE and PLAYERSKIN, fall to the default and count as open.
            switch (CurGrowthTypeRef.growthType)
            {
               
                case GrowthType.LEVELEXP:
                    return true;

                case GrowthType.SWORDLEVEL:
                case GrowthType.SWORDENERGY:
                    return JugeIsFunOpenNoTip((int)FunctionType.AngelSword, 1);

                case GrowthType.DIMENSITY:
                    return JugeIsFunOpenNoTip((int)FunctionType.AngelSword, 2);

                case GrowthType.INSCRIPTION:
                    return JugeIsFunOpenNoTip((int)FunctionType.Skill, 4);

                case GrowthType.MASTERY:
                    return JugeIsFunOpenNoTip((int)FunctionType.Skill, 3);

                case GrowthType.RING:
                    return JugeIsFunOpenNoTip((int)FunctionType.MagicRing, 1);

                case GrowthType.FILIATIONLEVEL:
                    return JugeIsFunOpenNoTip((int)FunctionType.Entourage, 1);

                case GrowthType.MOUNTLEVEL:
                case GrowthType.MOUNTSKIN:
                case GrowthType.MOUNTEQUIP:
                    return JugeIsFunOpenNoTip((int)FunctionType.Mount, 1);

                case GrowthType.RELIC:
                    return JugeIsFunOpenNoTip((int)FunctionType.Relic, 1);

                case GrowthType.EQUIPMENT:
                case GrowthType.STRENGTHEN:
                    return JugeIsFunOpenNoTip((int)FunctionType.Forging, 1);

                case GrowthType.CHARGESTAR:
                    return JugeIsFunOpenNoTip((int)FunctionType.Forging, 2);

                case GrowthType.RUNES:
                    return JugeIsFunOpenNoTip((int)FunctionType.Forging, 3);

                case GrowthType.DIAMONDS:
                    return JugeIsFunOpenNoTip((int)FunctionType.Forging, 5);

                case GrowthType.PETGROWTH:
                    return JugeIsFunOpenNoTip((int)FunctionType.Pet, 1);

                case GrowthType.PETSKILL:
                    return JugeIsFunOpenNoTip((int)FunctionType.Pet, 2);

                case GrowthType.WINGLEVEL:
                case GrowthType.WINGSKIN:
                    return JugeIsFunOpenNoTip((int)FunctionType.AngelWing, 1);

                case GrowthType.ACHIEVEMENT:
                    return JugeIsFunOpenNoTip((int)FunctionType.Achievement, 1);

                case GrowthType.SKILL:
                    return JugeIsFunOpenNoTip((int)FunctionType.Skill, 2);

                case GrowthType.STARSOUL:
                    return JugeIsFunOpenNoTip((int)FunctionType.StarCraft, 1);

                case GrowthType.YUANSHEN:
                    return JugeIsFunOpenNoTip((int)FunctionType.Role, 5);

                default:
                    return true; 
            }
        }
    }

    /// <summary>
    /// 执行功能
    /// </summary>
    public void Action()
    {
        switch (CurGrowthTypeRef.growthType)
        {

            case GrowthType.LEVELEXP:
                // This category needs curPlayerStage of at least 1. Otherwise message 163 is shown
                // and no window opens.
                if (GameCenter.mainPlayerMng.curPlayerStage >= 1)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.INFORMATION, SubGUIType.PEAKLV,GUIType.NONE);
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(163);
                }
                break;

            case GrowthType.SWORDLEVEL:
            case GrowthType.SWORDENERGY:
            case GrowthType.DIMENSITY:
                // For gated categories, JugeIsFunOpen has already shown message 163 when the
                // function is locked, so returning here just skips the UI switch.
                if (!JugeIsFunOpen((int)FunctionType.AngelSword, 1)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.ANGELSWORD, SubGUIType.Choose, GUIType.NONE);
                break;

            case GrowthType.SKILL:
                if (!JugeIsFunOpen((int)FunctionType.Skill, 1)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.SKILLUPGRADE, SubGUIType.SKILLUPGRUADE, GUIType.NONE);
                break;

            case GrowthType.INSCRIPTION:
                if (!JugeIsFunOpen((int)FunctionType.Skill, 4)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.SKILLUPGRADE, SubGUIType.SKILLINSCRIPT, GUIType.NONE);
                break;

            case GrowthType.MASTERY:
                if (!JugeIsFunOpen((int)FunctionType.Skill, 3)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.SKILLUPGRADE, SubGUIType.MASTERY, GUIType.NONE);
                break;

            case GrowthType.RING:
                if (!JugeIsFunOpen((int)FunctionType.MagicRing, 1)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.LORDRINGS, GUIType.NONE);
                break;

            case GrowthType.FILIATIONLEVEL:
                if (!JugeIsFunOpen((int)FunctionType.Entourage, 1)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.ENTOURAGE_MAIN, GUIType.NONE);
                break;

            case GrowthType.MOUNTLEVEL:
                if (!JugeIsFunOpen((int)FunctionType.Mount, 1)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, GUIType.NONE);
                break;
            case GrowthType.MOUNTSKIN:
                if (!JugeIsFunOpen((int)FunctionType.Mount, 1)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, SubGUIType.MOUNTCHANGE, GUIType.NONE);
                break;

            case GrowthType.MOUNTEQUIP:
                if (!JugeIsFunOpen((int)FunctionType.Mount, 1)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, SubGUIType.MOUNTEQ, GUIType.NONE);
                break;

            case GrowthType.RELIC:
                if (!JugeIsFunOpen((int)FunctionType.Relic, 1)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.ANCIENTRELIC, GUIType.NONE);
                break;

            case GrowthType.EQUIPMENT:
            case GrowthType.STRENGTHEN:
                if (!JugeIsFunOpen((int)FunctionType.Forging, 1)) return;
                // Clears the selected equipment before the forging window opens.
                GameCenter.inventoryMng.CurSelectEquip = null;
                GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.STRENG, GUIType.NONE);
                break;

            case GrowthType.CHARGESTAR:
                if (!JugeIsFunOpen((int)FunctionType.Forging, 2)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.STARUP, GUIType.NONE);
                break;

            case GrowthType.RUNES:
                if (!JugeIsFunOpen((int)FunctionType.Forging, 3)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.INLAY, GUIType.NONE);
                break;

            case GrowthType.DIAMONDS:
                if (!JugeIsFunOpen((int)FunctionType.Forging, 5)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.GemIntoSubWnd, GUIType.NONE);
                break;

            case GrowthType.PETGROWTH:
                if (!JugeIsFunOpen((int)FunctionType.Pet, 1)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.PET, SubGUIType.PETDEVOUR, GUIType.NONE);
                break;

            case GrowthType.PETSKILL:
                if (!JugeIsFunOpen((int)FunctionType.Pet, 2)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.PET, SubGUIType.PETSKill, GUIType.NONE);
                break;

            case GrowthType.WINGLEVEL:
                if (!JugeIsFunOpen((int)FunctionType.AngelWing, 1)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.WINGWND, SubGUIType.WINGLEVEL, GUIType.NONE);
                break;
            case GrowthType.WINGSKIN:
                if (!JugeIsFunOpen((int)FunctionType.AngelWing, 1)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.WINGWND, SubGUIType.WINGILLUSION, GUIType.NONE);
                break;

            case GrowthType.ACHIEVEMENT:
                if (!JugeIsFunOpen((int)FunctionType.Achievement, 1)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.ACHIEVEMENT, GUIType.NONE);
                break;
            case GrowthType.STARSOUL:
                if (!JugeIsFunOpen((int)FunctionType.StarCraft, 1)) return;
                GameCenter.uIMng.SwitchToUI(GUIType.STARCRAFT, GUIType.NONE);
                break;

            // TITLE, PLAYERSKIN and YUANSHEN open their windows with no function check.
            case GrowthType.TITLE:
                GameCenter.uIMng.SwitchToUI(GUIType.TITLE, GUIType.NONE);
                break;

            case GrowthType.PLAYERSKIN:
                GameCenter.uIMng.SwitchToUI(GUIType.INFORMATION, SubGUIType.CLOTH, GUIType.NONE);
                break;

            case GrowthType.YUANSHEN:
                GameCenter.uIMng.SwitchToUI(GUIType.INFORMATION, SubGUIType.YUANGODSUBWND, GUIType.NONE);
                break;
          
            // Categories not listed do nothing.
            default:
                break;
        }
    }

    /// <summary>
    /// Reports whether the player has opened the given function and tab, and shows message 163 when
    /// they have not. Action uses it so that a locked category explains itself.
    /// </summary>
    protected bool JugeIsFunOpen(int _systemID, int _tabID)
    {
        bool isOpen = GameCenter.mainPlayerMng.IsOpenFun((FunctionType)_systemID, _tabID);
        if (!isOpen)
        {
            GameCenter.messageMng.AddClientMsg(163);
        }
        return isOpen;
    }

    /// <summary>
    /// Same check as JugeIsFunOpen but silent. It suits polling from IsCurFucntionOpened, where a
    /// message on every read would spam the player.
    /// </summary>
    protected bool JugeIsFunOpenNoTip(int _systemID, int _tabID)
    {
        bool isOpen = GameCenter.mainPlayerMng.IsOpenFun((FunctionType)_systemID, _tabID);
        return isOpen;
    }

    /// <summary>
    /// Divides progress by the target and clamps the result to 0 to 1. A nonzero rate below 0.001
    /// is raised to 0.001. For example, progress 3 with max 5000 gives 0.0006, which becomes 0.001,
    /// while progress 6000 with max 5000 gives 1. A max of 0 gives 0.
    /// </summary>
    public float CurProcessRate
    {
        get
        {
            float rate = 0;
            if (CurGrowthTypeRef != null && CurTreasureBookSerData != null && CurMaxProcessValue > 0)
            {
                // process is an int but CurMaxProcessValue is a float, so this is float division
                // and does not truncate to 0.
                rate = Mathf.Clamp01(CurTreasureBookSerData.process / CurMaxProcessValue);
                return rate <= 0.001f && rate > 0 ? 0.001f : rate;
            }
            return rate;
        }
    }

    public string CurProcess
    {
        get
        {
            // Shows the progress clamped to the max, then a slash, then the max. For example,
            // progress 7000 with max 5000 shows "5000/5000".
            return CurPorecessInMaxValue + "/" + CurMaxProcessValue.ToString();
        }
    }
    protected float CurPorecessInMaxValue
    {
        get
        {
            float curPor = CurTreasureBookSerData.process;
            // Clamping to 0 also keeps a negative server value from showing below 0.
            curPor = Mathf.Clamp(curPor, 0, CurMaxProcessValue);
            return curPor;
        }
    }
    public float CurMaxProcessValue
    {
        get
        {
            // The target is this category's entry in the level's growDic. It is 0 when the config
            // row, the type ref or the entry is missing.
            if (CurGrowthConfigRef != null && CurGrowthTypeRef != null)
            {
                return CurGrowthConfigRef.growDic.ContainsKey(CurGrowthTypeRef.growthType) ? CurGrowthConfigRef.growDic[CurGrowthTypeRef.growthType] : 0;
            }

            return 0;
        }
    }

    public bool IsHideActionBtn
    {
        get
        {
            if (CurGrowthTypeRef != null)
            {
                return false;
            }
            return false;
        }
    }
}
