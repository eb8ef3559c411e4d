/*
 * Fills a grid with reusable ObtainObject rows, one per source record, and hides the whole box
 * when the close button or any row is clicked. Rows are cloned from obtainSingle only when the
 * pool runs short, and are reused on later calls.
 */
using UnityEngine;

using System.Collections.Generic;
public class ObtainTipBox : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject closeBtn;
    public ObtainObject obtainSingle;
    public UIGrid grid;
    private List<ObtainObject> obtainList = new List<ObtainObject>();

    private void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = CloseThis;
        }
    }
    public void FillSourceList(List<SourceRef> sourceRefList)
    {
        // Hiding every pooled row first keeps surplus rows hidden: 5 pooled rows and 3 sources
        // leave rows 3 and 4 inactive.
        for (int i = 0; i < obtainList.Count; i++)
        {
            obtainList[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < sourceRefList.Count; i++)
        {
            if (obtainList.Count <= i)
            {
                GameObject obtainGo = UnityEngine.GameObject.Instantiate(obtainSingle.gameObject);
                obtainGo.SetActive(true);
                ObtainObject obtain = obtainGo.GetComponent<ObtainObject>();
                obtainGo.transform.parent = grid.transform;
                obtainGo.transform.localPosition = Vector3.zero;
                obtainGo.transform.localScale = Vector3.one;
                obtainList.Add(obtain);
            }
            obtainList[i].gameObject.SetActive(true);
            obtainList[i].FillSource(sourceRefList[i]);
            // Removing before adding keeps a single CloseThis subscription when a row is reused
            // across calls.
            obtainList[i].OnClick -= CloseThis;
            obtainList[i].OnClick += CloseThis;
        }



        // Asks the grid to lay out the rows again.
        grid.repositionNow = true;
    }

    protected void CloseThis(GameObject obj)
    {
        this.gameObject.SetActive(false);
    }
}
