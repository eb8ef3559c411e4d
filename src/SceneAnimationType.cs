/// <summary>
/// 动画逻辑块类型
/// </summary>
public enum SceneAnimationType
{
	/// <summary>
	/// No member is numbered, so None is 0 and each later block is one more than the block before
	/// it. Inserting a member shifts every later block.
	/// </summary>
	None,					// 无
	AddInterActiveObj,		// 添加交互体
	DelInterActiveObj,		// 删除交互体
	ActorMove,				// 移动
	ActorAction,			// 动作
	ActorTransfer,			// 瞬移?!!!
	ActorExpression,		// 表情
	NPCDialog,				// NPC对话
	BubbleText,				// 气泡对话
	ActionEffect,			// 特效
	Flash,					// 闪烁
	AudioAction,			// 音效
	ArtistShow,				// 角色展示
	BackToScene,			// 退出剧情动画，回到场景
	ScreenChange,			// 黑白渐变屏幕
	CameraMove,				// 相机移动
	CameraShake,			// 相机震动
	OpenUI,					// 打开UI界面
	HoldOn,					// 等待停顿
	FilmFrame,				// 电影画幅
	LensBinding,			// 镜头绑定
	HiddenMonster,			// 隐藏怪物
	Translation,			// 色调转换
	StandbyState,			// 待机状态
	DigitalDisplay,			// 数值表现
	ActorDead,				// 死亡半透明
	ActionCycle,			// 循环动作
	BlackWhite,				// 黑白怪物变换
	FreeCamera,				// 自由视角
	DisplayUI,				// UI界面显示隐藏
	SingleClick,			// 点击事件监视器
	/// <summary>
	/// DoubleClick is 31, the last value.
	/// </summary>
	DoubleClick,			// 双击事件监视器
}
