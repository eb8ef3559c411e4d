/*
 * Wraps a HeroExpeditionData and exposes its task fields together with the matching
 * HeroExpeditionRef config, read through HeroRef. Each config-backed property falls back to 0, an
 * empty string or null when no config is found. UpdateTask and UpdateDoingTask change the wrapped
 * data in place, and HeroRef picks up a changed task ID on its next read.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class HeroExpeditionInfo : ActorInfo
{
    protected HeroExpeditionRef heroRef;

    public HeroExpeditionInfo(HeroExpeditionData _data)
    {
        serverData = _data;
    }

    /// <summary>
    /// The value is stored in the base sc field; the getter returns null if sc holds another type.
    /// </summary>
    public new HeroExpeditionData serverData
    {
        get
        {
            return sc as HeroExpeditionData;
        }
        set
        {
            sc = value;
        }
    }

    /// <summary>
    /// Changes only the task ID and keeps the stored left time.
    /// </summary>
    public void UpdateTask(id_list _data)
    {
        serverData.heroTaskID = (int)_data.id;
    }

    public void UpdateDoingTask(expedition_list _data)
    {
        serverData.heroTaskID = _data.config_id;
        serverData.leftTime = (int)_data.time;
    }

    public HeroExpeditionRef HeroRef
    {
        get
        {
            // The cached config is reloaded when the task ID no longer matches, for example after
            // UpdateTask switches the ID from 101 to 102.
            if (heroRef == null || heroRef.id != serverData.heroTaskID)
            {
                heroRef = ConfigMng.Instance.GetHeroTaskRef(serverData.heroTaskID);
            }
            return heroRef;
        }
    }

    public int HeroTaskID
    {
        get
        {
            return serverData == null ? 0 : serverData.heroTaskID;
        }
    }

    public string TaskName
    {
        get
        {
            return HeroRef == null ? string.Empty : HeroRef.name;
        }
    }

    public int TaskStar
    {
        get
        {
            return HeroRef == null ? 0 : HeroRef.task_star;
        }
    }

    public int TaskLevel
    {
        get
        {
            return HeroRef == null ? 0 : HeroRef.task_level;
        }
    }

    public List<HeroReward> RewardList
    {
        get
        {
            // Returns null, not an empty list, when no config is found.
            return HeroRef == null ? null : HeroRef.reward;
        }
    }

    public int extraRewardID
    {
        get
        {
            return HeroRef == null ? 0 : HeroRef.bonus;
        }
    }

    public int NeedHeroNum
    {
        get
        {
            return HeroRef == null ? 0 : HeroRef.number;
        }
    }

    public int ExHeroID
    {
        get
        {
            return HeroRef == null ? 0 : HeroRef.heroid;
        }
    }

    public string ExHeroName
    {
        get
        {
            // Looks up the entourage config named by the task's heroid on each read, and returns
            // empty when either lookup finds nothing.
            if (HeroRef != null)
            {
                EntourageRef refEntourage = ConfigMng.Instance.GetEntourageRef(HeroRef.heroid);
                if (refEntourage != null)
                {
                    return refEntourage.petname;
                }
            }
            return string.Empty;
        }
    }

    public string ExHeroHeadIcon
    {
        get
        {
            if (HeroRef != null)
            {
                EntourageRef refEntourage = ConfigMng.Instance.GetEntourageRef(HeroRef.heroid);
                if (refEntourage != null)
                {
                    return refEntourage.headIcon;
                }
            }
            return string.Empty;
        }
    }

    public int TaskNeedTime
    {
        get
        {
            return HeroRef == null ? 0 : HeroRef.time;
        }
    }

    public int TaskLeftTime
    {
        get
        {
            // The value comes from server data, not config; HeroDoingTaskWnd puts tasks where this
            // is 0 in its first display group.
            return serverData == null ? 0 : serverData.leftTime;
        }
    }

    public float LevelPercent
    {
        get
        {
            return HeroRef == null ? 0 : HeroRef.heroLevel;
        }
    }

    public float StarPercent
    {
        get
        {
            return HeroRef == null ? 0 : HeroRef.heroStar;
        }
    }
	
    public float NumPercent
    {
        get
        {
            return HeroRef == null ? 0 : HeroRef.numberofHero;
        }
    }
}
