/// <summary>
/// 场景层层级
/// </summary>
public enum LayerMaskType
{
	/// <summary>
	/// The values run 0 to 9 in order. BLOCK is 9.
	/// </summary>
	None = 0,                                               ////空
	NormalView = 1,                                         ////正常视野
	SceneAnimView = 2,                                      ////剧情动画摄像机
	MouseInput = 3,     //鼠标交互
	LightCast = 4,      //动态光照
	LogicMap = 5,       //逻辑地图
	ColorMap = 6,       //色块地图
	NGUI = 7,           //界面专属层级
	SCENE_ITEM = 8,
	BLOCK = 9           //阻挡专属层级
}
