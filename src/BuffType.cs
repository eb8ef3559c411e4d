/// <summary>
/// NONE is 0 and values follow declaration order, up to PATH at 27.
/// </summary>
public enum BuffType
{
    NONE,      //无		
    ATTRIBUTE,     //属性加减	
    ATTRIBUTEPER,  //属性百分比加减	
    RECOVER,   //生命、魔法恢复值	
    RECOVERPER,//生命、魔法百分比恢复	
    /// <summary>
    /// Per-ten-thousand values, as here and in DMGREDUCEPER: 2500 means 25 percent.
    /// </summary>
    EXPINCREPER,//经验增加万分比	
    DMGREDUCE,  //伤害减免	
    DMGREDUCEPER,//伤害减免万分比	
    DMGABSORB ,//伤害免疫，吸收	
    THORN ,    //伤害反弹	
    COUNTER ,  //怒击，反击，反伤，在被击后给自己或对方附添加一个buff。	
    SHIELD,    //护盾	
    MANASHIELD,//魔力盾	未用
    LIFESTEAL, //生命偷取	
    INVIN,      //无敌状态	
    FORZEN,    //无敌冻结状态	
    UNDIE,     //免死状态	
    TAUNT,     //嘲讽状态	
    CONTROLIMMUNE,//控制类免疫	
    SCRIPT,    //脚本	
    ADDDMG ,   //增加伤害	
    WINDFURY,  //风怒	
    INVISIBLE, //隐身	
    MODELCHANGE,//变形	
    AOEDMG,     //AOE直接伤害 只用于技能Buff
    CONTROL, //控制
    UNBREAK,//无装备损害
    PATH,//寻路禁止
}
