/// <summary>
/// 锻造子功能(FunctionType.Forging 的步骤)
/// </summary>
public enum ForgingType
{
    STRENGTH = 1,   //强化
    HIGHLEVEL,      //升阶
    RECAST,         //洗练
    INLAY,          //镶嵌
    GEMINTO,        //宝石
}
