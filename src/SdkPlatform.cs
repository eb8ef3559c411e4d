public enum SdkPlatform
{
	/// <summary>
	/// UnKown is 0 and is the default. IOS is 6.
	/// </summary>
	UnKown,//未知平台(电脑端)
	f360,//360手机
	XiaoMi,//小米手机
	UC,//UC手机
	DangLe,
	YiDong,//移动手机
	IOS, // ios平台
}
