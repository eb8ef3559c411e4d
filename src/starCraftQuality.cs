/*
 * Holds one star craft quality type set in the Inspector; Start and Update do nothing.
 */
using UnityEngine;


public class starCraftQuality : MonoBehaviour
{
    public starDisintegrateSubWnd.StarCraftQualityType qualityType;

    void Start()
    {

    }

    void Update()
    {

    }
}
