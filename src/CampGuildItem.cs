/*
 * Fills one guild ranking row from a RankingInfo and clones new rows from a template row.
 */
using UnityEngine;

public class CampGuildItem : MonoBehaviour
{
    public UILabel rankLab;

    public UILabel guildNameLab;

    public UILabel ChairmanNameLab;

    public UILabel hornorLab;

    protected void Awake()
    {
        if (rankLab == null)
        {
            Debug.Log("预制 ranklab 为空");
        }
        if (guildNameLab == null)
        {
            Debug.Log("预制 guildNameLab 为空");
        }
        if (ChairmanNameLab == null)
        {
            Debug.Log("预制 ChairmanNameLab 为空");
        }
        if (hornorLab == null)
        {
            Debug.Log("预制 hornorLab 为空");
        }
    }

    /// <summary>
    /// The mapping does not follow the names. OtherName feeds the guild name label, RankName the
    /// chairman label and RankLev the honor label.
    /// </summary>
    public void SetData(RankingInfo _data)
    {
        if (rankLab != null)
        {
            rankLab.text = "[b]" + _data.Rank;
        }
        if (guildNameLab != null)
        {
            guildNameLab.text = "[b]" + _data.OtherName;
        }
        if (ChairmanNameLab != null)
        {
            ChairmanNameLab.text = "[b]" + _data.RankName;
        }
        if (hornorLab != null)
        {
            hornorLab.text = "[b]" + _data.RankLev;
        }
    }

    /// <summary>
    /// The clone is reparented, reset to the parent's origin at unit scale and forced active. A
    /// hidden template therefore still yields a visible row.
    /// </summary>
    public static CampGuildItem CreateNew(CampGuildItem _cloneUI, Transform _parent)
    {           
        CampGuildItem _item = Instantiate<CampGuildItem>(_cloneUI);
        _item.transform.parent = _parent;
        _item.transform.localPosition = Vector3.zero;
        _item.transform.localScale = Vector3.one;
        _item.gameObject.SetActive(true);
        return _item;
    }
}
