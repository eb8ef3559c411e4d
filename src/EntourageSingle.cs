/*
 * Fills one companion card in the inspect list. Each widget is optional and is updated only when
 * it has been assigned in the inspector.
 */
using UnityEngine;
public class EntourageSingle : MonoBehaviour
{
    public UISprite icon;
    public GameObject fighting;
    public UILabel level;
    public UILabel entourageName;
    public UIProgressBar star;
    public UILabel gsLab;
    public UILabel masteryLab;

    void Start()
    {

    }


    void Update()
    {

    }

    public void FillInfo(EntourageInfo _info)
    {
        if (icon != null)
        {
            icon.spriteName = _info.HeadIcon;
        }
        if (fighting != null)
        {
            // The fighting marker is visible only for the companion currently in use.
            fighting.SetActive(_info.IsUsing);
        }
        if (level != null)
        {
            level.text = _info.CurLevel.ToString();
        }
        if (entourageName != null)
        {
            entourageName.text = _info.Name;
        }
        if (star != null)
        {
            star.value = _info.CurStarValue;
        }
        if (gsLab != null)
        {
            gsLab.text = _info.FightValue.ToString();
        }
        if (masteryLab != null)
        {
            // Shows total mastery over the row count of the mastery-level table, so 12 with a
            // 40-row table reads "12/40".
            masteryLab.text = _info.MasteryTotalLev + "/" + ConfigMng.Instance.GetHeroMasteryLevelRefTable().Count.ToString();
        }
    }

}
