/// <summary>
/// Request action codes (the action field of pt_action_*). No caller shows the numbers; they are numbered in order.
/// </summary>
public enum RequestType
{
    GetMasteryInfo = 1,
    UpMastery = 2,
    MysteryStoreData = 3,
    MysteryStoreClose = 4,
    ReqBuyGoods = 5,
    ReqGetMyGoods = 6,
    ReqTakeBackGoods = 7,
}
