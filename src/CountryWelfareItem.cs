/*
 * One welfare entry. SetData stores the config row, shows its text and picture, keeps its welfare
 * type, and wires a click handler. On click, only type 3 acts: it sends the player to the NPC
 * given by the row's content id, and all other types do nothing. CreateNew instantiates the
 * Single_fbonus prefab under a parent and returns its component, adding one if it is missing.
 */
using UnityEngine;
using System;
using st.net.NetBase;

public class CountryWelfareItem : MonoBehaviour
{
    public UILabel desLab;
    public UISprite rewardIcon;

    protected int welfType;
    protected ItemUI itemUI;

    protected FortressRef curRef;

    public void SetData(FortressRef _refData)
    {
        curRef = _refData;
        desLab.text = "[b]" + _refData.text;
        rewardIcon.spriteName = _refData.pic;
        welfType = _refData.welfaretype;
        // Assigned with =, so repeated SetData calls replace the click handler rather than
        // stacking it.
        UIEventListener.Get(gameObject).onClick = ClickThisObj;
    }

    private void ClickThisObj(GameObject go)
    {
        switch (welfType)
        {
            case 1:
                break;
            case 2:
                break;
            case 3:
                // curRef is set in SetData before the handler is wired, so every click reads the
                // row last passed in.
                GameCenter.curMainPlayer.GoTraceNPC(curRef.contentId);
                break;
            case 4:
                break;
            default:
                break;
        }
    }

    public static CountryWelfareItem CreateNew(Transform _parent)
    {
        GameObject anItemObj = null;
        UnityEngine.Object tempObj1 = exResources.GetResource(ResourceType.GUI, "FortGameplay/Single_fbonus");
        anItemObj = UnityEngine.Object.Instantiate(tempObj1) as GameObject;
        anItemObj.transform.parent = _parent;
        anItemObj.transform.localPosition = Vector3.zero;
        anItemObj.transform.localScale = Vector3.one;
        anItemObj.SetActive(true);
        tempObj1 = null;
        CountryWelfareItem cItem = anItemObj.GetComponent<CountryWelfareItem>();
        if (cItem == null)
        {
            cItem = anItemObj.AddComponent<CountryWelfareItem>();
        }
        return cItem;
    }
}
