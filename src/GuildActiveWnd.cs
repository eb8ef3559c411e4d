using UnityEngine;


/// <summary>
/// Guild activities sub-panel, one entry per key of the guild function table.
/// </summary>
public class GuildActiveWnd : SubWnd
{
    public UIGrid parent;
    public GuildNewFunctionUI item;
    private void Awake()
    {
        this.type = SubGUIType.GuildActive;
    }

    /// <summary>
    /// Clones the item template once for every table key each time the panel is enabled.
    /// </summary>
    private void OnEnable()
    {
        FDictionary dic = ConfigMng.Instance.GetGuildFunctionRefTable();
        foreach (int key in dic.Keys)
        {
            GuildNewFunctionUI temp = GuildNewFunctionUI.Instantiate(item);
            if (temp != null)
            {
                
            }
            if(key == 0)
            {

            }
        }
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
