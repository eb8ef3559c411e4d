/*
 * Fills one ranking row. Given an entry, it shows the given position, the name and the value.
 * Given null, it shows the local player: the position comes from rankingMng.MyRanking and the
 * glory from the angel manager.
 */
using UnityEngine;

public class GuildRankItem : MonoBehaviour
{
    public UILabel rank;
    public UILabel guildLeader;
    public UILabel guildDonate;
    public UILabel noRank;

    public void SetGuildData(RankingInfo info, int index)
    {
		if (info != null)
        {
            if (rank != null)
            {
                // index is the 1-based position chosen by the caller; it is not read from info.
                rank.text = "[b]" + index;
                rank.gameObject.SetActive(true);
            }
            if (guildLeader != null)
            {
                guildLeader.text = "[b]" + info.RankName;
            }
            if (guildDonate != null)
            {
                guildDonate.text = "[b]" + info.RankValue;
            }
            if (noRank != null)
            {
                noRank.gameObject.SetActive(false);
            }
        }
        else
        {
            // A MyRanking of 0 counts as unranked: the number is hidden and the noRank label is
            // shown.
            if (GameCenter.rankingMng.MyRanking == 0)
            {
                if (rank != null)
                {
                    rank.gameObject.SetActive(false);
                }
                if (noRank != null)
                {
                    noRank.gameObject.SetActive(true);
                }
            }
            else
            {
                if (rank != null)
                {
                    rank.text = "[b]" + GameCenter.rankingMng.MyRanking;
                    rank.gameObject.SetActive(true);
                }
                if (noRank != null)
                {
                    noRank.gameObject.SetActive(false);
                }
            }
            if (guildLeader != null)
            {
                guildLeader.text = "[b]" + GameCenter.mainPlayerMng.MainPlayerInfo.Name;
            }
            // When CurAngelInfo is null, the donate label keeps its previous text.
            if (GameCenter.angelMng.CurAngelInfo != null && guildDonate != null)
            {
                guildDonate.text = "[b]" + GameCenter.angelMng.CurAngelInfo.CurGlory;
            }
        }
    }
}
