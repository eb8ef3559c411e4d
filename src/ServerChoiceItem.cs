/*
 * Draws one entry of a server list: the server name in bold and one status marker chosen by the
 * server's status. A click hands the server data to the callback. CreateNew builds a cell from a
 * GUI prefab under a parent and makes sure the component is present.
 */
using System;
using UnityEngine;

public class ServerChoiceItem : MonoBehaviour
{
    public UILabel nameLab;
    public GameObject emptyObj;
    public GameObject busyObj;
    public GameObject fullObj;
    public GameObject closeObj;
    public GameObject maintainObj;
    public GameObject introduceObj;
    public GameObject newObj;

    public void SetData(ServerChoiceData _data, Action<ServerChoiceData> _callback)
    {
        // Cells can be reused, so every marker is hidden first and at most one is shown; a status
        // not listed in the switch leaves all of them hidden.
        SetAllFalse();

        if (nameLab != null)
        {
            // "[b]" is the label's bold markup tag.
            nameLab.text = "[b]" + _data.serverName;
        }

        switch (_data.serverStatus)
        {
            case SeverStatusType.Empty:
                {
                    if (emptyObj != null)
                    {
                        emptyObj.SetActive(true);
                    }
                }
                break;

            case SeverStatusType.Busy:
                {
                    if (busyObj != null)
                    {
                        busyObj.SetActive(true);
                    }
                }
                break;

            case SeverStatusType.Full:
                {
                    if (fullObj != null)
                    {
                        fullObj.SetActive(true);
                    }
                }
                break;

            case SeverStatusType.Maintain:
                {
                    if (maintainObj != null)
                    {
                        maintainObj.SetActive(true);
                    }
                }
                break;

            case SeverStatusType.Close:
                {
                    if (closeObj != null)
                    {
                        closeObj.SetActive(true);
                    }
                }
                break;

            case SeverStatusType.New:
                {
                    if (newObj != null)
                    {
                        newObj.SetActive(true);
                    }
                }
                break;

            case SeverStatusType.Introduce:
                {
                    if (introduceObj != null)
                    {
                        introduceObj.SetActive(true);
                    }
                }
                break;
        }

        // The callback is checked for null when clicked, so a cell bound with no callback does
        // nothing.
        UIEventListener.Get(this.gameObject).onClick = delegate (GameObject x)
        {
            if (_callback != null)
            {
                _callback(_data);
            }
        };
    }

    private void SetAllFalse()
    {
        if (emptyObj != null)
            emptyObj.SetActive(false);
        if (busyObj != null)
            busyObj.SetActive(false);
        if (fullObj != null)
            fullObj.SetActive(false);
        if (closeObj != null)
            closeObj.SetActive(false);
        if (introduceObj != null)
            introduceObj.SetActive(false);
        if (maintainObj != null)
            maintainObj.SetActive(false);
        if (newObj != null)
            newObj.SetActive(false);
    }

    /// <summary>
    /// Loads the "Login/Single_server" prefab, instantiates it and puts it under _parent with zero
    /// local position and unit local scale.
    /// </summary>
    public static ServerChoiceItem CreateNew(Transform _parent)
    {
        GameObject _go = null;

        UnityEngine.Object _object = exResources.GetResource(ResourceType.GUI, "Login/Single_server");
        _go = Instantiate(_object) as GameObject;
        _object = null;

        // Setting transform.parent keeps the world position, so local position and scale are reset
        // afterwards to sit at the parent's origin.
        _go.transform.parent = _parent;
        _go.SetActive(true);
        _go.transform.localPosition = Vector3.zero;
        _go.transform.localScale = Vector3.one;

        ServerChoiceItem _cell = _go.GetComponent<ServerChoiceItem>();
        if (_cell == null)
        {
            // If the prefab has no ServerChoiceItem, one is added so the caller always gets a
            // component.
            _cell = _go.AddComponent<ServerChoiceItem>();
        }

        return _cell;
    }
}
