/*
 * Holds label and sprite references for a relic row.
 */
using UnityEngine;

public class RelicItemSingle : MonoBehaviour {
    public UILabel nameLabel;
    public UILabel lev;
    public UISprite iconSp;

    public void FillInfo()
    { 
    }
}
