/*
 * Window that shows queued description strings one at a time in a label.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class CGWnd : GUIBase
{
    public UILabel DescLabel;
    protected Queue<string> descList = new Queue<string>();
    void Awake()
    {
        layer = GUIZLayer.NORMALWINDOW;
        mutualExclusion = true;
        DescLabel.text = string.Empty;
    }


    #region btn
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

    #endregion

    public void PushDesc(string desc)
    {
        descList.Enqueue(desc);
    }
    /// <summary>
    /// Each call shows the next queued string; with an empty queue the label keeps its current
    /// text.
    /// </summary>
    public void show()
    {
        if (descList.Count > 0)
        {
            DescLabel.text = descList.Dequeue();
        }
    }
}
