/*
 * Shows one ring's icon, marks it when its id equals the equipped id, and passes its config to the
 * given callback on click; a null ring leaves the cell unchanged.
 */
using System;
using UnityEngine;

public class RingItem : MonoBehaviour 
{
    public UISprite iconSp;

    public GameObject useGo;


    public void SetInfo(RingConfigRef _data, Action<RingConfigRef> _callBack)
    {
        if (_data != null)
        {
            if (iconSp != null)
            {
                iconSp.spriteName = _data.icon;
            }

            if (useGo != null)
            {
                useGo.SetActive(GameCenter.ringsMng.curEquId == _data.id);
            }

            if (_callBack != null)
            {
                UIEventListener.Get(gameObject).onClick = delegate(GameObject x)
                {
                    _callBack(_data);
                };
            }
        }
    }
}
