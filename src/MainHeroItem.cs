/*
 * Displays one main hero entry: Set writes the head sprite, a bold name, a bold fight value and a
 * reward ID, which OnEnable resets to 0.
 */
using UnityEngine;

public class MainHeroItem : MonoBehaviour
{
    public UISpriteEx head;
    public UILabel heroName;
    public UILabel fightValue;

    public int RewardID { get; protected set; }

    void OnEnable()
    {
        RewardID = 0;
    }

    public void Set(string head,string name,string fiv,int rewardid)
    {
        this.head.spriteName = head;
        heroName.text = "[b]" + name;
        fightValue.text = "[b]" + fiv;
        this.RewardID = rewardid;
    }
}
