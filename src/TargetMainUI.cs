/*
 * Draws one day tile in the seven-target list. SetData shows the day number and reward icon and
 * greys the tile, with its collider disabled, until the server day count reaches that day. It also
 * shows the claimed marker and wires the click to the caller's callback, with the day config as
 * the listener parameter. The red point follows the manager's red point list, both on SetData and
 * on each red point event while the tile is enabled.
 */
using UnityEngine;

/// <summary>
/// 七日目的大格子
/// </summary>
public class TargetMainUI : MonoBehaviour
{
    public GameObject redPoint;
    public UISpriteEx bgSpEx;
    public GameObject hasObj;
    public UILabel openLab;
    public UISpriteEx rewardIcon;
    private SevenTargetInfo curInfo;
    void OnEnable()
    {
        GameCenter.sevenTargetMng.OnTargetRedPointEvent += RefreshRedPoint;
    }
    void OnDisable()
    {
        GameCenter.sevenTargetMng.OnTargetRedPointEvent -= RefreshRedPoint;
    }
    /// <summary>
    /// 设置大类格子数据
    /// </summary>
    /// <param name="refData"></param>
    public void SetData(TargetMainRef refData, UIEventListener.VoidDelegate _callback)
    {
        if (refData != null)
        {
            // Cached so later red point events check the same day record. It stays as fetched here
            // until the next SetData.
            curInfo = GameCenter.sevenTargetMng.GetSevenTargetInfoById(refData.id);
            //右侧文本
            if (openLab != null)
            {
                openLab.text = refData.days.ToString();
                rewardIcon.spriteName = ConfigMng.Instance.GetEquipmentRef(refData.ipmItem).item_res;
            }
            //是否本天解锁
            bool isOpen = GameCenter.sevenTargetMng.TargetDays >= refData.days;//开服天数
            if (bgSpEx != null)
            {
                bgSpEx.CurMaterialType = (isOpen ? UISpriteEx.MaterialType.normal : UISpriteEx.MaterialType.Gray);
            }
            if (rewardIcon != null)
            {
                rewardIcon.CurMaterialType = (isOpen ? UISpriteEx.MaterialType.normal : UISpriteEx.MaterialType.Gray);
            }
            if (hasObj != null)
            {
                hasObj.SetActive(curInfo != null && curInfo.HasReceive);
            }
            BoxCollider box = GetComponent<BoxCollider>();
            if (box != null)
            {
                box.enabled = isOpen;
            }
            RefreshRedPoint();
            // Removing before adding keeps a single copy of the callback when SetData runs again
            // on a reused tile. The parameter carries the config to the callback.
            UIEventListener.Get(gameObject).onClick -= _callback;
            UIEventListener.Get(gameObject).onClick += _callback;
            UIEventListener.Get(gameObject).parameter = refData;
        }
    }
    public void RefreshRedPoint()
    {
        if (redPoint != null && curInfo != null)
        {
            // Shown when the manager's red point list holds this day's SevenID. With no cached
            // record, it is hidden.
            redPoint.SetActive(GameCenter.sevenTargetMng.redPointList.Contains(curInfo.SevenID));
        }
        else if (redPoint != null)
        {
            redPoint.SetActive(false);
        }
    }
    public static TargetMainUI CreateTargetMain(TargetMainRef refData,
        Transform _parent,
        UIEventListener.VoidDelegate _callback,
        GameObject _prefab)
    {
        GameObject item = null;
        item = GameObject.Instantiate(_prefab);
        item.transform.parent = _parent;
        item.SetActive(true);
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        TargetMainUI ui = item.GetComponent<TargetMainUI>();
        if (ui == null)
        {
            ui = item.AddComponent<TargetMainUI>();
        }
        ui.SetData(refData, _callback);
        return ui;
    }
}
