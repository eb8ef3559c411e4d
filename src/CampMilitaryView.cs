/*
 * Lists the military rank entries of the player's own camp whenever the camp manager raises
 * OnShowMilitary. The handler is attached only while the component is enabled. The config table is
 * filtered by camp into militaryLevelList, and each entry is bound to a MilitaryItem cached by
 * list index, so later calls reuse existing items instead of instantiating new ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class CampMilitaryView : MonoBehaviour
{
    public UIButton closeBtn;
    public MilitaryItem militaryItem;
    public UIGrid uiFather;

    protected Dictionary<int, MilitaryItem> allItems = new Dictionary<int, MilitaryItem>();
    private List<MilitaryconfigRef> militaryLevelList = new List<MilitaryconfigRef>();

    void OnEnable()
    {
        GameCenter.campMng.OnShowMilitary += ShowMilitary;
    }

    void OnDisable()
    {
        GameCenter.campMng.OnShowMilitary -= ShowMilitary;
    }

    void OnDestroy()
    {
        // Also unsubscribes here; removing a handler that is not attached leaves the event
        // unchanged.
        GameCenter.campMng.OnShowMilitary -= ShowMilitary;
    }

    void ShowMilitary()
    {
        militaryLevelList.Clear();
        FDictionary fDic = ConfigMng.Instance.GetAngelRankRefTable();
        foreach (MilitaryconfigRef tmpInfo in fDic.Values)
        {
            if (tmpInfo.camp == GameCenter.mainPlayerMng.MainPlayerInfo.Camp)
            {
                militaryLevelList.Add(tmpInfo);
            }
        }
        for (int i = 0; i < militaryLevelList.Count; ++i)
        {
            if (!allItems.ContainsKey(i))
            {
                var temp = CreateNew(uiFather.transform);

                temp.SetData(militaryLevelList[i]);
                allItems[i] = temp;
            }
            else
            {
                allItems[i].SetData(militaryLevelList[i]);
            }
        }
        // Asks the grid to lay out its children on its next update rather than immediately.
        uiFather.repositionNow = true;
    }

    protected MilitaryItem CreateNew(Transform _panel)
    {
        var item = Object.Instantiate(militaryItem);
        item.transform.parent = _panel;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }

    public void CloseThisObj()
    {
        gameObject.SetActive(false);
    }

}
