public enum FlagGrab
{
    /// <summary>
    /// Lost is 0 and so the default value.
    /// </summary>
    Lost,//        0   //flag未被抢夺
    Got//           1   //flag有被抢夺
}
