/*
 * Lists one row per distinct suit among the equipped items and rebuilds the list each time the
 * panel is enabled. The rows are pooled SuitSingle clones under a UITable that are reused across
 * refreshes; new ones are made only when more suits are present. Each row gets a suit ID and fills
 * in its own text. A hint object appears when no suit is equipped, and the display button hides
 * the panel.
 */
using UnityEngine;
using System.Collections.Generic;
public class SuitTip : MonoBehaviour {

    public UITable table;
    public SuitSingle suitSingle;
    public GameObject displayBtn;//其实就是close按钮
    public GameObject noSuit;//无套装时的提示

    List<SuitSingle> suitSingleList = new List<SuitSingle>();

    void Awake()
    {
        if (displayBtn != null)
            UIEventListener.Get(displayBtn).onClick = DisplayThis;
    }

    void OnEnable()
    {
        ShowSuitNow();
    }
    public void ShowSuitNow()
    {
        // Collects the distinct nonzero SuitIDs of the equipped items in dictionary order; a
        // SuitID of 0 counts as no suit.
        Dictionary<EquipSlot, EquipmentInfo> list = GameCenter.inventoryMng.EquipDictionary;
        List<int> suitList = new List<int>();
        foreach (EquipmentInfo equip in list.Values)
        {
            if (!suitList.Contains(equip.SuitID) && equip.SuitID != 0)
            {
                suitList.Add(equip.SuitID);
            }
        }

        // All pooled rows are hidden first, and only the first suitList.Count rows are shown
        // again, so rows left over from an earlier refresh stay hidden.
        for (int i = 0; i < suitSingleList.Count; i++)
        {
            if (suitSingleList[i] != null)
            {
                suitSingleList[i].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < suitList.Count; i++)
        {
            if (suitSingleList.Count <= i)
            {
                // A row is cloned from the suitSingle template only when the pool has no entry at
                // index i. It is parented under the table with zero position and unit scale.
                GameObject go = Instantiate(suitSingle.gameObject) as GameObject;
                if (go != null)
                {
                    SuitSingle s = go.GetComponent<SuitSingle>();
                    go.transform.parent = table.transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    if (s != null)
                    {
                        suitSingleList.Add(s);
                    }else
                    {
                        Debug.LogError("找不到名为SuitSingle的组件");
                    }
                }
            }
            if (suitSingleList[i] != null)
            {
                suitSingleList[i].gameObject.SetActive(true);
                suitSingleList[i].ShowSuitUI(suitList[i]);
            }
        }
        // The hint shows only when no equipped item has a suit. Reposition then lays out the rows
        // that are active.
        noSuit.SetActive(suitList.Count == 0);
        if(table!=null)
        {
            table.Reposition();
        }
    }

    protected void DisplayThis(GameObject obj)
    {
        if (gameObject != null)
            gameObject.SetActive(false);
    }
}
