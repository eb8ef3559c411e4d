/*
 * Sets up one point marker from config entries. SetPoint decides whether the sprite shows, which
 * entry's colour it takes, and whether the light object is on; nothing is stored between calls.
 */
using UnityEngine;

public class PointItem : MonoBehaviour {

    public UISprite showGo;

    public GameObject lightGo;

    public UIFxAutoActive effect;
    public void SetPoint(YuanGodRef _data, YuanGodRef _lastData, bool _needShow, bool _needShowLight)
    {
        if(_data != null)
        {
            bool showItem = _data.colorId == 1 ? _needShow : true;//如果是第一个（蓝色代表红点的颜色）则看是否显示，否则显示   
            if (showGo != null)
            {
                showGo.gameObject.SetActive(showItem);
            }
            if(showItem)
            {
                // When _needShow is false, the sprite keeps the previous entry's colour, or its
                // current colour if there is no previous entry.
                if(_needShow)
                {
                    showGo.color = _data.color;
                }
                else
                {
                    if(_lastData != null)
                    {
                        showGo.color = _lastData.color;
                    }
                }
            }

            if(lightGo != null)
            {
                lightGo.SetActive(_needShowLight);
            }
            
        }
    }
}
