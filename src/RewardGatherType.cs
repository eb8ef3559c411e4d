/// <summary>
/// 领取奖励的途径
/// </summary>
public enum RewardGatherType
{
	/// <summary>
	/// No member is numbered, so Online_Reward is 0 and ActiveNum_Reward is 7.
	/// </summary>
	Online_Reward, //在线奖励
	Login_Reward, //登录奖励
	Power_Reward, //战力奖励
	Newbie_Reward, //新手奖励
	Offline_Reward, //离线奖励
	FirstCharge_Reward, //首充奖励
	VIPLevel_Reward, //VIP等级奖励
	ActiveNum_Reward, //活跃值奖励
}
