/*
 * Holds the player's overall achievement standing: the current level config, total points,
 * finished count and level experience. From these it derives the level name, icon, property text
 * and progress toward the next level using the config tables. The packet constructor maps the
 * server's level, points, count and experience, while the ID constructor only loads a level ref.
 * The next and maximum levels come from the level table, whose length is taken as the highest
 * level.
 */
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class AchieveTotalInfo
{
    public enum Type
    {
        None = 0,
        Challenge = 1,
        Collection = 2,
        Friends = 3,
        Power = 4,
        Special = 5,
        Endurance = 6,
    }
    public AchieveTotalInfo()
    {

    }
    public AchieveTotalInfo( pt_ret_total_achieve_e11b _data )
    {
        // A level of 0 or less leaves curAchieveLevelRef null, which the getters treat as level 0.
        if( _data.lev > 0 )
        {
            curAchieveLevelRef = ConfigMng.Instance.GetAchieveLevelRef(_data.lev);
            if( curAchieveLevelRef == null )
            {
                Debug.LogError("成就配置表有问题找王芳");
            }
        }
        curAchieveTotalDot = (int)_data.point;
        curAchieveIsFinishNum = _data.count;
        // Experience toward the next level adds the packet's exp and point; exp 40 and point 60
        // give 100.
        achieveLevelExp = (int)(_data.exp+_data.point);
    }
    public AchieveTotalInfo( int _id )
    {
        curAchieveLevelRef = ConfigMng.Instance.GetAchieveLevelRef( _id );
        if( curAchieveLevelRef == null )
        {
            Debug.LogError("成就配置表有问题找王芳");
        }
    }
    public int CurAchieveLevel
    {
        get
        {
            return curAchieveLevelRef == null ? 0 : curAchieveLevelRef.level;
        }
    }
    public string AchieveLevel
    {
        get
        {
            return curAchieveLevelRef == null ? "0" : CurAchieveLevel.ToString();
        }
    }
    public string AchieveName
    {
        get
        {
            return curAchieveLevelRef == null ? string.Empty : curAchieveLevelRef.achieveLevelName;
        }
    }
    public string AchieveLevelIcon
    {
        get
        {
            return curAchieveLevelRef == null ? string.Empty : curAchieveLevelRef.achieveIcon;
        }
    }
    public string AchieveLevelProp
    {
        get
        {
            if (curAchieveLevelRef != null)
            {
                List<EntourageProp> dataList = curAchieveLevelRef.achieveProp;
                string text = string.Empty;
                // Each property becomes one line: the stats name followed directly by the value,
                // with no separator.
                for (int i = 0; i < dataList.Count; i++)
                {
                    string key = ConfigMng.Instance.GetAttributeTypeRef(dataList[i].tag).stats;
                    if (key == string.Empty)
                    {
                        Debug.LogError("成就配置表有问题找王芳");
                    }
                    string value = dataList[i].growsValue.ToString();
                    text += key + value + "\n";
                }
                return text;
            }
            return string.Empty;
        }
    }
    public int curAchieveTotalDot = 0;
    public int curAchieveIsFinishNum = 0;
    protected int achieveLevelExp = 0;
    public float CurAchieveLevelExpProcessRate
    {
        get
        {
            if (NextAchieveLevelRef != null)
            {
                // 100 experience toward a next level needing 250 points gives 0.4; with no next
                // level the bar is full.
                return Mathf.Clamp01((float)achieveLevelExp / (float)NextAchieveLevelRef.achievePoint);
            }
            return 1;
        }
    }
    public string CurAchieveLevelExpProcess
    {
        get
        {
            if (NextAchieveLevelRef != null)
            {
                int cur = 0;
                cur = Mathf.Clamp(cur, achieveLevelExp, NextAchieveLevelRef.achievePoint);
                return cur + "/" + NextAchieveLevelRef.achievePoint;
            }
            // With no next level, the text shows the current level's points over themselves.
            return curAchieveLevelRef.achievePoint + "/" + curAchieveLevelRef.achievePoint;
        }
    }
    
    public string CurAchieveIsFinishNum
    {
        get
        {
            int totAchieveNum = ConfigMng.Instance.GetAchievementRefTablesLenth();
            if( totAchieveNum == -1 )
            {
                Debug.LogError("成就配置表有问题找王芳");
            }
            // The total is the achievement table length, and a -1 from the lookup is logged but
            // still shown.
            return curAchieveIsFinishNum + "/" + totAchieveNum;
        }
    }
    public AchieveLevelRef NextAchieveLevelRef
    {
        get
        {
            int maxAchieveLevel = MaxAchieveLevel;
            // With no current level the next level is 1, otherwise it is current + 1; anything
            // past the table length gives null, such as level 5 in a 5-entry table.
            int res = curAchieveLevelRef == null ? 1 : curAchieveLevelRef.level + 1;
            if( res <= maxAchieveLevel )
            {
                if( ConfigMng.Instance.GetAchieveLevelRef(res) == null )
                {
                    Debug.LogError("成就配置表有问题找王芳");
                }
                return ConfigMng.Instance.GetAchieveLevelRef(res);
            }
            return null;
        }
    }

    public int MaxAchieveLevel
    {
        get
        {
            if( ConfigMng.Instance.GetAchieveLevelRefTableLenth() == -1 )
            {
                Debug.LogError("成就配置表有问题找王芳");
            }
            return ConfigMng.Instance.GetAchieveLevelRefTableLenth();
        }
    }
    public string CurAchieveDes
    {
        get
        {
            // Level 0 shows just "0"; higher levels show the level name, a newline, and then the
            // property lines.
            return CurAchieveLevel > 0 ? AchieveName + "\n" + AchieveLevelProp : AchieveLevel;
        }
    }
    public AchieveLevelRef curAchieveLevelRef = null;
    protected int MaxAchiveDot
    {
        get
        {
            return curAchieveLevelRef == null ? -1 : curAchieveLevelRef.achievePoint;
        }
    }
}
