public enum ActorPropertyTag
{
    STR = 1,        //物理攻击
    AGI,        //速度
    STA,        //体力
    INT,        //法术攻击
    SPI,        //急速
    /// <summary>
    /// Derived stats restart at 101; FIRSTAID ends this run at 120.
    /// </summary>
    ATK = 101,//攻击力
    DEF,        //物理防御
    DEFIGNORE,  //无视防御
    HPLIMIT,    //血量上限,
    MPLIMIT,    //魔量上限,
    CRI,        //暴击值,
    CRIDMG,     //暴击伤害,
    TOUGH,      //韧性,
    HIT,        //命中值
    DOD,        //闪避值
    CD,         //回复速度,
    DMGRATE,    //伤害比例
    DMGDOWNRATE, //降伤比例,
    BLOCKRATE,  //格挡比例,
    BLOCKDMGDOWNRATE, //格挡减免比例,
    REALDMG, //真实伤害,
    STIFLE, //抵抗僵直
    LONGSUFFERING, //吃伤害
    MOVESPD, //移速
    FIRSTAID, //急救

    FIGHTVALUE = 210,    //战斗力，
    /// <summary>
    /// LONG_SUFFERING follows TOTAL at 312, so a range capped by TOTAL leaves it out.
    /// </summary>
    TOTAL = 311,
    LONG_SUFFERING ,
};
