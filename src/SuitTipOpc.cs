/*
 * Lists the suits a player is wearing. ShowSuitNow gathers the distinct suit ids of the worn
 * equipment and fills one pooled SuitSingleOpc per id under the table, showing the no-suit marker
 * when there are none. The display button hides the tip.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class SuitTipOpc : MonoBehaviour {

    public UITable table;
    public SuitSingleOpc suitSingle;
    public GameObject displayBtn;
    public GameObject noSuit;
    /// <summary>
    /// Pool of suit rows; rows left over from an earlier, longer list stay hidden.
    /// </summary>
    List<SuitSingleOpc> suitSingleList = new List<SuitSingleOpc>();

    void Awake()
    {
        if (displayBtn != null)
        {
            UIEventListener.Get(displayBtn).onClick = DisplayThis;
        }   
    }

    public void ShowSuitNow(PlayerBaseInfo info)
    {
        Dictionary<EquipSlot, EquipmentInfo > allEquipWear = info.EquipmentDictionary;
        List<int> suitIDList = new List<int>();
        foreach (EquipmentInfo  item in allEquipWear.Values)
        {
            // Suit id 0 is skipped and duplicates are dropped, so worn items with ids 0, 7 and 7
            // yield one row, for suit 7. Row order follows the dictionary's enumeration.
            if (!suitIDList.Contains(item.SuitID)&&item.SuitID!=0)
            {
                suitIDList.Add(item.SuitID);
            }
        }

        // All rows are hidden before the fill, so rows past the new count stay off.
        for (int i = 0; i < suitSingleList.Count; i++)
        {
            suitSingleList[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < suitIDList.Count; i++)
        {
            // A row is cloned only when the pool has no entry at index i, so the pool grows to the
            // largest count seen.
            if (suitSingleList.Count<=i)
            {
                GameObject newobj = Object.Instantiate(suitSingle.gameObject) as GameObject;
                SuitSingleOpc item = newobj.GetComponent<SuitSingleOpc>();
                newobj.transform.parent = table.transform;
                newobj.transform.localPosition = Vector3.zero;
                newobj.transform.localScale = Vector3.one;
                suitSingleList.Add(item);
            }
            suitSingleList[i].gameObject.SetActive(true);
            suitSingleList[i].ShowSuitUI(info,suitIDList[i]);
        }
        noSuit.SetActive(suitIDList.Count == 0);
        if (table !=null)
        {
            table.Reposition();
        }
    }

    protected void DisplayThis(GameObject obj)
    {
        this.gameObject.SetActive(false);
    }
}
