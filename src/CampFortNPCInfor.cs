/*
 * Tracks one fort boss. Set records the monster ID and HP and copies name, camp and icon from the
 * monster config. It then classifies the boss against the defending camp from MyCampInfo. A boss
 * outside the defending camp is ATTACKLEADER. One in it is DEFENCELEADER if its ID is in
 * LeaderList, else DEFENCEGENERAL.
 */
using System.Collections.Generic;
using UnityEngine;

public class CampFortNPCInfor
{
    public enum BossType
    {
        ATTACKLEADER,//攻方领主
        DEFENCELEADER,//守方领主
        DEFENCEGENERAL//守方中立
    }
    /// <summary>
    /// NPC领主名
    /// </summary>
    string npcName;
    public List<int> LeaderList;

    public List<int> GeneralList;

    public BossType bossType;
    /// <summary>
    /// 最大血量
    /// </summary>
    private int maxHP;
    /// <summary>
    /// 当前血量
    /// </summary>
    private int curHP;
    /// <summary>
    /// 是否死亡
    /// </summary>
    bool isDead;
    /// <summary>
    /// 怪物ID
    /// </summary>
    int monsterID;
    /// <summary>
    /// 怪物阵营
    /// </summary>
    int monsterCamp;
    /// <summary>
    /// 怪物头像资源ID
    /// </summary>
    string res;

    /// <summary>
    /// Both lists start with two fixed monster IDs each.
    /// </summary>
    public CampFortNPCInfor()
    {
        LeaderList = new List<int>();
        GeneralList = new List<int>();
        LeaderList.Add(610005);
        LeaderList.Add(610006);
        GeneralList.Add(610003);
        GeneralList.Add(610004);
    }

    public string NpcName
    {
        get 
        {
            return this.npcName;
        }
    }

    public int MaxHP
    {
        get 
        { 
            return this.maxHP; 
        }
    }

    public int CurHP
    {
        get 
        { 
            return this.curHP; 
        }
        set
        {
            // Zero and negative inputs are stored as 0, so CurHP never goes below zero through
            // this setter.
            if (value <= 0)
            {
                this.curHP = 0;
                return;
            }
            this.curHP = value;
        }
    }

    public bool IsDead
    {
        get 
        { 
            // Recomputes from curHP on every read and caches the result in isDead. Any curHP of 0
            // or below counts as dead.
            return isDead = (curHP <= 0); 
        }
    }

    public int MonsterCamp
    {
        get
        {
            return this.monsterCamp;
        }
    }

    public string Res
    {
        get
        {
            return this.res;
        }
    }

    public int MonsterID
    {
        get
        {
            return this.monsterID;
        }
    }

    public void Set(int _monsterId, int _maxHP, int _curHP)
    {
        this.monsterID = _monsterId;
        this.maxHP = _maxHP;
        this.curHP = _curHP;
        MonsterRef monsterRef = ConfigMng.Instance.GetMonsterRef(monsterID);
        // When the lookup fails, the ID and HP are already stored, but name, camp, icon and
        // bossType keep their earlier values.
        if (monsterRef == null)
        {
            Debug.LogError("Method:Set---->monsterRef is null");
            return;
        }
        this.npcName = monsterRef.name;
        this.monsterCamp = monsterRef.camp;
        this.res = monsterRef.res;
        int defenCap = GameCenter.mainPlayerMng.campMng.MyCampInfo.DefCamp;
        if (this.monsterCamp == defenCap)
        {
            // Find returns 0 when no ID matches, because 0 is the default for int. So this test
            // holds only while LeaderList has no 0 entry. For example, an ID of 610005 is found
            // and gives DEFENCELEADER.
            bossType = LeaderList.Find(
                id =>
                {
                    return id == monsterID;
                }) != 0 ? BossType.DEFENCELEADER : BossType.DEFENCEGENERAL;
        }
        else
        {
            bossType = BossType.ATTACKLEADER;
        }
    }
}
