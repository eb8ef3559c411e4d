/*
 * Shows a player's star tip: the current star count, the threshold and attributes of the level
 * already reached, and the next threshold with its attributes. A close button hides the tip.
 */
using UnityEngine;
using st.net.NetBase;

public class StarTipOpc : MonoBehaviour {

    public UILabel curStar;
    public UILabel curAtrriStar;
    public UILabel startLabel;
    public UILabel nextAtrriStar;
    public UILabel nextStarAtrriLabel;
    public GameObject close;

    void Awake()
    {
        if (close != null)
        {
            UIEventListener.Get(close.gameObject).onClick = Hide;
        }

    }

    void Hide(GameObject _obj)
    {

        this.gameObject.SetActive(false);
    }

    public void ShowStarTipNow(PlayerBaseInfo info)
    {
        int starNumValue = info.StarNum;
        if (curStar != null)
        {
            curStar.text = starNumValue.ToString();
        }

        // A level of 0 or less shows 0 for the current threshold instead of looking up a ref.
        int nextLv = ConfigMng.Instance.GetCurStarNumLv(starNumValue);      
        if (curAtrriStar != null)
        {
            curAtrriStar.text = nextLv>0? ConfigMng.Instance.GetStarPropertyRef(nextLv).starNum.ToString() : "0";
        }

        if (startLabel !=null)
        {
            startLabel.text = ConfigMng.Instance.GetStarAttri(starNumValue);
        }

        // When there is no next star ref, both next labels show the replacement text from text
        // config 11. If that text config is missing, the next labels are not touched at all.
        StarPropertyRef temp = ConfigMng.Instance.GetNextStartRef(starNumValue);
        TextReplaceConfigRef textRef = ConfigMng.Instance.GetTextReplaceConfigRef(11);
        if (textRef!=null)
        {
            if (nextAtrriStar != null)
            {
                nextAtrriStar.text = temp!=null? temp.starNum.ToString() : textRef.textReplace;
            }
            if (nextStarAtrriLabel !=null)
            {
                nextStarAtrriLabel.text = temp!=null? ConfigMng.Instance.GetStarAttri(temp.starNum) : textRef.textReplace;
            }
        }
    }
}
