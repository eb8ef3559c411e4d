/*
 * Shows one artifact category header. Both labels show the recipe's showRank, and the red point
 * lights when the artifact manager finds any recipe in the same level range and toggle group
 * forgeable. Clicking passes the recipe to the callback.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ArtifactClassify : MonoBehaviour {

    public UILabel className;
    public UILabel chooseName;
    public GameObject redPoint;

    public void Fill(ArtiFactForgRef refe,Action<ArtiFactForgRef> callBack)
    {
        if (refe != null)
        {
            if (className != null)
            {
                className.text ="[b]"+ refe.showRank;
            }

            if (chooseName != null)
            {
                chooseName.text = "[b]"+refe.showRank;
            }

            if(redPoint != null)
            {
                 // Stops at the first forgeable recipe; if none is found, the last pass leaves the
                 // point off. An empty list leaves the point as it was.
                 List<ArtiFactForgRef> temp = ConfigMng.Instance.GetLocalItemList(refe.levelrange, refe.toggleValue);
                for(int i =0; i < temp.Count;i++)
                {
                    if(GameCenter.artifactMng.CanUpdata(temp[i]))
                    {
                        redPoint.SetActive(true);
                        break;
                    }
                    redPoint.SetActive(false);
                }
                
            }

            if(callBack != null)
            {
                UIEventListener.Get(this.gameObject).onClick = (x) =>
                {
                    callBack(refe);
                };
            }

        }
    }

    public static ArtifactClassify Create(Transform parent, GameObject _go)
    {
        GameObject itemObj = GameObject.Instantiate<GameObject>(_go);
        itemObj.transform.SetParent(parent, false);
        itemObj.SetActive(true);
        // Unlike Artifact.CreatItem, no component is added, so a template without ArtifactClassify
        // yields null.
        return itemObj.GetComponent<ArtifactClassify>();

    }
}
