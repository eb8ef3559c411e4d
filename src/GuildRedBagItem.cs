/*
 * A list row for one guild red envelope. SetData copies the envelope's id, giver and description
 * into the row and shows exactly one of the grab button, the caught label or the out-of-catch
 * label. It also keeps the state flags and send time so the window's grid sort can order rows
 * without the data object. Clicking the grab button sends a grab request for this row's id and
 * then asks for the whole envelope list again.
 */
using UnityEngine;

public class GuildRedBagItem : MonoBehaviour {

    public UILabel senderOfRedBagLabel;
    public UILabel hasCachedLabel;
    public UILabel outOfCatchLabel;
    public UIButton redBagCatchButton;
    public UILabel RedBagDes;
    [HideInInspector]
    public int redBagState;
    public int RedBagId
    {
        get {
            return redBagId;
        }
    }
    private int redBagId;
    [HideInInspector]
    public bool available;
    [HideInInspector]
    public bool catched;
    [HideInInspector]
    public bool outofCatch;
    [HideInInspector]
    public int sendTime;

    public void SetData(GuildRedBagInfo _guildRedBagInfo)
    {
        if (_guildRedBagInfo==null)
        {
            Debug.LogError("Method----->SetData:_guildRedBagInfo is null");
            return;
        }
        // The window's stale-row check reads this id through RedBagId to match rows with the
        // current list.
        redBagId = _guildRedBagInfo.RedBagID;
        if (senderOfRedBagLabel!=null)
        {
            senderOfRedBagLabel.text = _guildRedBagInfo.RedBagGiver;
        }
        if (RedBagDes!=null)
        {
            RedBagDes.text = _guildRedBagInfo.RedBagDes;
        }
        SetRedBagState(_guildRedBagInfo.RedBagState);
        if (redBagCatchButton!=null)
        {
            // Assigning onClick replaces the earlier handler, so calling SetData again on a reused
            // row does not stack clicks.
            UIEventListener.Get(redBagCatchButton.gameObject).onClick = OnRedBagCatch;
        }
        redBagState = _guildRedBagInfo.RedBagState;
        available = _guildRedBagInfo.Available;
        catched = _guildRedBagInfo.Catched;
        outofCatch = _guildRedBagInfo.OutOfCatch;
        sendTime = _guildRedBagInfo.CreateTime;
    }
    

    /// <summary>
    /// A state outside the three enum values leaves the visibility of all three widgets unchanged.
    /// </summary>
    private void SetRedBagState(int _state)
    {
        switch (_state)
        {
            case (int)GuildRedBagInfo.GuildRedBagState.OUTOFCATCH:
                outOfCatchLabel.gameObject.SetActive(true);
                hasCachedLabel.gameObject.SetActive(false);
                redBagCatchButton.gameObject.SetActive(false);
                break;
            case (int)GuildRedBagInfo.GuildRedBagState.AVALUABLE:
                redBagCatchButton.gameObject.SetActive(true);
                hasCachedLabel.gameObject.SetActive(false);
                outOfCatchLabel.gameObject.SetActive(false);
                break;
            case (int)GuildRedBagInfo.GuildRedBagState.CATCHED:
                hasCachedLabel.gameObject.SetActive(true);
                redBagCatchButton.gameObject.SetActive(false);
                outOfCatchLabel.gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }
    private void OnRedBagCatch(GameObject _obj)
    {
        GameCenter.mainPlayerMng.guildMng.C2S_RequestCatchRedBag(redBagId);
        // The list request goes out right after the grab request without waiting for its reply,
        // and the list reply is what redraws the rows.
        GameCenter.mainPlayerMng.guildMng.C2S_RequestGuildRedBagInfo();
    }
}
