/*
 * Fills one dungeon entry row from a GuildDungeonRef record: its name, recommended number, reset
 * text and a picture loaded through exResources. It then points the row's dungeonObj click at a
 * callback supplied by the caller, with the record stored as the listener parameter. CreateNew
 * loads a GUI prefab by path and parents it with zero local position and unit scale. It adds the
 * component if the prefab lacks it, then calls SetData.
 */
using UnityEngine;using System;

public class GuildNewDungeonUI :MonoBehaviour
{
    public UILabel dungeonName;
    public UILabel recommendNum;
    public UITexture pic;
    public UITimer timers;
    public GameObject noProgress;
    public UILabel resetLab;

    public GameObject dungeonObj;

    //初始化副本的信息
    public void SetData(GuildDungeonRef _refData, UIEventListener.VoidDelegate _callback)
    {
        // A null record leaves every label, the picture and the click binding exactly as they
        // were.
        if (_refData != null)
        {
            if (dungeonName != null)
            {
                dungeonName.text = _refData.teamCopyName;
            }
            if (recommendNum != null)
            {
                recommendNum.text = _refData.number.ToString();
            }
            if (resetLab != null)
            {
                resetLab.text = _refData.ronDays;
            }
            Texture texture = exResources.GetResource(ResourceType.TEXTURE, _refData.pic) as Texture;
            if (texture != null)
            {
                if (pic != null)
                {
                    pic.mainTexture = texture;
                }
            }
            else
            {
                Debug.LogError("找不到名为" + _refData.pic + "的图片预制");
            }
            // Removing the callback before adding it keeps repeated SetData calls on the same row
            // from stacking handlers, so one click fires the callback once.
            UIEventListener.Get(dungeonObj).onClick -= _callback;
            UIEventListener.Get(dungeonObj).onClick += _callback;
            // The click callback reads the record back from this parameter to learn which dungeon
            // was clicked, as RefreshDungeonItem in the window does.
            UIEventListener.Get(dungeonObj).parameter = _refData;
        }
    }

    /// <summary>
    /// 生成一个副本的物品
    /// </summary>
    public static GuildNewDungeonUI CreateNew(GuildDungeonRef _refData, Transform _parent, UIEventListener.VoidDelegate _callback)
    {
        GameObject newObj = null;
        UnityEngine.Object src = exResources.GetResource(ResourceType.GUI, "Dungeon/Single_Dungen");
        newObj = GameObject.Instantiate(src) as GameObject;
        newObj.transform.parent = _parent;
        newObj.SetActive(true);
        newObj.transform.localPosition = Vector3.zero;
        newObj.transform.localScale = Vector3.one;
        GuildNewDungeonUI script = newObj.GetComponent<GuildNewDungeonUI>();
        if (script == null)
        {
            script = newObj.AddComponent<GuildNewDungeonUI>();
        }
        script.SetData(_refData, _callback);
        src = null;
        return script;
    }


}
