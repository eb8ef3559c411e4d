/*
 * Fills one inscription entry's labels from a UIInfo, skipping any label or lock object left
 * unassigned.
 */
using UnityEngine;

/// <summary>
/// 铭文页里的一个铭文：名字、等级、说明，等级为0时显示未解锁
/// </summary>
public class SkillInscriptionUI : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel levLabel;
    public UILabel desLabel;
    public GameObject lockObj;

    public void Init(SkillInscriptionInfo.UIInfo _info, SkillInfo _skillInfo)
    {
        if (nameLabel != null) nameLabel.text = _info.CurRef.name;
        if (levLabel != null) levLabel.text = _info.Lev.ToString();
        if (desLabel != null) desLabel.text = _info.CurRef.text;
        // The lock marker shows for level 0 or below, which includes inscriptions that have no
        // level entry.
        if (lockObj != null) lockObj.SetActive(_info.Lev <= 0);
    }
}
