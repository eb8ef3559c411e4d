/*
 * Shows the player's current star count, the star count and attribute text of the level reached,
 * and the next level's star count and attribute text. The labels are filled only when the
 * inventory manager raises its star-update event while the panel is enabled; the close object
 * hides the panel.
 */
using UnityEngine;
public class StartTip : MonoBehaviour {

    public UILabel curStar;//当前星星
    public UILabel curAtrriStar;//当前加的属性点
    public UILabel startLabel;//当前属性加成
    public UILabel nextAtrriStar;//下一个属性点
    public UILabel nextStarAtrriLabel;//下一个属性加成
    public GameObject close;

    void Awake()
    {
        if(close!=null)
            UIEventListener.Get(close.gameObject).onClick = Hide;
    }

    void Hide(GameObject _obj)
    {
        if (gameObject != null)
            gameObject.SetActive(false);
    }

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps Refresh attached only while the panel
    /// is active, so a hidden panel ignores star updates and leaves no handler behind.
    /// </summary>
    void OnEnable()
    {
        GameCenter.mainPlayerMng.inventoryMng.OnStarUpdate += Refresh;
    }
    void OnDisable()
    {
        GameCenter.mainPlayerMng.inventoryMng.OnStarUpdate -= Refresh;
    }

    void Refresh()
    {
        int curstarNum = GameCenter.inventoryMng.Star;
        if (curStar != null)
            curStar.text = curstarNum.ToString();
        else
            Debug.Log("curStar is null!!!");
        // layer is the star level the current count reaches; 0 or below means no level yet, so the
        // current bonus star label shows 0.
        int layer = ConfigMng.Instance.GetCurStarNumLv(curstarNum);
        if (layer > 0)
        {
            if (curAtrriStar != null)
            {
                StarPropertyRef propertyRef = ConfigMng.Instance.GetStarPropertyRef(layer);
                curAtrriStar.text = propertyRef != null ? propertyRef.starNum.ToString() : "0";
            }
        }
        else
        {
            if (curAtrriStar != null)
                curAtrriStar.text = "0";
        }
        if (startLabel != null)
        {
            startLabel.text = ConfigMng.Instance.GetStarAttri(curstarNum);
        }
        // The next entry is looked up from the current count; when there is none, both next labels
        // are blanked instead of showing 0.
        StarPropertyRef nextref = ConfigMng.Instance.GetNextStartRef(curstarNum);
        if (nextAtrriStar != null)
        {
            nextAtrriStar.text = nextref != null ? nextref.starNum.ToString() : string.Empty;
        }
        if (nextStarAtrriLabel != null)
        {
            nextStarAtrriLabel.text = nextref != null ? ConfigMng.Instance.GetStarAttri(nextref.starNum) : string.Empty;
        }
    }
}
