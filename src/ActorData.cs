/*
 * Plain holder for an actor's server state: instance ID, profession or config ID, camp, direction,
 * start position, experience, looks, sex, displayed equipment IDs, base values and combat
 * properties by tag, and gems by slot and hole. ActorInfo reads these fields and returns 0 for a
 * missing tag. The three-argument constructor builds a cutscene actor.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色的服务器数据实体（各种玩家、怪物、随从、宠物、坐骑数据的基类）。
/// 基础数值放在 baseValueDic，战斗属性放在 propertyValueDic。
/// </summary>
public class ActorData
{
    public ulong serverInstanceID;
    /// <summary>职业，怪物/NPC/宠物等为配置类型ID</summary>
    public int prof;
    public int camp;
    public int dir;
    public float startPosX;
    public float startPosY;
    public float startPosZ;
    public ulong curExp;
    /// <summary>时装外观</summary>
    public int cosmeticID;
    public int magicId;
    public int starCount;
    public int wingID;
    public int wingSkinID;
    public int angelSwordLev;
    public bool isInFight;
    /// <summary>
    /// Sex defaults to Male unless the cutscene constructor sets it.
    /// </summary>
    public CharSex sex = CharSex.Male;
    /// <summary>身上显示的装备（配置ID）</summary>
    public List<int> equipTypeList = new List<int>();
    public Dictionary<ActorBaseTag, int> baseValueDic = new Dictionary<ActorBaseTag, int>();
    public Dictionary<ActorPropertyTag, int> propertyValueDic = new Dictionary<ActorPropertyTag, int>();
    /// <summary>按装备部位、孔位记录的宝石</summary>
    public Dictionary<int, Dictionary<int, GemInfo>> otherGemIntoDic = new Dictionary<int, Dictionary<int, GemInfo>>();

    public ActorData()
    {
    }

    /// <summary>
    /// 剧情（CG）里用的角色：只有配置ID、装备和性别
    /// </summary>
    public ActorData(int _configID, int[] _equipArray, CharSex _sex)
    {
        prof = _configID;
        sex = _sex;
        if (_equipArray != null)
        {
            for (int i = 0; i < _equipArray.Length; i++)
            {
                // Only positive IDs are kept. For example, {1001, 0, -1, 2002} gives [1001, 2002];
                // a null array leaves the list empty.
                if (_equipArray[i] > 0) equipTypeList.Add(_equipArray[i]);
            }
        }
    }
}
