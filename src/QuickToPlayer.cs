/*
 * Fills one player row with profession, name, level and fight value, and binds its invite button
 * to send a team invite to that player. A null info leaves the row and curInfo unchanged, and
 * GetInfo returns the last info that was set.
 */
using UnityEngine;

public class QuickToPlayer : MonoBehaviour
{
    public UILabel occupation;
    public UILabel playerName;
    public UILabel level;
    public UILabel fight;
    public UIButton inviteBtn;

    private OtherPlayerInfo curInfo;

    public void SetInfo(OtherPlayerInfo info)
    {
        if (info == null)
        {
            return;
        }

        curInfo = info;
        // Name, profession and level get an NGUI color tag prefix chosen by whether Camp equals 2;
        // the fight value is left uncolored.
        string color = info.Camp == 2 ? "[95d8e8]" : "[f2c875]"; 
        if (occupation != null)
        {
            occupation.text = color + ConfigMng.Instance.GetPlayerConfig(info.Prof).name;
        }

        if (playerName != null)
        {
            playerName.text = color + info.Name;
        }

        if (level != null)
        {
            level.text = color + info.Level;
        }

        if (fight != null)
        {
            fight.text = info.FightValue.ToString();
        }

        if (inviteBtn != null)
        {
            // Assigning onClick replaces the earlier handler, so re-filling a row does not stack
            // invites.
            UIEventListener.Get(inviteBtn.gameObject).onClick = (GameObject a) => 
            {
                GameCenter.teamMng.C2S_TeamInvite(info.ServerInstanceID);
            };
        }
    }

    public OtherPlayerInfo GetInfo()
    {
        return curInfo;
    }

}
