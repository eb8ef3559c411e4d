/// <summary>
/// The values run 0 to 36 with no gaps. None is the default.
/// </summary>
public enum ItemActionType
{
	None = 0,
	TryToUse = 1,       	// 向服务器发送请求使用该物品
	TryTakeOff = 2,     	// 向服务器发送请求卸下该装备
	TryPreviewEquip = 3,	//  穿上角色身上已经存在的装备
	TryToDestory = 4,   	// 发送了摧毁物品的请求
	SureToDestory = 5,  	// 防止玩家误操作，需要弹窗确认之后，才能真正的摧毁物品
	NormalLeft = 6,
	NormalMiddle = 7,
	NormalRight = 8,
	ChangeCosmeticState = 9, // 改变了时装的状态，，
	MallBuy = 10,//普通商城购买
	HonorMallBuy = 11,//荣誉商城
	SpecialBuy = 12,//神秘商店
	StoreBuy = 13,//工会商店
	StoreSell = 14,//工会商店回收
	SelectAdd = 15,//添加（副本秘密商店选择）
	ReplaceThis = 16,//替换当前物资(同上)
	AuctionBuy = 17,//拍卖市场 商品购买
	AuctionRetrieve = 18,//拍卖市场 商品撤回
	AuctionHore = 19,//拍卖市场 香烛奉献
	UseBetter = 20,//卡牌替换
	AuctionQuickSell = 21,//一键上架
	QuitEquip = 22,//装备 卸载
	StrengEquipment = 23,//装备直接强化
	Inlay = 24,//装备镶嵌
	UpGrade = 25,//装备进阶
	TryToDecompose = 26,//装备分解
	Harvest = 27,//灭魂之戒收取怪物物品
	TreasureDecompose = 28,//宝物分解
	ShowDetails = 29,//显示详情
	Recircle = 30,//回收
	UseBatch = 31,//使用一组（如时装盒子，可以一次使用几个时装
	TryGoToNpc = 32,//自动寻路到该物品投放所对应的Npc
	Compose = 33,//合成
	Donate = 34,//捐献
	MagicStone = 35,//魔能石
	Market = 36,//市场
}
