/*
 * Fills one leaderboard row with a RankingInfo's rank, value and name. A null info leaves the row
 * unchanged, and each label is optional.
 */
using UnityEngine;

/// <summary>
/// 开服排行榜中 一行也就是一个 RankingInfo 的内容显示
/// </summary>
public class OpenSerRankItem : MonoBehaviour
{

    public UILabel myRankLabel;

    public UILabel myValueLabel;

    public UILabel nameLabel;

    public void SetOpenSerRankItem(RankingInfo _info)
    {
        if (_info != null)
        {
            if (myRankLabel != null)
            {
                myRankLabel.text = _info.Rank.ToString();
            }

            if (myValueLabel != null)
            {
                myValueLabel.text = _info.RankValue.ToString();
            }

            if (nameLabel != null)
            {
                nameLabel.text = _info.RankName;
            }
        }
    }
}
