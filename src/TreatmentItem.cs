/*
 * Drives a skill button and its cooldown display. FillInfo takes the cooldown length from the
 * skill's level config. If the server has confirmed the ability, it starts counting down from the
 * remaining time it reports. EnterCooling starts a full countdown. Update lowers CurTime every
 * frame, driving the mask fill and the seconds label, and resets once the countdown is almost
 * zero. DoSetSilent greys out the icon or restores it.
 */
using UnityEngine;

public class TreatmentItem : MonoBehaviour
{
    public UISpriteEx SkillIcon;
    public UISprite CoolingMask;
    public UILabel TimeLable;
    public float CoolingTime = 10; 
    public float CurTime;
    private bool isdown;
    private bool isCool;

    protected bool isMilitaryIcon;//此技能是否是军衔技能
    public bool IsMilitaryIcon
    {
        set { isMilitaryIcon = value; }
        get { return isMilitaryIcon; }
    }

    public bool IsDown
    {
        get { return isdown; }
        set { isdown = value; }
    }

    private SkillInfo skillInfo;
    private AbilityInstanceGroup ability;

    /// <summary>
    /// 让技能子项添加技能
    /// </summary>
    /// <param name="_info">技能信息</param>
    /// <param name="_ability">技能实例</param>
    public void FillInfo(SkillInfo _info, AbilityInstanceGroup _ability)
    {
        skillInfo = _info;
        ability = _ability;
        if (skillInfo == null)
        {
            return;
        }

        // For a skill of level 0, CoolingTime and CurTime keep their earlier values, and the
        // default CoolingTime is 10.
        if (skillInfo.SkillLv > 0)
        {
            CoolingTime = ConfigMng.Instance.GetSkillLvDataRef(ConfigMng.Instance.GetSkillRuneRef(_info.SkillCurRune).performanceID, _info.SkillLv).cd;
            // A server-confirmed ability resumes from its remaining cooldown and starts counting
            // at once. Otherwise CurTime is primed to the full length, and the countdown waits for
            // EnterCooling.
            if (ability.HasServerConfirm)
            {
                CurTime = ability.FixedRestCD;
                IsDown = true;
            }
            else
            {
                CurTime = CoolingTime;
            }
        }

        if (SkillIcon != null)
        {
            SkillIcon.spriteName = skillInfo.SkillIcon;
        }         
    }

    void Update()
    {
        // The countdown runs only while both the mask and the label are assigned. Without them,
        // CurTime is not reduced either.
        if (isdown&&CoolingMask!=null&&TimeLable!=null)
        {
            // On the first frame of a countdown the mask is shown full. The same frame then falls
            // into the branch below, which overwrites it with CurTime / CoolingTime. For example,
            // CoolingTime 10 with CurTime 4 gives a fill of 0.4.
            if (!isCool)
            {
                CoolingMask.gameObject.SetActive(true);
                TimeLable.gameObject.SetActive(true);
                TimeLable.text = Mathf.Round(CoolingTime).ToString();
                CoolingMask.fillAmount = 1;
                isCool = true;
            }

            if (isCool)
            {
                CoolingMask.fillAmount = CurTime / CoolingTime;
                CurTime -= Time.deltaTime;
                TimeLable.text = Mathf.Round(CurTime).ToString();
                // Stops at 0.01 seconds rather than at exactly 0. CurTime goes back to the full
                // length so the next EnterCooling starts a full countdown.
                if (CurTime <= 0.01f)
                {
                    isCool = false;
                    isdown = false;
                    CoolingMask.fillAmount = 0;
                    CoolingMask.gameObject.SetActive(false);
                    TimeLable.gameObject.SetActive(false);
                    CurTime = CoolingTime;
                }
            }
        }

    }
    //进入冷却
    public void EnterCooling()
    {
        IsDown = true;
    }
    //是否沉默
    public void DoSetSilent(bool isSilent)
    {
        if (SkillIcon!=null)
        {
           
                if (isSilent)
                {
                    SkillIcon.CurMaterialType = UISpriteEx.MaterialType.Gray;
                }
                else
                {
                    SkillIcon.CurMaterialType = UISpriteEx.MaterialType.normal;
                }
            
        }
    }
}
