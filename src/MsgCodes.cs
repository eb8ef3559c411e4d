/// <summary>
/// Server message numbers; each is the hex suffix of the message class its handler reads.
/// </summary>
public static class MsgCodes
{
    public const int SkillInfoList = 0xd020;
    public const int SkillChange = 0xd021;
    public const int GotMallData = 0xd033;
    public const int MysteryStoreData = 0xd413;
    public const int SendAutionShopInfo = 0xd429;
    public const int SendMyGoods = 0xd42a;
}
