/// <summary>
/// Request action codes (the action field of pt_action_*). No caller shows the numbers; the group has its own block (9201-9207), members in order, so no two requests share a number on one message.
/// </summary>
public enum RequestType
{
    GetMasteryInfo = 9201,
    UpMastery = 9202,
    MysteryStoreData = 9203,
    MysteryStoreClose = 9204,
    ReqBuyGoods = 9205,
    ReqGetMyGoods = 9206,
    ReqTakeBackGoods = 9207,
}
