/*
 * Builds one row of the line-switch list from a prefab and fills it with a line's ID and player
 * count, wiring a click callback that gets the line's data through the listener parameter.
 */
using UnityEngine;

public class ChangeLineUI :MonoBehaviour
{
    #region NGUI控件

    public UILabel line;
    public GameObject curLine;
    public UILabel peopleNum;
    public GameObject lineObj;

    #endregion

    public void SetData(ChangeLineInfo _info, UIEventListener.VoidDelegate _callback)
    {
        line.text = "[b]"+_info.LineID.ToString();
        // A player count of exactly 9999 shows the curLine marker in place of a number.
        if (_info.LinePlayerNum == 9999)
        {
            curLine.SetActive(true);
            peopleNum.gameObject.SetActive(false);
        }
        else
        {
            curLine.SetActive(false);
            peopleNum.gameObject.SetActive(true);
            peopleNum.text = "[b]" + _info.LinePlayerNum.ToString();
        }
        // Removing before adding keeps one copy of the callback when a reused row is filled again.
        UIEventListener.Get(lineObj).onClick -= _callback;
        UIEventListener.Get(lineObj).onClick += _callback;
        // The click handler reads this line info back from the parameter.
        UIEventListener.Get(lineObj).parameter = _info;
    }

    public static ChangeLineUI CreateNew(ChangeLineInfo _info, Transform _parent, UIEventListener.VoidDelegate _callback)
    {
        GameObject gameObject = null;

        Object obj = exResources.GetResource(ResourceType.GUI, "Scene_map/Single_channel");

        gameObject = Object.Instantiate(obj) as GameObject;

        gameObject.transform.parent = _parent;

        obj = null;

        gameObject.SetActive(true);

        gameObject.transform.localPosition = Vector3.zero;

        gameObject.transform.localScale = Vector3.one;

        ChangeLineUI _nextLine = gameObject.GetComponent<ChangeLineUI>();

        // The prefab may lack the component, in which case it is added so SetData can run.
        if (_nextLine == null)
        {
            _nextLine = gameObject.AddComponent<ChangeLineUI>();
        }

        _nextLine.SetData(_info, _callback);

        return _nextLine;
    }

}
