/*
 * Displays one selectable hero entry like MainHeroItem, plus a toggle. IsChose mirrors the toggle
 * value on enable and after each click, and then the callback given to Set runs.
 */
using UnityEngine;
using System;

public class OtherHeroItem : MonoBehaviour
{
    public UISprite head;
    public UILabel heroName;
    public UILabel fightValue;
    public UIToggle chosen;

	public bool IsChose { get; protected set; }
    public int MonsterID { get; protected set; }
    public int RewardID { get; protected set; }

    void OnEnable()
    {
        if (chosen != null)
        {
            IsChose = chosen.value;
        }
    }

	public void Set(string head,string name,string fiv,int monsterid,int rewardid, Action callback)
    {
        this.head.spriteName = head;
        heroName.text = "[b]"+name;
        fightValue.text = "[b]" + fiv;
        this.RewardID = rewardid;
        MonsterID = monsterid;

        if (chosen != null)
		{
            // Assigned with =, so each Set call replaces the previous click handler and its
            // callback.
            UIEventListener.Get(chosen.gameObject).onClick = delegate(GameObject x)
			{
				IsChose = chosen.value;
                if (callback != null)
                {
                    callback();
                }
			};
        }
    }
}
