/*
 * Sets the label to the suit's activation text for the number of its items the inventory manager
 * counts.
 */
using UnityEngine;

public class SuitSingle : MonoBehaviour {

    public UILabel suitDes;

    public void ShowSuitUI(int suitID)
    {
        if(suitDes!=null)
        {
            SuitInfo suit = new SuitInfo(suitID);
            int suitNumb = GameCenter.inventoryMng.SuitNumb(suit.SuitItem);
            suitDes.text = suit.SuitActiveDes(suitNumb);
        }
    }
}
