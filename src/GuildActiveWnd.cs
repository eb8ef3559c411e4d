/*
 * Each time the panel is enabled, it makes one clone of the function item for each key in the
 * guild function config table. It destroys the clones again when the panel is disabled, so the
 * clone list holds objects only while the panel is active.
 */
using System.Collections.Generic;
using UnityEngine;


public class GuildActiveWnd : SubWnd
{
    public UIGrid parent;
    public GuildNewFunctionUI item;
    private List<GuildNewFunctionUI> clones = new List<GuildNewFunctionUI>();
    private void Awake()
    {
        this.type = SubGUIType.GuildActive;
    }

    private void OnEnable()
    {
        FDictionary dic = ConfigMng.Instance.GetGuildFunctionRefTable();
        // One clone of item is made per table key, and the clone is neither parented nor filled
        // here.
        foreach (int key in dic.Keys)
        {
            GuildNewFunctionUI temp = GuildNewFunctionUI.Instantiate(item);
            if (temp != null)
            {
                clones.Add(temp);
            }
            if(key == 0)
            {

            }
        }
    }
    private void OnDisable()
    {
        // Destroying each clone and clearing the list lets the next OnEnable start from an empty
        // list.
        for (int i = 0; i < clones.Count; i++)
        {
            if (clones[i] != null)
            {
                UnityEngine.Object.Destroy(clones[i].gameObject);
            }
        }
        clones.Clear();
    }
    private void Refresh()
    {

    }

    private void OnGuildRedBag()
    {

    }
    private void OnGuildStore()
    {

    }
    private void OnGuildRank()
    {

    }
    private void OnGuilTask()
    {

    }

}
