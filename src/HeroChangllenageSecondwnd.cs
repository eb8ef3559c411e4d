/*
 * Fills a challenge confirmation panel. Show takes a list of monster config IDs and one main
 * monster ID. It draws the main monster in mainHero and each listed monster in the matching
 * otherHeros slot, hiding unused slots. It then wires the confirm and cancel buttons and makes the
 * panel visible.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroChangllenageSecondwnd : MonoBehaviour
{
    public GameObject sureBtn;
    public GameObject cancelBtn;
    public MainHeroItem mainHero;
	public OtherHeroItem[] otherHeros;
    public UIGrid grid;

    private List<uint> curMonster=new List<uint>();
    void OnEnable()
    {
    }

    public void Show(List<uint> monster,int main)
    {
        // The caller's list is stored by reference, so the confirm handler sends whatever the list
        // holds at click time.
        curMonster = monster;
        MonsterRef refMonster = ConfigMng.Instance.GetMonsterRef(main);
        mainHero.Set(refMonster.res, refMonster.name, refMonster.gs.ToString(),0);

		for (int i = 0; i < otherHeros.Length; i++)
        {
			if (otherHeros[i] != null)
            {
				otherHeros[i].gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < monster.Count; i++)
        {
            MonsterRef refItem = ConfigMng.Instance.GetMonsterRef((int)monster[i]);
			if (otherHeros[i] != null)
            {
				otherHeros[i].Set(refItem.res, refItem.name, refItem.gs.ToString(),refItem.id,0,null);
				otherHeros[i].gameObject.SetActive(true);
            }
        }

		if (grid != null)
        {
            grid.Reposition();
        }

		if (sureBtn != null)
        {
			// Assigning with = replaces any handler left from an earlier Show instead of adding a
			// second one.
			UIEventListener.Get(sureBtn).onClick = delegate(GameObject x)
            {
                GameCenter.heroChangllageMng.C2S_RequestChanllenge(curMonster, 900000);
                GameCenter.uIMng.HideGUI(GUIType.HEROKILLER);
            };
        }

		if (cancelBtn != null)
		{
			UIEventListener.Get(cancelBtn).onClick = delegate(GameObject x)
            {
                gameObject.SetActive(false);
            };
        }

        gameObject.SetActive(true);
    }
}
