/*
 * Drives the mount feeding panel. It reads the shared current mount from the mount manager, sends
 * feed requests of 1 or 50 items, and redraws whenever that mount raises its fed event. Refresh
 * redraws the whole panel: it fills the four property rows, plays a star effect on level-up and
 * updates experience. It then calls SetBaseMount for the feed item and max-level state, and
 * ShowModel for the stars, the name and the preview model. Models are grouped in pages of ten
 * levels, which the left and right buttons step through.
 */
using UnityEngine;
using System.Collections.Generic;

public class MountFeedWnd : SubWnd
{
    public UIGrid                   propFather;

    public PetDevourUI[]            propUI;

    public UIButton                 feedBtn;

    public UIButton                 feedTenBtn;

    public GameObject               maxLevObj;
    
    public UISlider                 expSlider;

    public UILabel                  expLab;

    public UILabel                  levelLab;

    public UIExGrid                 itemUIFather;

    public UILabel                  feedItemLab;

    public UILabel                  foodNum;

    public UIFxAutoActive           upLevelFx;

    public GameObject               critObj;

    public ButtonLongPress          longPress;

    public GameObject               leftBtn;            //向左按钮
    
    public GameObject               rightBtn;           //向右按钮

    public UILabel                  nameLab;            //坐骑名字

    public UITexture                modelTexture;       //坐骑模型

    public UISlider                 starSlider;         //星星前景

    public GameObject               starFx;             //星星动效
    /// <summary>
    /// Spawned on the first SetBaseMount and refilled on later calls.
    /// </summary>
    protected ItemUI                itemUI;

    protected MountInfo             curMountInfo;       //当前坐骑信息

    /// <summary>
    /// Page whose model is currently previewed; ShowModel rebuilds the preview only when the
    /// computed page differs from this value.
    /// </summary>
    private int                     curLevParagraph;    //当前展示坐骑的阶段

    /// <summary>
    /// Mount level seen by the previous Refresh, compared with the new level to detect a level-up.
    /// </summary>
    private int                     oldLev = 1;         //刷新前的坐骑等级

    /// <summary>
    /// Suppresses the level-up effect on the first Refresh after opening, when oldLev still holds
    /// its initial 1 or the level from an earlier opening.
    /// </summary>
    private bool                    firstInto = true;   //第一次进入
    
    private int                     curPage = 1;        //当前页(初始化为1)
    protected void Awake()
    {
        // The reference is captured once here; HandEvent and OnDisable subscribe to and
        // unsubscribe from this same object.
        curMountInfo = GameCenter.mountMng.CurMountInfo;
        if(curMountInfo == null)
        {
            Debug.LogError("当前curMountInfo数据引用为空");
        }
        if (feedBtn != null)
        {
            // Uses onPress rather than onClick because ClickFeed needs both the press and the
            // release to start and stop the long press.
            UIEventListener.Get(feedBtn.gameObject).onPress = ClickFeed;
        }
        if (feedTenBtn != null)
        {
            UIEventListener.Get(feedTenBtn.gameObject).onClick = ClickFeedTen;
        }
        if (leftBtn != null)
        {
            UIEventListener.Get(leftBtn.gameObject).onClick = OnClickLeft;
        }
        if (rightBtn != null)
        {
            UIEventListener.Get(rightBtn.gameObject).onClick = OnClickRight;
        }
        if (critObj != null)
        {
            critObj.SetActive(false);
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        firstInto = true;
        // curLevParagraph is reset after Refresh, so the next Refresh rebuilds the model preview
        // even if the page has not changed.
        Refresh();
        curLevParagraph = 0;
    }
    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            if(curMountInfo != null)
            {
                curMountInfo.OnBeFeeded += Refresh;
                //暴击特效
                curMountInfo.OnFeedCritEvent += ShowCritObj;
            }
        }
        else
        {
            if (curMountInfo != null)
            {
                curMountInfo.OnBeFeeded -= Refresh;
                //暴击特效
                curMountInfo.OnFeedCritEvent -= ShowCritObj;
            }
        }
    }
    
    /// <summary>
    /// Removes the same handlers that HandEvent adds; in C# removing a delegate that was never
    /// subscribed has no effect.
    /// </summary>
    void OnDisable()
    {
        if (curMountInfo != null)
        {
            curMountInfo.OnBeFeeded -= Refresh;
            //暴击特效
            curMountInfo.OnFeedCritEvent -= ShowCritObj;
        }
    }

    //点击投喂
    void ClickFeed(GameObject go, bool _state)
    {
        //按下
        if (_state)
        {
            if (curMountInfo != null)
            {
                // Feeding is refused unless the player's level exceeds the mount's: with both at
                // 30, client message 13 is shown and no request is sent.
                if (GameCenter.mainPlayerMng.MainPlayerInfo.Level <= curMountInfo.Level)
                {
                    GameCenter.messageMng.AddClientMsg(13);
                    return;
                }

                if (longPress != null)
                {
                    // The action is reassigned on every press and reads the inventory each time it
                    // runs. With no feed item, it opens quick buy for one and feeds 1 only from
                    // the purchase callback.
                    longPress.OnPressEvent = () =>
                    {
                        if (GameCenter.inventoryMng.GetNumberByType(curMountInfo.FeedID) < 1)
                        {
                            GameCenter.messageMng.OpenQuickBuyUI(new EquipmentInfo(curMountInfo.FeedID, 1, EquipmentBelongTo.PREVIEW), () =>
                            {
                                GameCenter.mountMng.C2S_FeedMount(1);
                            });
                        }
                        else
                        {
                            GameCenter.mountMng.C2S_FeedMount(1);
                        }
                    };

                    longPress.OnLongPressBtn();
                }
            }
        }
        else
        {
            if (longPress != null)
            {
                longPress.StopPress();
            }
        }       
    }

    /// <summary>
    /// Sends a single request for 50 items after the same level check as ClickFeed. With no feed
    /// item in the inventory, it offers a quick buy of 50 and sends the request from its callback.
    /// </summary>
    void ClickFeedTen(GameObject go)
    {
        if (curMountInfo != null)
        {
            if (GameCenter.mainPlayerMng.MainPlayerInfo.Level <= curMountInfo.Level)
            {
                GameCenter.messageMng.AddClientMsg(13);
                return;
            }

            if (GameCenter.inventoryMng.GetNumberByType(curMountInfo.FeedID) < 1)
            {
                GameCenter.messageMng.OpenQuickBuyUI(new EquipmentInfo(curMountInfo.FeedID, 50, EquipmentBelongTo.PREVIEW), () =>
                    {
                        GameCenter.mountMng.C2S_FeedMount(50);
                    });
            }
            else
            {
                GameCenter.mountMng.C2S_FeedMount(50);
            }
        }
    }

    void ShowCritObj()
    {
        if (critObj != null)
        {
            critObj.SetActive(true);
            // The tween component is added if the crit object has none, then played forward each
            // time a crit event arrives.
            UIPlayTween playTween = critObj.GetComponent<UIPlayTween>();
            if (playTween == null)
            {
                playTween = critObj.AddComponent<UIPlayTween>();
            }
            playTween.Play(true);
        }
    }

    public void CloseCritObj()
    {
        if (critObj != null)
        {
            critObj.SetActive(false);
        }
    }

    void Refresh()
    {
        if(curMountInfo != null)
        {
            List<ProperSinger> TempList = new List<ProperSinger>();
            //更新属性
            foreach (ProperSinger propertySinger in curMountInfo.PropDic.Values)
            {
                TempList.Add(propertySinger);
            }
            // The property rows are filled only when the mount reports exactly four properties, in
            // the dictionary's enumeration order; with any other count the rows keep their
            // previous values.
            if (TempList.Count == 4)
            {
                if (propUI[0] != null)
                {
                    propUI[0].SetData((int)TempList[0].tag, TempList[0].before, TempList[0].after);
                }
                if (propUI[1] != null)
                {
                    propUI[1].SetData((int)TempList[1].tag, TempList[1].before, TempList[1].after);
                }
                if (propUI[2] != null)
                {
                    propUI[2].SetData((int)TempList[2].tag, TempList[2].before, TempList[2].after);
                }
                if (propUI[3] != null)
                {
                    propUI[3].SetData((int)TempList[3].tag, TempList[3].before, TempList[3].after);
                }
            }
            //升级播放动画
            
            if (!firstInto)
            {
                if (oldLev < GameCenter.mountMng.CurMountInfo.Level)
                {
                    // The star to break is the level's position inside its group of ten: level 23
                    // gives 3, and level 20 gives 0, which becomes 10 for the last star.
                    int playEffectNum = GameCenter.mountMng.CurMountInfo.Level % 10;
                    if(playEffectNum == 0)
                    {
                        playEffectNum = 10;
                    }
                    
                    PlayEffect(playEffectNum);
                }
            }
            firstInto = false;
            oldLev = GameCenter.mountMng.CurMountInfo.Level;
            //更新经验
            if (expSlider != null)
            {
                // Experience is shown as a fraction of the current level's requirement; 150 of 600
                // gives 0.25. SetBaseMount runs afterwards and sets the slider to 1 at max level.
                expSlider.value = (float)curMountInfo.curExp/curMountInfo.CurLevelNeedExp;
            }
            if (expLab!=null)
            {
                expLab.text = "[b]" + curMountInfo.curExp.ToString() + "/" + curMountInfo.CurLevelNeedExp.ToString();
            }
            SetBaseMount();
            ShowModel();
        }
    }


    //投喂的信息
    void SetBaseMount()
    {
        if (itemUIFather != null)
        {
            // Two counts are read: haveItem, by ID, only grays the icon when it is 0, while
            // foodNumber, by type, is what the label shows.
            int haveItem = GameCenter.inventoryMng.GetNumberByID(curMountInfo.FeedID);
            EquipmentInfo itemInfo = new EquipmentInfo(curMountInfo.FeedID, EquipmentBelongTo.PREVIEW);

            if (itemUI == null)
            {
                itemUI = GameCenter.spawner.SpawnItemUI(itemUIFather, 1, null);
                itemUI.FillInfo(itemInfo);
            }
            else
            {
                itemUI.FillInfo(itemInfo);
            }
            if(haveItem == 0)
            {
                itemUI.itemIcon.CurMaterialType = UISpriteEx.MaterialType.Gray;
            }
            
            int foodNumber = GameCenter.inventoryMng.GetNumberByType(itemInfo.EID);
            if (feedItemLab!=null)
            {
                feedItemLab.text = "[b]" + itemInfo.ItemName;
            }
            if (foodNum != null)
            {
                // Shows the owned count against a fixed cost of 1, for example 7/1, using NGUI
                // color tags.
                foodNum.text = "[b][EECA34FF]" + foodNumber +"[-][B7D3DDFF]/" + "1[-]";
            }
            if (levelLab != null)
            {
                levelLab.text = "[b]" + curMountInfo.Level;
            }
        }

        // Parameter 943's val is the level at which feeding stops. At or above it, the feed
        // controls, experience label and item display are hidden and the slider is filled. If the
        // parameter is missing, none of these objects change.
        ParaConfigRef curRef = ConfigMng.Instance.GetParaRef(943);
        if(curRef != null)
        {
            if(curMountInfo.Level >= curRef.val)
            {
                if(maxLevObj != null)
                {
                    maxLevObj.SetActive(true);
                }
                
                if (feedBtn != null)
                {
                    feedBtn.gameObject.SetActive(false);
                }
                if(feedTenBtn != null)
                {
                    feedTenBtn.gameObject.SetActive(false);
                }
                if(expSlider != null)
                {
                    expSlider.value = 1;
                }
                if(expLab != null)
                {
                    expLab.gameObject.SetActive(false);
                }
                if(itemUIFather != null)
                {
                    itemUIFather.gameObject.SetActive(false);
                }
                if(feedItemLab != null)
                {
                    feedItemLab.gameObject.SetActive(false);
                }
                if(foodNum != null)
                {
                    foodNum.gameObject.SetActive(false);
                }
            }
            else
            {
                if (maxLevObj != null)
                {
                    maxLevObj.SetActive(false);
                }
                
                if (feedBtn != null)
                {
                    feedBtn.gameObject.SetActive(true);
                }
                if (feedTenBtn != null)
                {
                    feedTenBtn.gameObject.SetActive(true);
                }
            }
        }
    }
    
    //小坐骑模型
    void ShowModel()
    {
        //更新星星背景 和 坐骑名字
        if(starSlider != null)
        {
            // Fraction of filled stars: level 7 gives 0.7, and a multiple of ten such as 20 gives
            // 1 rather than 0.
            int level = curMountInfo.Level % 10;
            if(level == 0)
            {
                starSlider.value = 1;
            }
            else
            {
                starSlider.value = (float)level / 10;
            }
        }
        MountRef currentMountRef = ConfigMng.Instance.GetMountRef(curMountInfo.Level);
        
        if(currentMountRef != null && nameLab != null)
        {
            nameLab.text = "[b]" + currentMountRef.mountName;
        }

        // The page is the level's group of ten, rounded up: level 20 is page 2 and level 21 is
        // page 3. Assigning through CurPage also clamps the value and toggles the arrow buttons.
        CurPage = curMountInfo.Level % 10 == 0 ? curMountInfo.Level / 10 : curMountInfo.Level / 10 + 1;
        if (curLevParagraph != CurPage)
        {
            curLevParagraph = CurPage;
            if(curMountInfo != null)
            {
                // The preview shows the first level of the page, (page - 1) * 10 + 1, so page 3
                // previews level 21 with the current mount's item ID and equipment.
                MountInfo _mountInfo = new MountInfo((curLevParagraph - 1) * 10 + 1, curMountInfo.ItemID, curMountInfo.EqDic, (PlayerBaseInfo)GameCenter.mainPlayerMng.MainPlayerInfo);
                if (modelTexture != null)
                {
                    GameCenter.previewManager.TryPreviewMount(_mountInfo, modelTexture, ActorAnimFSM.EventType.Idle);
                }
            }
        }
    }

    /// <summary>
    /// Both arrows are shown first, then hidden at the ends. A value of 1 or less becomes 1 without
    /// a left arrow, and a value at or above the mount table size divided by ten becomes that limit
    /// without a right arrow; with 100 entries the range is 1 to 10. The upper clamp runs last, so
    /// it wins when the table has fewer than ten entries.
    /// </summary>
    protected int CurPage 
    {
        get 
        {
            return curPage;
        }
        set
        {
            if(leftBtn != null)
                leftBtn.SetActive(true);
            if(rightBtn != null)
                rightBtn.SetActive(true);
            curPage = value;
            if(curPage <= 1)
            {
                if(leftBtn != null)
                    leftBtn.SetActive(false);
                curPage = 1;
            }
            if(curPage >= ConfigMng.Instance.GetMountRefTable().Count / 10)
            {
                if(rightBtn != null)
                    rightBtn.SetActive(false);
                curPage = ConfigMng.Instance.GetMountRefTable().Count / 10;
            }   
        }
    }

    //show pre level mount
    void OnClickLeft(GameObject go)
    {
        CurPage -= 1;
        RefPageModel();
    }

    //show after level mount
    void OnClickRight(GameObject go)
    {
        CurPage += 1;
        RefPageModel();
    }

    void RefPageModel()
    {
        // The name label keeps the name for the mount's real level, while the model switches to
        // the first level of the selected page.
        MountRef currentMountRef = curMountInfo == null ? null : ConfigMng.Instance.GetMountRef(curMountInfo.Level);
        if(currentMountRef != null && nameLab != null)
        {
            nameLab.text = "[b]" + currentMountRef.mountName;
        }
        if (curMountInfo != null)
        {
            MountInfo _mountInfo = new MountInfo((CurPage - 1) * 10 + 1, curMountInfo.ItemID, curMountInfo.EqDic, (PlayerBaseInfo)GameCenter.mainPlayerMng.MainPlayerInfo);
            if (modelTexture != null)
            {
                GameCenter.previewManager.TryPreviewMount(_mountInfo, modelTexture, ActorAnimFSM.EventType.Idle);
            }
        }
    }

    void OnDestroy()
    {
        GameCenter.spawner.DespawnItemUI(itemUI);
    }

    /// <summary>
    /// Moves the template star effect to slot _nextStar at x = -92 + 39 * _nextStar, so slot 3
    /// gives 25 and slot 10 gives 298. It then clones the template under the same parent with the
    /// same position and scale and activates only the clone.
    /// </summary>
    void PlayEffect(int _nextStar)
    {
        //设置星星位置
        starFx.transform.localPosition = new Vector3(-92 + (_nextStar * 39), starFx.transform.localPosition.y, starFx.transform.localPosition.z);
        //升级了 播放星星破碎时的特效
        GameObject go = Instantiate(starFx) as GameObject;
        go.transform.parent = starFx.transform.parent;
        go.transform.localPosition = starFx.transform.localPosition;
        go.transform.localScale = starFx.transform.localScale;
        go.SetActive(true);
    }

}
