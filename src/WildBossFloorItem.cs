/*
 * A floor button: SetFloorItem stores the floor number and callback and shows the number on
 * floorLab. OnClick turns its toggle on and calls the callback with (floor, true); before
 * SetFloorItem is called, a click only sets the toggle.
 */
using UnityEngine;

/// <summary>
/// 野外首领之家的楼层按钮：显示第几层，点击时选中并让回调刷新该层(并选中该层第一个首领)。
/// </summary>
public class WildBossFloorItem : MonoBehaviour
{
    public UILabel floorLab;
    public UIToggle toggle;
    protected int floor;
    protected System.Action<int, bool> onSelect;

    public void SetFloorItem(int _floor, System.Action<int, bool> _callback)
    {
        floor = _floor;
        onSelect = _callback;
        if (floorLab != null)
        {
            floorLab.text = _floor.ToString();
        }
    }

    void OnClick(GameObject _go)
    {
        if (toggle != null)
        {
            toggle.value = true;
        }
        if (onSelect != null)
        {
            onSelect(floor, true);
        }
    }
}
