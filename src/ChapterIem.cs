/*
 * Fills one chapter entry from its config record and hides the entry when the ID has no record. It
 * shows a red dot when the reward can be claimed and the level label otherwise.
 */
using UnityEngine;

public class ChapterIem : MonoBehaviour {



    public UISpriteEx chapterIcon;
    public UILabel nameLabel;
    public GameObject redPoint;
    public UILabel lvLabel;

    public void RefershItem(int _chapid)
    {
        ChapterRef chapterData = ConfigMng.Instance.GetChapterRefForId(_chapid);
        if (chapterData != null)
        {
            gameObject.SetActive(true);
            if(chapterIcon != null)
            {
                chapterIcon.spriteName = chapterData.chapIcon;
            }
            if(nameLabel != null)
            {
                // Config text stores line breaks as the two characters backslash and n; they are
                // turned into real CRLF breaks.
                nameLabel.text = chapterData.chapName.Replace("\\n", "\r\n");
            }
            bool canReward = GameCenter.chapterMng.IsCanGetReward(chapterData);
            if(redPoint != null)
            {
                redPoint.SetActive(canReward);
            }
            if(lvLabel != null)
            {
                lvLabel.gameObject.SetActive(!canReward);
                lvLabel.text = chapterData.lev.ToString();
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
