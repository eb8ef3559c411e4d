/*
 * Row widget for the guild invite list: CreatNew reuses or clones row objects under a parent,
 * Refresh binds one invite to the row, and the two buttons, wired once in Awake, act on the bound
 * invite through the guild manager.
 */
using UnityEngine;

/// <summary>
/// 公会邀请列表的一行：显示邀请人；接受时向服务器回复邀请，接受或忽略后从邀请列表移除。
/// </summary>
public class GuildeInviteSingleUI : MonoBehaviour
{
    public UILabel nameLab;
    public GameObject acceptBtn;
    public GameObject ignoreBtn;
    protected GuildeInvitedData data;

    /// <summary> 复用 _parent 下第 _index 个子物体，没有时复制第一个子物体 </summary>
    public static GuildeInviteSingleUI CreatNew(GameObject _parent, int _index)
    {
        Transform parent = _parent.transform;
        // The first child serves as the clone template, so an empty parent yields null.
        if (parent.childCount == 0)
        {
            return null;
        }
        if (_index < parent.childCount)
        {
            return parent.GetChild(_index).GetComponent<GuildeInviteSingleUI>();
        }
        // Any index at or past the child count clones exactly one new row; e.g. 3 children and
        // index 3 add a fourth row.
        GameObject go = Instantiate(parent.GetChild(0).gameObject) as GameObject;
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        return go.GetComponent<GuildeInviteSingleUI>();
    }

    void Awake()
    {
        if (acceptBtn != null)
        {
            UIEventListener.Get(acceptBtn).onClick = OnClickAccept;
        }
        if (ignoreBtn != null)
        {
            UIEventListener.Get(ignoreBtn).onClick = OnClickIgnore;
        }
    }

    public void Refresh(GuildeInvitedData _data)
    {
        data = _data;
        if (nameLab != null)
        {
            nameLab.text = _data.UserName;
        }
    }

    /// <summary> 邀请只带邀请人名字，以它回复公会邀请 </summary>
    void OnClickAccept(GameObject _go)
    {
        // data stays null until Refresh has run, so clicks before that do nothing.
        if (data != null)
        {
            GameCenter.guildMng.C2S_RequireJoinUs(GuildAction.RequireJoinGuilde, data.UserName);
            // The invite is handed to UpdateInvitedData only after the join reply has been sent.
            GameCenter.guildMng.UpdateInvitedData(data);
        }
    }

    void OnClickIgnore(GameObject _go)
    {
        if (data != null)
        {
            GameCenter.guildMng.UpdateInvitedData(data);
        }
    }
}
