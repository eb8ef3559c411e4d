/*
 * Sets one skill-stage icon from its performance row, using the normal material when _isGray is
 * true and the gray one otherwise.
 */
using System;
using UnityEngine;

public class NewSkillStage : MonoBehaviour
{
    public UISpriteEx sp;

    public void FillInfo(SkillPerformanceRef _data, bool _isCurChoose, bool _isGray, Action<int> _callBack)
    {
        if (_data != null && sp != null)
        {
            sp.spriteName = _data.skillIcon;
            if (_isGray)
            {
                sp.CurMaterialType = UISpriteEx.MaterialType.normal;
            }
            else
            {
                sp.CurMaterialType = UISpriteEx.MaterialType.Gray;
            }
        }
    }
}
