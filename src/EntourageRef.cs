/*
 * Table asset of entourage definitions. Each row combines display data (name, intro, icons, model
 * scale and preview transform), the soul item and count it needs, skills, equipment and models,
 * two lists of property growth entries, and the speeds and ranges used for following and for PvE
 * and PvP fighting.
 */
using System.Collections.Generic;
using UnityEngine;

public class EntourageRefTable : AssetTable
{
	public List<EntourageRef> infoList = new List<EntourageRef>();
}
/// <summary>
/// Pairs one actor property tag with a growth value; both propList and showPropList of EntourageRef
/// hold these.
/// </summary>
[System.Serializable]
public class EntourageProp
{
    public ActorPropertyTag tag;
    public int growsValue;
}

//随从
[System.Serializable]
public class EntourageRef
{
    public int id;
    public int indexId;
    public int type;
    public string petname;
    public string petintro;
    public string pic;
    public string headIcon;
    public string res_name;
    public int showGs;
    public int needSoulId;
    public int needSoulNum;
    public int normalSkill;
    public List<int> skillList = new List<int>();
    public List<int> equipList = new List<int>();
    public List<int> modelList = new List<int>();
    public List<EntourageProp> propList = new List<EntourageProp>();
    public List<EntourageProp> showPropList = new List<EntourageProp>();
    public float modelScale;
    public float nameHeigiht;
    public Vector3 previewPostion;
    public Vector3 previewRotation;
    public float basemoveSpd;
    public float paceSpeed;
    public float followRange;
    public float stopRange;
    public float teleportRange;
    /// <summary>
    /// Attack and return ranges are kept apart for PvE and PvP, each with its own master value.
    /// </summary>
    public float pveAtkRange;
    public float pveMasterAtkRange;
    public float pveReturnRange;
    public float pvpAttackRange;
    public float pvpMasterAtkRange;
    public float pvpDefenseRange;
}
