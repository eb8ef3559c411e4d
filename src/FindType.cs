public enum FindType
{
    /// <summary>
    /// None is 0; Diamond is 1, Coin 2.
    /// </summary>
    None,
    Diamond,	//钻石找回
    Coin,	//金币找回
}
