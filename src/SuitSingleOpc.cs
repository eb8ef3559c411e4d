/*
 * Counts how many of a suit's items the player has and shows the suit's activation text for that
 * count.
 */
using UnityEngine;

public class SuitSingleOpc : MonoBehaviour {

    public UILabel suitDes;

    public void ShowSuitUI(PlayerBaseInfo info, int suitID)
    {
        if (suitDes != null)
        {
            SuitInfo suitInfo = new SuitInfo(suitID);
            int num = info.SuitNumb(suitInfo.SuitItem);
            if (suitDes != null)
            {
                suitDes.text = suitInfo.SuitActiveDes(num);
            }
        }
    }
}
