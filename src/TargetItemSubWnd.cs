/*
 * Shows the detail panel for one seven-target day: the day's reward header with a claim button,
 * the reward item previews, and the list of step rows. UpdataInfo only records which day to show.
 * Drawing happens in Refresh, which runs whenever the seven-target manager raises either update
 * event while the panel is enabled, so the day must be set before the data reply arrives. Refresh
 * redraws the header and rebuilds the reward previews through RefTargetItems. It then sorts the
 * day's steps into claimable, pending and claimed groups and binds them to pooled TargetItemSubUI
 * rows by display position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
///目的重子界面
/// </summary>
public class TargetItemSubWnd : MonoBehaviour
{
    public UIScrollView view;
    public UIGrid grid;
    public UITexture pic;
    public UILabel targetName;
    public UIGrid itemGrid;
    public UIButton receiveBtn;
    public UISpriteEx receiveBg;
    public BoxCollider receiveCollider;
    public GameObject hasObj;

    public GameObject itemPrefab;
    public GameObject closeBtn;

    //当前子界面的引用
    private TargetMainRef curinfoTargetMainRef;
    private SevenTargetInfo curInfo;
    /// <summary>
    /// Step rows keyed by display position 0..n-1. Rows are reused across refreshes and only
    /// hidden, never removed.
    /// </summary>
    private Dictionary<int, TargetItemSubUI> allItems = new Dictionary<int, TargetItemSubUI>();
    protected List<EquipmentInfo> targetItemsList = new List<EquipmentInfo>();
    /// <summary>
    /// Pooled reward previews keyed by position. They are spawned from the spawner and handed back
    /// to it in OnDestroy.
    /// </summary>
    private Dictionary<int, ItemUI> targetItems = new Dictionary<int, ItemUI>();
    protected SevenTargetInfo curEveryTarget;

    /// <summary>
    /// Working lists that are cleared and refilled on each Refresh. After merging, CanInfoList
    /// holds the final display order.
    /// </summary>
    private List<TargetStepRef> targetConfigList = new List<TargetStepRef>(); //排好序的 可以领取==》未领取==》已领取
    private List<TargetStepRef> hasInfoList = new List<TargetStepRef>(); //已领取
    private List<TargetStepRef> CanInfoList = new List<TargetStepRef>();  //已经可以领取的哦

    void Awake()
    {
        if (receiveBtn != null)
        {
            UIEventListener.Get(receiveBtn.gameObject).onClick = OnClickReceive;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }
    }

    void OnEnable()
    {
        // Subscribed only while enabled, so a hidden panel does not redraw. OnDisable removes the
        // same handlers, so enabling the panel again does not add duplicates.
        GameCenter.sevenTargetMng.OnSevenTargetInfoUpdate += Refresh;
        GameCenter.sevenTargetMng.OnEveryTargetInfoUpdate += Refresh;
    }

    void OnDisable()
    {
        GameCenter.sevenTargetMng.OnSevenTargetInfoUpdate -= Refresh;
        GameCenter.sevenTargetMng.OnEveryTargetInfoUpdate -= Refresh;
    }
   
    void OnClickReceive(GameObject _obj)
    {
        if (curinfoTargetMainRef != null)
        {
            // The button's collider is disabled until enough steps are done, so this click
            // normally arrives only when the day is claimable.
            GameCenter.sevenTargetMng.C2S_RequestTargetReward(curinfoTargetMainRef.id);
        }
    }   
    void OnClickClose(GameObject _go)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 更新显示信息
    /// </summary>
    /// <param name="_info"></param>
    public void UpdataInfo(TargetMainRef _info)
    {
        // A null argument keeps the previous day, so the next Refresh redraws that day.
        if (_info != null)//子界面 并未关闭
        {
            curinfoTargetMainRef = _info;
        }
        else
        {
            Debug.Log("TargetItemSubWnd:  _info 为空");
        }
    }
    //刷新显示
    void Refresh()
    {
      
        //右边的顶部областьbeg==============
        if (curinfoTargetMainRef != null)
        {
            curInfo = GameCenter.sevenTargetMng.GetSevenTargetInfoById(curinfoTargetMainRef.id);
            if (curInfo != null)
            {
                if (curInfo.HasReceive == true)
                {
                    if (receiveBtn != null)
                    {
                        receiveBtn.gameObject.SetActive(false);
                    }
                    if (hasObj != null)
                    {
                        hasObj.SetActive(true);
                    }
                }
                else //未领取
                {
                    // Claim button states: a claimed day hides the button and shows the claimed
                    // marker. An unclaimed day short of valCount shows the button grey with its
                    // collider off. Otherwise the button is live. Example: 3 completed steps
                    // against a valCount of 5 keeps it grey.
                    if (curInfo.HaveTotalTargetNum < curinfoTargetMainRef.valCount)
                    {
                        if (receiveBtn != null)
                        {
                            receiveBtn.gameObject.SetActive(true);
                            if (receiveCollider != null)
                            {
                                receiveCollider.enabled = false;
                            }
                            if (receiveBg != null)
                            {
                                receiveBg.CurMaterialType = UISpriteEx.MaterialType.Gray;
                            }
                        }
                        if (hasObj != null)
                        {
                            hasObj.SetActive(false);
                        }
                    }
                    else
                    {
                        if (receiveBtn != null)
                        {
                            receiveBtn.gameObject.SetActive(true);
                            if (receiveCollider != null)
                            {
                                receiveCollider.enabled = true;
                            }
                            if (receiveBg != null)
                            {
                                receiveBg.CurMaterialType = UISpriteEx.MaterialType.normal;
                            }
                        }
                        if (hasObj != null)
                        {
                            hasObj.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                // With no record for the day, neither the button nor the claimed marker is shown.
                if (receiveBtn != null)
                {
                    receiveBtn.gameObject.SetActive(false);
                }
                if (hasObj != null)
                {
                    hasObj.SetActive(false);
                }
            }
            Texture t = exResources.GetResource(ResourceType.TEXTURE, curinfoTargetMainRef.pic) as Texture;
            if (t != null)
            {
                if (pic != null)
                {
                    pic.mainTexture = t;
                }
                t = null;
            }
            else
            {
                Debug.LogError("找不到名为" + curinfoTargetMainRef.pic + "的图片预制");
            }
            if (targetName != null)
            {
                // The C# literal here is a backslash followed by n, so that two-character sequence
                // in the config text is removed.
                targetName.text = curinfoTargetMainRef.targetText.Replace("\\n", string.Empty);
            }
            //右边的顶部областьend==============
            //右边的产品областьbeg==============
            HideTargetItems();
            // The previews were hidden just before this call so slots beyond the new reward count
            // stay hidden. RefTargetItems re-shows only the slots it fills.
            RefTargetItems(curinfoTargetMainRef);
            //右边的产品областьend==============
           
            //目的类型显示beg==============
            //1、本类型一共多少目的
            //2、读本类型目的配置
            //3、读目的刷新信息
            //4、生成ui==》已领取的往后排
            TargetConfigRef _curConfigList = ConfigMng.Instance.GetTargetConfigRef(curinfoTargetMainRef.days);
            if (_curConfigList != null)
            {               
                targetConfigList.Clear();
                hasInfoList.Clear();
                CanInfoList.Clear();
                // Each step is sorted by its progress state: state 2 goes to the claimed list,
                // state 1 to the claimable list, and any other state or no record to the pending
                // list.
                for (int i = 0; i < _curConfigList.stepList.Count; i++)
                {                 
                    curEveryTarget = GameCenter.sevenTargetMng.GetEveryTargetInfoById(_curConfigList.stepList[i].id);
                    if (curEveryTarget != null)
                    {
                        if (curEveryTarget.EveryTargetState == 2)
                        {
                            hasInfoList.Add(_curConfigList.stepList[i]);
                        }
                        else if (curEveryTarget.EveryTargetState == 1)
                        {
                            CanInfoList.Add(_curConfigList.stepList[i]);
                        }
                        else
                        {
                            targetConfigList.Add(_curConfigList.stepList[i]);
                        }
                    }
                    else
                    {
                        targetConfigList.Add(_curConfigList.stepList[i]);
                    }                 
                }
                //整合
                targetConfigList.AddRange(hasInfoList);
                CanInfoList.AddRange(targetConfigList);
            }
            // Slots beyond CanInfoList.Count are hidden after this loop, so a day with fewer steps
            // than the last one shows only its own items.
            for (int i = 0; i < CanInfoList.Count; i++)
            {
                if (!allItems.ContainsKey(i))
                {
                  // A new row is created only for a position never filled before. The order passed
                  // is read from the step, not from the position.
                  TargetItemSubUI everyTargetUI = TargetItemSubUI.CreateEveryTarget(CanInfoList[i], grid.transform, CanInfoList[i].order, itemPrefab);
                  allItems.Add(i, everyTargetUI);
                }
                else
                {
                    allItems[i].SetData(CanInfoList[i], CanInfoList[i].order);
                    allItems[i].gameObject.SetActive(true);
                }
            }

            for (int i = CanInfoList.Count; i < allItems.Count; i++)
            {
                allItems[i].gameObject.SetActive(false);
            }

            if (grid != null)
            {
                // The grid and scroll view are reset after the rows change, so hidden rows leave
                // no gaps and the scroll position starts over.
                grid.Reposition();
            }
            if (view != null)
            {
                view.ResetPosition();
            }
        }
        //目的类型显示end==============
    }
    private void RefTargetItems(TargetMainRef _curRef)
    {
        targetItemsList.Clear();
        if (_curRef.rewardId != 0)
        {
            //根据 不同阶段， 要显示的掉落
            List<DropContentRef> curItemsList = ConfigMng.Instance.GetDropItemListByDropId(_curRef.rewardId);  //在掉落总表中获取对应的id 下的掉落物品列表信息 ==》 包含 种族 职业
            List<DropContentRef> curTargetItemsList = null; //掉落总表的一维列表

            if (curItemsList != null)
            {
                // Only drops whose first profession entry matches the player's profession or is 0
                // are kept. Entries with an empty profession list are left out.
                curTargetItemsList = curItemsList.FindAll((temp) =>
                { return temp.profNeededList.Count > 0 && (temp.profNeededList[0] == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || temp.profNeededList[0] == 0); });
            }
            else
            {
                Debug.LogError("掉落表中找不到：" + _curRef.rewardId + " 的掉落id配置。");
            }

            if(curTargetItemsList != null)
            {
                for (int i = 0; i < curTargetItemsList.Count; i++)
				{
					int eid = curTargetItemsList[i].rewardItemId;
					int count = curTargetItemsList[i].rewardNum;
					targetItemsList.Add(new EquipmentInfo(eid, count, EquipmentBelongTo.PREVIEW));
				}
            }
        }
        // Positions are filled in order. An existing preview is refilled and shown again, and a
        // new one is spawned under itemGrid. With rewardId 0 the list is empty, so every preview
        // stays hidden.
        for (int i = 0; i < targetItemsList.Count; ++i)
        {
            EquipmentInfo info = targetItemsList[i];
            if (!targetItems.ContainsKey(i))
            {
                ItemUI item = GameCenter.spawner.SpawnItemUI(itemGrid.transform, Vector3.zero, Vector3.one, true);
                item.FillInfo(info);
                targetItems.Add(i, item);
            }
            else
            {
                targetItems[i].FillInfo(info);
                targetItems[i].gameObject.SetActive(true);
            }
            if (itemGrid != null)
            {
                itemGrid.Reposition();
            }
        }
    }

    private void HideTargetItems()
    {
        // The keys are the contiguous positions 0..Count-1 added by RefTargetItems, so indexing by
        // i covers every pooled preview.
        for (int i = 0; i < targetItems.Count; i++)
        {
            if (targetItems[i] != null)
            {
                targetItems[i].gameObject.SetActive(false);
            }
        }
    }
    void OnDestroy()
    {
        // Hands each pooled preview back to the spawner when the panel is destroyed.
        foreach (var item in targetItems)
        {
            GameCenter.spawner.DespawnItemUI(item.Value);
        }
        targetItems.Clear();
    }
}
