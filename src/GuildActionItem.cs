/*
 * Binds a click on this object to a given callback, replacing any earlier handler. A null callback
 * makes clicks do nothing.
 */
using UnityEngine;
using System;

public class GuildActionItem : MonoBehaviour
{
    public UILabel actionName;
    public UISprite icon;

    public void Set(Action callBack)
    {
        UIEventListener.Get(this.gameObject).onClick = (x) =>
        {
            if (callBack != null)
            {
                callBack();
            }
        };
    }
}
