/*
 * Shows an entourage's maximum HP and a two-column list of attribute names and values. UpdataInfo
 * stores the info and subscribes Refresh to its state-update event, OnOpen calls Refresh, and
 * unbinding in HandEvent removes the subscription. While bound, the labels therefore follow later
 * state changes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Random = UnityEngine.Random;

public class EntouragePropWnd : SubWnd
{
    public UILabel HPLabel;
    public UILabel propList;
    public UILabel propValueList;

    protected EntourageInfo curEntourageInfo = null;

    public EntouragePropWnd() { }

    void Awake()
    {

    }

    /// <summary>
    /// 更新信息
    /// </summary>
    public void UpdataInfo(EntourageInfo _info)
    {
        // A null argument keeps the info stored earlier, so the subscription below may rebind that
        // older info.
        if (_info != null)
        {
            curEntourageInfo = _info;
        }
        else
        {
            Debug.Log("EntourageBriefWnd:  _info 为空");
        }

        if(curEntourageInfo != null)
        {
            // Removing before adding keeps Refresh subscribed only once when the same info is
            // passed again.
            curEntourageInfo.OnStateUpdata -= Refresh;
            curEntourageInfo.OnStateUpdata += Refresh;
        }

    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
        }
        else
        {
            if (curEntourageInfo != null)
                curEntourageInfo.OnStateUpdata -= Refresh;
        }
    }

    /// <summary>
    /// 刷新当前状态
    /// </summary>
    void Refresh()
    {
        StringBuilder _firstBuilder = new StringBuilder(512);
        StringBuilder _secondBuilder = new StringBuilder(512);

        HPLabel.text = "[b]" + curEntourageInfo.MaxHP.ToString();

        // Names and values go into separate builders, one line per pair, so row n of propList
        // lines up with row n of propValueList.
        foreach (KeyValuePair<ActorPropertyTag, int> _pair in curEntourageInfo.PropList)
        {
            string _typeName = ConfigMng.Instance.GetAttributeTypeName(_pair.Key);
            _firstBuilder.Append(_typeName);
            _firstBuilder.Append("\n");

            _secondBuilder.Append(_pair.Value.ToString());
            _secondBuilder.Append("\n");
        }

        propList.text = "[b]" + _firstBuilder.ToString();
        propValueList.text = "[b]" + _secondBuilder.ToString();
    }
} 
