public enum SearchTaskType
{
	/// <summary>
	/// None is 0 and is the default.
	/// </summary>
	None = 0,
	Doing = 1,			// 正在进行
	Finish = 2,			// 完成
}
