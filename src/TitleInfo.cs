/*
 * Holds one title's server state (id, whether it has been obtained, end time) in a TitleServerData
 * record and joins it with the title's static config, which TitleRef looks up by that id through
 * ConfigMng. Each of the three constructors fills the record differently: id only (not obtained,
 * end time 0), explicit values, or a network title_obj, which always counts as obtained. Most
 * config-backed properties dereference TitleRef without a null check. Only TitleHeight falls back
 * to a default when the config is missing.
 */
using st.net.NetBase;
using UnityEngine;
using System.Collections.Generic;

public class TitleServerData
{
    public int id; //头衔钟区分的id号
    public bool get; //此时表示是判断这个称号是否已经被领取
    public int endTime; //称号的结束时间点
}

public class TitleInfo
{
    TitleServerData titleData;
    TitlesRef titleRef;
    public TitleInfo(int id)
    {
        titleData = new TitleServerData();
        titleData.id = id;
        titleData.endTime = 0;
        titleData.get = false;
    }

    public TitleInfo(int id, int endTime, bool unlock)
    {
        titleData = new TitleServerData();
        titleData.id = id;
        titleData.endTime = endTime;
        titleData.get = unlock;
    }

    public TitleInfo(title_obj info)
    {
        titleData = new TitleServerData();
        titleData.id = info.title;
        titleData.endTime = (int)info.end_time;
        // A title_obj from the server is taken to mean the player already owns the title, so get
        // is set without reading any flag.
        titleData.get = true;
    }

    public TitlesRef TitleRef { 
        get
        {
            // The config is stored on the first non-null lookup. A null result is not stored, so
            // the lookup runs again on every later access.
            if (titleRef != null)
                return titleRef;
            titleRef = ConfigMng.Instance.GetTitlesRef(titleData.id);
            return titleRef;
        }
    }

    #region 属性
    /// <summary>
    /// 称号表中的id
    /// </summary>
    public int ID
    {
        get
        {
            return titleData.id;
        }
    }

    /// <summary>
    /// 称号倒计时的剩余时间
    /// </summary>
    public int SurplusTime
    {
        get
        {
            // Counts down against the main player's current time: with endTime 1000 and CurTime
            // 940 the result is 60. It goes negative once the end time has passed.
            return titleData.endTime - GameCenter.mainPlayerMng.CurTime; 
        }
    }

    /// <summary>
    /// 玩家是否已经获得称号
    /// </summary>
    public bool HadGot
    {
        get
        {
            return titleData.get; 
        }
    }

    /// <summary>
    /// 描述
    /// </summary>
    public string Describe
    {
        get 
        {
            return TitleRef.des;
        }
    }

    /// <summary>
    /// 名称
    /// </summary>
    public string Name
    {
        get
        {
            return TitleRef.name;
        }
    }

    /// <summary>
    /// 称号高度
    /// </summary>
    public float TitleHeight
    {
        get
        {
            // If the config is missing, a default height of 0.45 is used instead of throwing.
            return TitleRef != null ? TitleRef.titleHeight : 0.45f;
        }
    }
    /// <summary>
    /// 图标名称
    /// </summary>
    public string IconName
    {
        get
        {
           return  TitleRef.titleIcon;
        }
    }

    /// <summary>
    /// 称号属性列表
    /// </summary>
    public List<TitlesProp> PropList
    {
        get
        {
            return TitleRef.propList;
        }
    }

    public List<TitlesProp> PermanentPropList
    {
        get { return TitleRef.permanentPropValue; }
    }

    /// <summary>
    /// 是否展示在主界面
    /// </summary>
    public bool IsShowTitle
    {
        get 
        {
            // Only a config value of exactly 1 shows the title. Any other value hides it.
            return TitleRef.isShowTitle == 1 ? true : false;
        }
    }


    public TitleMng.TitleType TitleType
    {
        get
        {
            // The raw config number is cast straight to the enum, so it must match a
            // TitleMng.TitleType value.
            return (TitleMng.TitleType)TitleRef.type;
        }
    }
    #endregion

}
