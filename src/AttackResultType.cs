public enum AttackResultType
{
    /// <summary>
    /// Values follow declaration order and match the trailing numbers 0 to 3.
    /// </summary>
    ATT_SORT_NARMAL     ,//		0	正常攻击
    ATT_SORT_DODGE      ,//		1	闪避
    ATT_SORT_CRIT       ,//		2	暴击
    ATT_SORT_HIGHDEF    ,//		3	高抗性
};
