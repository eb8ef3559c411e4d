/*
 * Unity component that only stores the equipment passed to Init.
 */
using UnityEngine;

/// <summary>
/// 熔炼炉:显示当前选中的装备
/// </summary>
public class PowerPot : MonoBehaviour
{
    protected EquipmentInfo curEquip;

    public void Init(EquipmentInfo _info)
    {
        curEquip = _info;
    }
}
