/*
 * Shows one server page tab whose label is the page number in bold; a click passes that number to
 * the callback. CreateNew builds a tab from the "Login/Single_serverZone" prefab under a parent
 * with the same reset of local position and scale and the same component check.
 */
using System;
using UnityEngine;

public class ServerPageItem : MonoBehaviour
{
    public UILabel pageLab;
    public void SetData(int _page, Action<int> _callback)
    {
        pageLab.text = "[b]" + _page;

        UIEventListener.Get(this.gameObject).onClick = delegate (GameObject x)
        {
            if (_callback != null)
            {
                _callback(_page);
            }
        };
    }

    public static ServerPageItem CreateNew(Transform _parent)
    {
        GameObject _go = null;

        UnityEngine.Object _object = exResources.GetResource(ResourceType.GUI, "Login/Single_serverZone");
        _go = Instantiate(_object) as GameObject;
        _object = null;

        _go.transform.parent = _parent;
        _go.SetActive(true);
        _go.transform.localPosition = Vector3.zero;
        _go.transform.localScale = Vector3.one;

        ServerPageItem _cell = _go.GetComponent<ServerPageItem>();
        if (_cell == null)
        {
            _cell = _go.AddComponent<ServerPageItem>();
        }

        return _cell;
    }
}
