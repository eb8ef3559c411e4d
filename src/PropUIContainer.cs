/*
 * Shows the rows of refining properties. The four arrays match by index, so row i uses rows[i],
 * propLabs[i], recastLabs[i] and lockToggles[i]. AddProperty stores a copy of the list and fills
 * each row's current and result text. A click on any lock toggle raises OnProtectEvent, and the
 * listener then reads GetHadLockProp, which walks the toggles and the stored list together.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 洗练属性列表：第 i 行显示第 i 条随机属性(锁定开关、当前值、洗练结果)。
/// 切换锁定时调用 OnProtectEvent；GetHadLockProp 返回锁定行的属性 ID。
/// </summary>
public class PropUIContainer : MonoBehaviour
{
    public GameObject[] rows;
    public UILabel[] propLabs;
    public UILabel[] recastLabs;
    public UIToggle[] lockToggles;
    public System.Action OnProtectEvent;
    protected List<PropSinger> props = new List<PropSinger>();

    void Awake()
    {
        for (int i = 0; i < lockToggles.Length; i++)
        {
            UIEventListener.Get(lockToggles[i].gameObject).onClick = OnClickLock;
        }
    }

    public void AddProperty(List<PropSinger> _list)
    {
        // Because this is a copy, later edits to the caller's list cannot shift which ID
        // GetHadLockProp reports for a row.
        props = new List<PropSinger>(_list);
        for (int i = 0; i < rows.Length; i++)
        {
            // Rows past the list's end are hidden. Entries past rows.Length are never shown,
            // because the loop is bounded by the rows.
            bool show = i < props.Count;
            rows[i].SetActive(show);
            if (show)
            {
                propLabs[i].text = PropText(props[i].ID, props[i].rate);
                recastLabs[i].text = PropText(props[i].ReID, props[i].rate);
            }
        }
    }

    /// <summary> 属性名+数值(随星级加成)，没有配置时为空 </summary>
    protected string PropText(int _id, float _rate)
    {
        // An id of 0 or less skips the config lookup. An id with no config entry also returns an
        // empty string, so the label is blank.
        RandPropRef prop = _id > 0 ? ConfigMng.Instance.GetRandPropRef(_id) : null;
        if (prop == null)
        {
            return string.Empty;
        }
        // The shown value is base plus base × rate, rounded up. For example, propVal 50 with rate
        // 0.15 gives ceil(57.5) = 58.
        return ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)prop.propType) + "+" + Mathf.CeilToInt(prop.propVal * _rate + prop.propVal);
    }

    public List<int> GetHadLockProp()
    {
        List<int> list = new List<int>();
        // Bounded by both lengths, so toggles past the stored list are ignored. The current ID is
        // reported, not ReID.
        for (int i = 0; i < lockToggles.Length && i < props.Count; i++)
        {
            if (lockToggles[i].value)
            {
                list.Add(props[i].ID);
            }
        }
        return list;
    }

    /// <summary>
    /// The clicked toggle is not passed on; listeners read the lock states themselves through
    /// GetHadLockProp.
    /// </summary>
    void OnClickLock(GameObject _go)
    {
        if (OnProtectEvent != null)
        {
            OnProtectEvent();
        }
    }
}
