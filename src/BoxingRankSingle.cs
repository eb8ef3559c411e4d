/*
 * Fills one top-ranking row from a RankingInfo: value, name, rank and a head icon looked up by
 * RankProp. Each label is optional, and a null info leaves the row unchanged.
 */
using UnityEngine;

public class BoxingRankSingle : MonoBehaviour
{
    /// <summary>
    /// 战力
    /// </summary>
    public UILabel fightLab;

    /// <summary>
    /// 名字
    /// </summary>
    public UILabel nameLab;

    /// <summary>
    /// 排名
    /// </summary>
    public UILabel rankLab;

    public UISprite iconSp;

    /// <summary>
    /// 刷新前三（单个）
    /// </summary>
    public void RefreshThree(RankingInfo _info)
    {
        if (_info != null)
        {
            if (fightLab != null)
            {
                fightLab.text = _info.RankValue.ToString();
            }
            if (nameLab != null)
            {
                nameLab.text = _info.RankName;
            }
            if (rankLab != null)
            {
                rankLab.text = _info.Rank.ToString();
            }
            if (iconSp != null)
            {
                PlayerConfig playerConfig = ConfigMng.Instance.GetPlayerConfig(_info.RankProp);
                // Without a PlayerConfig for RankProp, the sprite name is set to an empty string.
                iconSp.spriteName = playerConfig != null ? playerConfig.res_head_Icon : string.Empty;
            }
        }
    }
}
