/// <summary>
/// VIP引导(pt_vip_out_time_or_popup_d530.vip_out_or_popup)
/// </summary>
public enum VipGuideType
{
    Experience = 1, //体验
    Expire = 2,     //过期
}
