/*
 * Holds only GameObject references to the action buttons of an equipment tooltip; it has no
 * behaviour of its own.
 */
using UnityEngine;

/// <summary>
/// 装备提示框上的操作按钮
/// </summary>
public class EquipmentTooltip : MonoBehaviour
{
    public GameObject donate;       //捐献
    public GameObject leftButton;
    public GameObject rightButton;
    public GameObject middleButton;
    public GameObject accessButton; //获取途径
    public GameObject theFivethBtn;
    public GameObject takeGuildBox; //从公会仓库取出
}
