public enum MasteryActionType
{
	//请求全部修为数据
	AskForAllData = 9,
	//请求升级修为
	AskForUPgrade = 10
}
