public enum PreviewConfigType
{
	/// <summary>
	/// Dialog is 0 and is the default.
	/// </summary>
	Dialog = 0,        //配置初始界面
	Task = 1,          //配置任务对话界面
}
