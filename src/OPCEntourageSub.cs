/*
 * Lists the inspected player's companions each time the preview manager reports new inspect data.
 * Each raw entry is turned into an EntourageInfo and shown on a pooled EntourageSingle card. An
 * empty-state object appears when there are no companions.
 */
using System.Collections.Generic;
using UnityEngine;
public class OPCEntourageSub : SubWnd
{
    public UIGrid grid;
    public EntourageSingle entourage;
    public GameObject emptyObj;

    List<EntourageSingle> entourageList = new List<EntourageSingle>();

    protected override void HandEvent(bool _bind)
    {
        // The same flag adds or removes Refresh, so the subscription lasts only while the
        // sub-window is bound.
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.previewManager.OnGotCurAskOpcInfo += Refresh;
        }
        else
        {
            GameCenter.previewManager.OnGotCurAskOpcInfo -= Refresh;
        }
    }


    void Refresh()
    {
        List<EntourageInfo> list = new List<EntourageInfo>();
        var tempList = GameCenter.previewManager.EntourageList;
        for (int i = 0; i < tempList.Count; i++)
        {
            var info = new EntourageInfo(tempList[i]);
            list.Add(info);
        }

        // All pooled cards are hidden first, then the first list.Count are shown. With five pooled
        // cards and three companions, cards 3 and 4 stay hidden.
        for (int i = 0; i < entourageList.Count; i++)
        {
            entourageList[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < list.Count; i++)
        {
            // The pool only grows: a card is cloned only when index i has none yet.
            if (entourageList.Count < i + 1)
            {
                GameObject go = Instantiate(entourage.gameObject) as GameObject;
                EntourageSingle tmpentourage = go.GetComponent<EntourageSingle>();
                go.transform.parent = grid.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                entourageList.Add(tmpentourage);
            }
            entourageList[i].gameObject.SetActive(true);

            entourageList[i].FillInfo(list[i]);
        }

        if (grid != null)
        {
            grid.Reposition();
        }
        if (emptyObj != null)
        {
            emptyObj.SetActive(list.Count == 0);
        }
    }

}
