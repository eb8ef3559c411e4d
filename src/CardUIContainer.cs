/*
 * Copies a list of EntourageInfo and shows each entry in an EntourageUI kept in prefabDic under
 * its index, so later calls reuse existing items and only reset their data. The first build
 * ensures a UICenterOnChild on this object and clears its children; that component also supplies
 * the centered card. A click requests the single entourage from the server and passes the clicked
 * EntourageRef to the manager's callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardUIContainer : MonoBehaviour
{
    protected GameObject centerCard;
    public GameObject CenterCard
    {
        get
        {
            // Read afresh on every access, so the field only holds the last value read.
            centerCard=Centerchild.centeredObject;
           return centerCard;
        }
    }

    private List<EntourageInfo> cardList = new List<EntourageInfo>();
    protected EntourageRef curData;
    public UIBetterWrapContent wrap;
    protected bool sortCard = true;
    protected UICenterOnChild centerchild;
    protected UICenterOnChild Centerchild
    {
        get
        {
            if (centerchild== null)
            {
                InitCenterChild();
            }
            return centerchild;
        }
    }

    private void InitCenterChild()
    {
        if (this == null)
            return;
        centerchild = gameObject.GetComponent<UICenterOnChild>();
        if (centerchild == null)
        {
            centerchild = gameObject.AddComponent<UICenterOnChild>();
        }
        if (null != centerchild)
        {
            // Runs only while centerchild is unset, removing existing children before cards are
            // added under this transform.
            for (int i = centerchild.transform.childCount - 1; i >= 0; i--)
            {
                NGUITools.Destroy(centerchild.transform.GetChild(i).gameObject);
            }
        }
    }

    public void CreatCard(List<EntourageInfo> _list)
    {
        cardList.Clear();
        if (_list != null)
        {
            foreach (var item in _list)
            {
                cardList.Add(item);
            }
        }
        if (centerchild == null)
        {
            InitCenterChild();
        }
        RefreshCard();

    }

    void RefreshCard()
    {
        for (int i = 0; i < cardList.Count; i++)
        {
            if (!prefabDic.ContainsKey(i))
            {
                EntourageUI tmpItem = EntourageUI.CreateNew(this.gameObject.transform);
                tmpItem.SetData(cardList[i], OnClick);
                prefabDic[i] = tmpItem;
            }
            else
            {
                prefabDic[i].SetData(cardList[i],OnClick);
            }
        }
        
        // Sorting and wrapping happen on the first refresh that has a wrap set; sortCard then
        // stays false, so later refreshes only update data.
        if (wrap != null && sortCard)
        {
            wrap.SortBasedOnScrollMovement();
            wrap.WrapContent();
            sortCard = false;
        }
    }

    Dictionary<int, EntourageUI> prefabDic = new Dictionary<int, EntourageUI>();
   
    void OnClick(GameObject go)
    {
        // The clicked object's listener parameter is read as an EntourageRef, and its id is sent
        // with ASKSINGLEENTOURAGE.
        curData = UIEventListener.Get(go).parameter as EntourageRef;
        GameCenter.entourageMng.C2S_Entourage(curData.id, EntourageActionType.ASKSINGLEENTOURAGE);
        if (GameCenter.entourageMng.OnClickEntourageUI != null)
        {
            GameCenter.entourageMng.OnClickEntourageUI(curData);
        }
 
        
    }
   
}
