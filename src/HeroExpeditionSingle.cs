/// <summary>
/// 远征/出租界面用的英雄数据：由随从信息生成，记录英雄 ID、等级、星级、战力和所有者。
/// </summary>
public class HeroExpeditionSingle
{
    public EntourageInfo enInfo;
    /// <summary> 英雄配置 ID </summary>
    public int heroID;
    public int heroLevel;
    public int starNum;
    public int fightValue;
    public ulong ownerID;

    /// <summary>
    /// Copies the hero's values at construction, so later changes to the EntourageInfo show only
    /// through enInfo, not through these number fields.
    /// </summary>
    public HeroExpeditionSingle(EntourageInfo _info)
    {
        enInfo = _info;
        heroID = _info.ConfigID;
        heroLevel = _info.CurLevel;
        starNum = _info.CurStarNum;
        fightValue = _info.FightValue;
        ownerID = _info.OwnerInstanceID;
    }
}
