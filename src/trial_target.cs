using st.net.NetBase;

/// <summary>
/// 试炼伤害目标. It has the fields of target_list (id, state) and nothing more: TrialFarmMng takes
/// the entries of pt_trial_target_d508.target_list "as trial_target" and hands them to
/// TrialHurtData(target_list).
/// </summary>
public class trial_target : target_list
{
}
