/*
 * Shows the attribute lines granted by a player's achievement level in a tip panel, reading them
 * from the achievement-level config. Clicking the assigned close object hides the whole panel. A
 * null player leaves only the no-property placeholder visible.
 */
using UnityEngine;
using st.net.NetBase;
public class AchieveShowTipOpc : MonoBehaviour
{
    public AchieveAtrriLabel[] achieveLables;
    public GameObject onclick;
    public GameObject NoPropertyBuffer;

    void Awake()
    {
        if (onclick != null)
        {
            // Assignment replaces any earlier click handler on this object rather than adding a
            // second one.
            UIEventListener.Get(onclick.gameObject).onClick = this.Hide;
        }
    }

    public void ShowAchieveShow(PlayerBaseInfo info)
    {
        if (info == null)
        {
            for (int i = 0; i < achieveLables.Length; i++)
            {
                achieveLables[i].Refresh(null);
            }
            for (int i = 0; i < achieveLables.Length; i++)
            {
                achieveLables[i].gameObject.SetActive(false);
            }
            NoPropertyBuffer.SetActive(true);
            return;
        }

        AchieveLevelRef levelRef = ConfigMng.Instance.GetAchieveLevelRef(info.AchieveLev);
        if (levelRef != null)
        {
            NoPropertyBuffer.SetActive(false);
            // Property j goes to label j, so achieveLables needs at least as many entries as the
            // level has properties.
            for (int j = 0; j < levelRef.achieveProp.Count; j++)
            {
                achieveLables[j].Refresh(levelRef.achieveProp[j]);
                achieveLables[j].gameObject.SetActive(true);
            }
        }
    }

    void OnDisable()
    {
    }

    void Hide(GameObject _obj)
    {
        gameObject.SetActive(false);
    }

    void Refresh()
    {

    }

}
