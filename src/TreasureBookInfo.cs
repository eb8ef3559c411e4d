/*
 * Keeps one TreasureBookData per row of the growth-type table, built once in the constructor, and
 * applies server progress packets to them by matching ids. Over the categories whose function is
 * open, it sums target values into an objective fight value. The player's live fight value
 * measured against that sum picks one of five grade sprite names. Level text and fight values are
 * read from GameCenter.mainPlayerMng on every access.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TreasureBookInfo 
{
    protected List<TreasureBookData> dataList = new List<TreasureBookData>();
    public List<TreasureBookData> DataList
    {
        get
        {
            return this.dataList;
        }
    }
    public TreasureBookInfo()
    {
        InitTreasureBookData();
    }

    /// <summary>
    /// Each server entry is matched to the data whose type ref id equals its growth_bible_id.
    /// Unknown ids are logged and skipped, and when an id appears twice the later entry wins.
    /// </summary>
    public void UpdateDataList(pt_growth_bible_info_d178 _data)
    {
        for (int i = 0; i < _data.growth_bible_info.Count; i++)
        {
            if (dataList != null)
            {
                TreasureBookData tempData = dataList.Find((temp)=>{
                    return temp.CurGrowthTypeRef.id == _data.growth_bible_info[i].growth_bible_id;
                });
                if (tempData != null)
                {
                    tempData.UpdataSerData(_data.growth_bible_info[i]);
                }
                else
                {
                    Debug.LogError("找不到ID为" + _data.growth_bible_info[i].growth_bible_id + "的静态表配置");
                }
            }
        }
    }

    protected void InitTreasureBookData()
    {
        // Loads only while the list is empty, so a second call does not add duplicates.
        if (dataList.Count <= 0)
        {
            FDictionary refTable = ConfigMng.Instance.GetGrowthTypeRefTable();
            if (refTable != null)
            {
                foreach (object _value in refTable.Values)
                {
                    // Table values that are not GrowthTypeRef are skipped.
                    GrowthTypeRef tempRef = _value as GrowthTypeRef;
                    if (tempRef != null)
                    {
                        dataList.Add(new TreasureBookData(tempRef));
                    }
                }
            }
        }
    }

    /// <summary>
    /// 当前玩家战斗力
    /// </summary>
    public int MainPlayerFightValue
    {
        get
        {
            return GameCenter.mainPlayerMng.MainPlayerInfo == null ? 0 : GameCenter.mainPlayerMng.MainPlayerInfo.FightValue;
        }
    }

    /// <summary>
    /// 评定战斗力队阶
    /// </summary>
    public string FightValueGrade
    {
        // Bands of the rate: up to 0.2, above 0.2 up to 0.35, above 0.35 up to 0.5, above 0.5 up
        // to 0.6, and above 0.6. For example, a fight value of 4000 against a target of 10000
        // gives 0.4, the third band.
        get
        {
            string _gradePic = "Pic_czbd_a";
            if (FightValueGradeRate <= 0.2)
            {
                _gradePic = "Pic_czbd_d";
            }
            else if (FightValueGradeRate > 0.2 && FightValueGradeRate <= 0.35)
            {
                _gradePic = "Pic_czbd_c";
            }
            else if (FightValueGradeRate > 0.35 && FightValueGradeRate <= 0.5)
            {
                _gradePic = "Pic_czbd_b";
            }
            else if (FightValueGradeRate > 0.5 && FightValueGradeRate <= 0.6)
            {
                _gradePic = "Pic_czbd_a";
            }
            else if (FightValueGradeRate > 0.6)
            {
                _gradePic = "Pic_czbd_s";
            }
            return _gradePic;
        }
    }

    /// <summary>
    /// 战斗力目标值所占评分系数
    /// </summary>
    protected float FightValueGradeRate
    {
        // Divides the player's fight value by the summed targets of open categories and clamps the
        // result to 0 to 1. When that sum is 0, it returns 0.
        get
        {
            int curProcess = 0;
            float needProcess = 0;
            for (int i = 0; i < dataList.Count;i++)
            {
                if (dataList[i] != null && dataList[i].IsCurFucntionOpened)
                {
                    if (dataList[i].CurTreasureBookSerData != null)
                    {
                        curProcess += dataList[i].CurTreasureBookSerData.process;
                    }
                    needProcess += dataList[i].CurMaxProcessValue;
                }
            }
           
            return needProcess == 0 ? 0 : Mathf.Clamp01(MainPlayerFightValue / needProcess);
        }
    }

    /// <summary>
    /// 目标战斗力值
    /// </summary>
    public float ObjectiveFightValue
    {
        get
        {
            float fightValue = 0;
            for (int i = 0; i < dataList.Count; i++)
            {
                if (dataList[i] != null && dataList[i].IsCurFucntionOpened)
                {
                    fightValue += dataList[i].CurMaxProcessValue;
                }
            }

            return fightValue;
        }
    }

    /// <summary>
    /// With peak level 0 this is the plain level. Otherwise it is a fixed prefix followed by the
    /// peak level.
    /// </summary>
    public string CurMainPlayLv
    {
        get
        {
            int curLv = GameCenter.mainPlayerMng.MainPlayerInfo == null ? 0 : GameCenter.mainPlayerMng.MainPlayerInfo.Level;
            int curPeakLv = GameCenter.mainPlayerMng.MainPlayerInfo == null ? 0 : GameCenter.mainPlayerMng.MainPlayerInfo.PeakLv;
            if (curPeakLv == 0)
            {
                return curLv.ToString();
            }
            return "/dianfeng" + curPeakLv;
        }
    }

    /// <summary>
    /// With no open categories the target sum is 0, so any fight value of 0 or more counts as
    /// enough.
    /// </summary>
    public bool CurFightValueIsEnough
    {
        get
        {
            return MainPlayerFightValue >= ObjectiveFightValue;
        }
    }
}
