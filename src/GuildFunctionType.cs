/// <summary>
/// Only Chairman is numbered. OpenWnd is 2 and OpenTask is 6.
/// </summary>
public enum GuildFunctionType
{
	Chairman = 1,	// 会长
	OpenWnd,		// 打开弹窗
	Receive,		// 领取
	OpenDungeon,    // 打开探索关卡
	OpenHero,       // 打开英雄求助界面
	OpenTask,       // 打开冒险任务界面
}
