/*
 * Fills one guild row from a GuildData and wires its join button to a join request for that guild.
 * CreateNew clones the row prefab under a parent, so callers create a row and then call SetData on
 * it.
 */
using UnityEngine;

/// <summary>
/// One guild row of the guild list: name, level, members and chairman; the join button asks to join the guild.
/// </summary>
public class GuildListItem : MonoBehaviour
{
    public UILabel guildName;
    public UILabel guildLv;
    public UILabel memberNum;
    public UILabel chairmanName;
    public GameObject joinBtn;

    public void SetData(GuildData _data)
    {
        // The name label is required, while the level, member and chairman labels are optional;
        // "[b]" is NGUI bold markup.
        guildName.text = "[b]" + _data.guildName;
        if (guildLv != null)
        {
            guildLv.text = "[b]" + _data.guildLv;
        }
        if (memberNum != null)
        {
            memberNum.text = "[b]" + _data.memberAmount;
        }
        if (chairmanName != null)
        {
            chairmanName.text = "[b]" + _data.presidentName;
        }
        // Assigning onClick replaces any earlier handler, so calling SetData again on a reused row
        // does not stack join requests.
        UIEventListener.Get(joinBtn).onClick = (x) =>
        {
            GameCenter.guildMng.C2S_OneDataAsk(GuildAction.JOINGUILD, (ulong)_data.guildId);
        };
    }

    public static GuildListItem CreateNew(GuildListItem _prefab, Transform _parent)
    {
        GuildListItem item = Instantiate(_prefab) as GuildListItem;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        return item;
    }
}
