/*
 * Fills one ranking entry from a RankingInfo. It shows either the level or the rank value,
 * depending on the entry's rank type, along with the entry name. It adds a caption looked up from
 * the rank element config for the given type id, and a head icon from the player config for the
 * entry's RankProp. A null entry leaves the labels untouched and only switches the "have" and
 * "not" objects, so the empty placeholder shows instead.
 */
using UnityEngine;

public class NewRankingThreeUI : MonoBehaviour 
{
    [SerializeField]
    public UILabel fightLab;

    [SerializeField]
    public UILabel nameLab;

    [SerializeField]
    public UILabel typeName;

    [SerializeField]
    public UISprite iconSp;

    [SerializeField]
    public GameObject haveGo;
    [SerializeField]
    public GameObject notGo;

    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="_info"></param>
    /// <param name="_type"></param>
    public void RefreshThree(RankingInfo _info, int _type)
    {
        if (_info != null)
        {
            if (fightLab != null)
            {
                // Level-total rankings show RankLev and every other type shows RankValue. The
                // caption below makes the same choice, so the number and its caption always match.
                if (_info.NewMyRankingDataType == NewRankType.LEVTOTAL)
                {
                    fightLab.text = _info.RankLev.ToString(); 
                }
                else
                {
                    fightLab.text = _info.RankValue.ToString();
                }
            }

            if (nameLab != null)
            {
                nameLab.text = _info.RankName;
            }

            // If the config holds no element for _type, the caption keeps whatever text it had
            // before.
            RankElementRef _rankElementRef = ConfigMng.Instance.GetRankElementRef(_type);
            if (_rankElementRef != null)
            {
                if (typeName != null)
                {
                    if (_info.NewMyRankingDataType == NewRankType.LEVTOTAL)
                    {
                        typeName.text = _rankElementRef.level;
                    }
                    else
                    {
                        typeName.text = _rankElementRef.fighting;
                    }
                }
            }

            if (iconSp != null)
            {
                PlayerConfig _playerConfig = ConfigMng.Instance.GetPlayerConfig(_info.RankProp);
                // A missing player config clears the sprite name rather than leaving the previous
                // entry's icon in place.
                iconSp.spriteName = _playerConfig != null ? _playerConfig.res_head_Icon : string.Empty;
            }
        }
        // These two toggles also run when _info is null, and that is the only work done in that
        // case. Afterwards exactly one of the two objects is active.
        if (haveGo != null)
        {
            haveGo.SetActive(_info!=null);
        }
        if (notGo != null)
        {
            notGo.SetActive(_info == null);
        }
    }
}
