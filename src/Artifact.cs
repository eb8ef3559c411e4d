/*
 * Renders one entry of the artifact forging list. FillData shows a forge recipe's name, part,
 * preview item and required level, with a red point when the artifact manager says it can be
 * forged. SetToggle shows a category tab whose red point covers its whole toggleValue group.
 * Clicks go to the supplied callback, and CreatItem clones a template under a parent.
 */
using UnityEngine;
using System;

public class Artifact : MonoBehaviour {

    public UILabel artifactName;
    public GameObject redPoint;
    public ItemUI itemUI;
    public UILabel partLabel;
    public UILabel strlev;
    /// <summary>
    /// Last CanUpdata result from FillData; it stays unchanged when redPoint is unassigned.
    /// </summary>
    [HideInInspector]
    public bool isUpdate;

    public int id;

    public void FillData(ArtiFactForgRef refe, Action<ArtiFactForgRef> callBack)
    {
        if (refe != null)
        {
            this.id = refe.id;
            if (artifactName != null)
            {
                artifactName.text = refe.artifactsname;
            }

            if (redPoint != null)
            {

                isUpdate = GameCenter.artifactMng.CanUpdata(refe);
                redPoint.SetActive(isUpdate);
            }

            if (itemUI != null)
            {
                // Builds a preview-only item from the recipe's artifacts id; strlev shows that
                // item's use level.
                EquipmentInfo equip = new EquipmentInfo(refe.artifacts, EquipmentBelongTo.PREVIEW);
                if (equip != null)
                {
                    itemUI.FillInfo(equip);
                }
                if(strlev != null)
                {
                    strlev.text = equip.UseReqLevel.ToString();
                }
            }

            if (partLabel != null)
            {
                partLabel.text = refe.part;
            }

            if(callBack != null)
            {
                // Assignment replaces any earlier click handler, so refilling a reused entry
                // rebinds it to the new recipe.
                UIEventListener.Get(this.gameObject).onClick = (x) =>
                {
                    callBack(refe);
                };
            }
        }
    }

    public void SetToggle(ArtiFactForgRef refe, Action<int> callBack)
    {
        if (refe != null)
        {
            if (artifactName != null)
            {
                artifactName.text = refe.toggleName;
            }

            if (partLabel != null)
            {
                partLabel.text = refe.toggleName;
            }

            if (redPoint != null)
            {
                redPoint.SetActive(GameCenter.artifactMng.ShowRed(refe.toggleValue));
            }

            if (callBack != null)
            {
                UIEventListener.Get(this.gameObject).onClick = (x) =>
                {
                    // Toggle entries pass their toggleValue to the callback instead of the recipe.
                    callBack(refe.toggleValue);
                };
            }
        }
    }

    public void SetToggleRed(int _curType)
    {
        if (redPoint != null)
        {
            redPoint.SetActive(GameCenter.artifactMng.ShowRed(_curType));
        }
    }

    public static Artifact CreatItem(Transform parent, GameObject _go)
    {

        GameObject itemObj = GameObject.Instantiate<GameObject>(_go);
        // SetParent with false keeps the template's local position, rotation and scale under the
        // new parent.
        itemObj.transform.SetParent(parent, false);
        itemObj.SetActive(true);
        // Adds the component when the template lacks it, so callers always get an Artifact.
        if(itemObj.GetComponent<Artifact>() == null)
            return itemObj.AddComponent<Artifact>();
        return itemObj.GetComponent<Artifact>();
    }
}
