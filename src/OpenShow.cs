//翻牌方式
public enum OpenShow
{
	/// <summary>
	/// None is 0 and is the default flip.
	/// </summary>
	None = 0,   //平常翻牌
	Turn = 1    //特殊翻牌：武陵/奇遇/英雄mall
}
