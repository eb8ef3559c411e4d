/*
 * Displays one companion's six combat properties, star row, story text and shard progress, and
 * offers an advance request and a shard-exchange panel. Refresh rebuilds the whole view and runs
 * on open and on the companion's OnStateUpdata event. RefreshStoneNum runs on the player's
 * OnBaseUpdate event and redraws only the shard counter, slider, exchange button and full-star
 * text. Star-up events go to StarUpUI instead of redrawing here. OpenChangeWnd fills the exchange
 * panel and stores the shard count in changeNum, which SureChange later uses for both the gold
 * check and the cost, so SureChange depends on OpenChangeWnd having run first.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sub-window showing one companion's stats, stars, story and upgrade shards. UpdataInfo sets the
/// companion; while the window is open it moves the events to the new companion and redraws.
/// </summary>
public class EntourageBriefWnd : SubWnd
{
    public UISlider stoneSlider;
    public UILabel stoneNumLab;
    public UIButton getStoneBtn;
    public UISprite stoneSpr;
    public UISprite stoneQualityPic;
    public UILabel stoneNameLab;
    public UIButton advancedBtn;
    public GameObject stoneObj;
    /// <summary>
    /// One sprite per star position. Refresh shows the first CurStarNum entries and hides the rest,
    /// and it skips null entries.
    /// </summary>
    public List<UISprite> starList = new List<UISprite>();

    public GameObject starDes;
    public UILabel storyLab;  //故事
    /// <summary>
    /// Slot order is fixed by ShowProp: ATK, DEF, REALDMG, HPLIMIT, DMGRATE, DMGDOWNRATE. A slot is
    /// written only when both its name label and its value label are assigned.
    /// </summary>
    public UILabel[] propNameLab = new UILabel[6];  //属性标题
    public UILabel[] propValueLab = new UILabel[6];   //属性值
    public GameObject stoneChange;  //佣兵更换Obj
    public UILabel stoneChangeNameLab;
    public UILabel changeToItemName;  //更换到物品的名字
    public UILabel changeCostNum;  //花费数额
    public UIButton canChangeBtn;
    public UIGrid stoneChangeFather;
    public StarUpUI starUpUI;
    /// <summary>
    /// Stays null until UpdataInfo receives a non-null value. A later null argument leaves the
    /// previous companion in place.
    /// </summary>
    protected EntourageInfo curEntourageInfo;

    /// <summary>
    /// Key 0 is the source-shard slot and key 1 is the target-item slot of the exchange panel.
    /// OnDestroy returns every entry to the spawner.
    /// </summary>
    protected Dictionary<int, ItemUI> allItems = new Dictionary<int, ItemUI>(); //格子系统
    /// <summary>
    /// Written by OpenChangeWnd and read by SureChange. It keeps 0 until the panel has been opened
    /// once.
    /// </summary>
    protected int changeNum = 0;    //能转换成碎片的个数

    /// <summary>
    /// Handlers are assigned with '=' rather than '+=', so any earlier onClick delegate on these
    /// buttons is replaced. The exchange panel starts hidden.
    /// </summary>
    protected void Awake()
    {
        if (getStoneBtn != null)
            UIEventListener.Get(getStoneBtn.gameObject).onClick = OpenGetStoneWnd;
        if (advancedBtn != null)
            UIEventListener.Get(advancedBtn.gameObject).onClick = AskForAdvanced;
        if (canChangeBtn != null)
            UIEventListener.Get(canChangeBtn.gameObject).onClick = OpenChangeWnd;
        if (stoneChange != null)
            stoneChange.SetActive(false);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Redraws on every open. If no companion is set yet, ShowProp and Refresh both return
        // without touching any label.
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }


    /// <summary>
    /// Binding and unbinding act on whichever companion is current at that moment, so UpdataInfo
    /// unbinds the old companion before swapping it while the window is bound.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        // Both branches touch the same three handlers, so each bind is matched by an unbind. The
        // player's OnBaseUpdate handler is attached even when no companion is set.
        base.HandEvent(_bind);

        if (_bind)
        {
            if (curEntourageInfo != null)
            {
                curEntourageInfo.OnStateUpdata += Refresh;
                curEntourageInfo.OnStarUpdate += RefreshStarUpUI;
            }
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshStoneNum;
        }
        else
        {
            if (curEntourageInfo != null)
            {
                curEntourageInfo.OnStateUpdata -= Refresh;
                curEntourageInfo.OnStarUpdate -= RefreshStarUpUI;
            }
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshStoneNum;
        }
    }

    /// <summary>
    /// 这个函数是给使用者取消OnState事件的，防止销毁Wnd当时事件没解绑的问题
    /// </summary>
    public void CancelEvent()
    {
        // Removes only the two companion handlers. RefreshStoneNum stays attached to the player
        // until HandEvent(false) runs.
        if (curEntourageInfo != null)
        {
            curEntourageInfo.OnStateUpdata -= Refresh;
            curEntourageInfo.OnStarUpdate -= RefreshStarUpUI;
        }
    }

    /// <summary>
    /// 外部给佣兵更新佣兵信息
    /// </summary>
    public void UpdataInfo(EntourageInfo _info)
    {
        if (_info != null)
        {
            if (isOpen)
            {
                HandEvent(false);
            }
            curEntourageInfo = _info;
            if (isOpen)
            {
                HandEvent(true);
                // Redraws only while open. A closed window shows the new companion on its next
                // OnOpen.
                Refresh();
            }
        }
        else
        {
            // A null argument only logs. The current companion and its bindings are left
            // untouched.
            Debug.LogError("EntourageBriefWnd:  _info 为空");
        }
    }

    /// <summary>
    /// 如果需要播放佣兵升星特效，则打开StarUpUI,由StarUpUI调用Refresh;如果不需要播放佣兵升星特效，则直接调用Refresh方法
    /// </summary>
    private void RefreshStarUpUI(List<ProperSinger> _propList, int _curStar, int _nextStar, bool _state)
    {
        // The StarUpUI object is activated before the four event arguments are passed through
        // unchanged. If starUpUI is unassigned, nothing happens here.
        if(starUpUI != null)
        {
            starUpUI.gameObject.SetActive(true);
            starUpUI.ShowStarUpWnd(_propList, _curStar, _nextStar, _state);
        }
    }

    /// <summary>
    /// 这个函数由StarUpUi调用，以使佣兵属性能和星级同时改变
    /// </summary>
    protected void Refresh()
    {
        ShowProp();//显示属性
        if (curEntourageInfo != null)
        {
            // The shard count must also be non-zero. For example, 3 shards on an active 6-star
            // companion shows the button, but 0 shards hides it at any star level.
            if (canChangeBtn != null)
                canChangeBtn.gameObject.SetActive(curEntourageInfo.CurSoulNum != 0 && curEntourageInfo.IsActive && curEntourageInfo.CurStarNum >= 6);//如果已激活且星级不小于6，则碎片转换按钮显示出来
            // Example: with MaxStar 5, CurStarNum 4 shows the button and CurStarNum 5 hides it.
            // The button is always hidden for an inactive companion.
            if (advancedBtn != null)
                advancedBtn.gameObject.SetActive(curEntourageInfo.IsActive && curEntourageInfo.MaxStar > curEntourageInfo.CurStarNum);//显示隐藏进阶按钮
            // Shown only when stars are at or above MaxStar and no shards remain, so leftover
            // shards keep the full-star text hidden.
            if (starDes != null)
                starDes.SetActive(curEntourageInfo.MaxStar <= curEntourageInfo.CurStarNum && curEntourageInfo.CurSoulNum == 0);//如果达到最大星级,则隐藏升级按钮和2个文字,显示满星文字
            if (storyLab != null)
                storyLab.text = "[b]" + curEntourageInfo.EntourageDes;
            EquipmentInfo eqInfo = new EquipmentInfo(curEntourageInfo.NeedSoulId, EquipmentBelongTo.PREVIEW);  //用来获取道具的名字和图片
            if (eqInfo == null)
            {
                Debug.LogError("找不到id为：" + curEntourageInfo.NeedSoulId + "的物品配置，策划：lorroro");
            }
            else
            {
                if (stoneSpr != null)
                {
                    // stoneQualityPic is used whenever stoneSpr is assigned, so these two fields
                    // must be assigned together.
                    stoneSpr.spriteName = eqInfo.IconName;
                    stoneSpr.gameObject.SetActive(true);
                    stoneQualityPic.gameObject.SetActive(true);
                    stoneQualityPic.color = eqInfo.ItemColor;
                }
                if (stoneNameLab != null)
                    stoneNameLab.text = "[b]" + eqInfo.ItemName;
            }
            
            // Example: an inactive companion with 4 shards reads 4/10, and the slider is set to
            // 0.4. Once it is active with StarUpNeedSoulNum 20, the same 4 shards read 4/20 and
            // the slider is set to 0.2.
            if (stoneNumLab != null)
            {
                if (curEntourageInfo.IsActive)
                    stoneNumLab.text = "[b]" +curEntourageInfo.CurSoulNum.ToString()+ "/" + curEntourageInfo.StarUpNeedSoulNum.ToString();
                else
                    stoneNumLab.text = "[b]" + curEntourageInfo.CurSoulNum.ToString() + "/" + 10;
            }
            if(stoneSlider != null)
            {
                stoneSlider.gameObject.SetActive(true);
                if(curEntourageInfo.IsActive)
                {
                    // Both operands are cast to float, so 4/20 gives 0.2 instead of the integer
                    // result 0.
                    stoneSlider.value = (float)curEntourageInfo.CurSoulNum / (float)curEntourageInfo.StarUpNeedSoulNum;
                }
                else
                {
                    stoneSlider.value = curEntourageInfo.CurSoulNum / 10f;
                }
            }

            // Entry j is lit when j < CurStarNum, so CurStarNum 3 lights entries 0 to 2. Stars
            // beyond the list length are not drawn.
            for (int j = 0; j < starList.Count; j++)
            {
                if (starList[j] != null)
                {
                    if (j < curEntourageInfo.CurStarNum)
                        starList[j].gameObject.SetActive(true);
                    else
                        starList[j].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 显示属性
    /// </summary>
    protected void ShowProp()
    {
        // Returns before writing anything when no companion is set, so the labels keep their last
        // text.
        if (curEntourageInfo == null)
            return;
        if (propNameLab[0] != null && propValueLab[0] != null)
        {
            propNameLab[0].text = "[b]" + ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.ATK);
            propValueLab[0].text = "[b]" + curEntourageInfo.PropList[ActorPropertyTag.ATK];
        }
        if (propNameLab[1] != null && propValueLab[1] != null)
        {
            propNameLab[1].text = "[b]" + ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.DEF);
            propValueLab[1].text = "[b]" + curEntourageInfo.PropList[ActorPropertyTag.DEF];
        }
        if (propNameLab[2] != null && propValueLab[2] != null)
        {
            propNameLab[2].text = "[b]" + ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.REALDMG);
            propValueLab[2].text = "[b]" + curEntourageInfo.PropList[ActorPropertyTag.REALDMG];
        }
        if (propNameLab[3] != null && propValueLab[3] != null)
        {
            propNameLab[3].text = "[b]" + ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.HPLIMIT);
            propValueLab[3].text = "[b]" + curEntourageInfo.PropList[ActorPropertyTag.HPLIMIT];
        }
        if (propNameLab[4] != null && propValueLab[4] != null)
        {
            propNameLab[4].text = "[b]" + ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.DMGRATE);
            propValueLab[4].text = "[b]" + curEntourageInfo.PropList[ActorPropertyTag.DMGRATE];
        }
        if (propNameLab[5] != null && propValueLab[5] != null)
        {
            propNameLab[5].text = "[b]" + ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.DMGDOWNRATE);
            propValueLab[5].text = "[b]" + curEntourageInfo.PropList[ActorPropertyTag.DMGDOWNRATE];
        }
    }

    protected void OpenGetStoneWnd(GameObject go)
    {
    }

    /// <summary>
    /// 点击进阶按钮发送的事件
    /// </summary>
    protected void AskForAdvanced(GameObject go)
    {
        // Only sends the request, keyed by ConfigID. The display changes later only through the
        // bound OnStateUpdata and OnStarUpdate handlers.
        if (curEntourageInfo != null)
        {
            GameCenter.entourageMng.C2S_Entourage(curEntourageInfo.ConfigID, EntourageActionType.ASKUPGRADE);
        }
    }

    /// <summary>
    /// 点击碎片转换按钮触发的事件，打开窗口
    /// </summary>
    protected void OpenChangeWnd(GameObject go)
    {
        // The panel is shown even when no companion is set, and in that case it keeps its earlier
        // content.
        if (stoneChange != null)
            stoneChange.SetActive(true);
        if (curEntourageInfo != null)
        {
            // The source is the companion's itemId and the target is item id 15, both built as
            // preview infos.
            EquipmentInfo eqInfo = new EquipmentInfo(curEntourageInfo.itemId, EquipmentBelongTo.PREVIEW);
            if (eqInfo == null)
                Debug.LogError("找不到id为：" + curEntourageInfo.itemId + "的物品配置，物品表，策划：lorroro");
            EquipmentInfo targetEqInfo = new EquipmentInfo(15, EquipmentBelongTo.PREVIEW);
            if (targetEqInfo == null)
                Debug.LogError("找不到id为：15 的物品配置，物品表，策划：lorroro");

            if (stoneChangeFather != null)
            {
                // Each slot is spawned under stoneChangeFather the first time and only refilled
                // afterwards, so reopening the panel adds no new children.
                if (!allItems.ContainsKey(0))
                {
                    ItemUI ui = GameCenter.spawner.SpawnItemUI(stoneChangeFather.transform, Vector3.zero, Vector3.one);
                    ui.FillInfo(eqInfo);
                    allItems[0] = ui;
                }
                else
                    allItems[0].FillInfo(eqInfo);
                if (!allItems.ContainsKey(1))
                {
                    ItemUI ui = GameCenter.spawner.SpawnItemUI(stoneChangeFather.transform, Vector3.zero, Vector3.one);
                    ui.FillInfo(targetEqInfo);
                    allItems[1] = ui;
                }
                else
                    allItems[1].FillInfo(targetEqInfo);

            }

            // The count is looked up by the EID of the info built from itemId.
            changeNum = GameCenter.inventoryMng.GetNumberByID(eqInfo.EID); //背包里碎片的数量
            if (stoneChangeNameLab != null)
                stoneChangeNameLab.text = "[b]" + eqInfo.ItemName + "x" + changeNum;
            // Worked numbers: 3 shards of Quality 2 show the target as x6 and a cost of 3000, and
            // SureChange checks the same 3 * 1000 against the player's gold.
            if (changeToItemName != null)
                changeToItemName.text = "[b]" + targetEqInfo.ItemName + "x" + changeNum * eqInfo.Quality;
            if (changeCostNum != null)
                changeCostNum.text = "[b]" + changeNum * 1000;
        }
    }

    /// <summary>
    /// 接收对应道具中数量的变化
    /// </summary>
    /// <param name="_tag"></param>
    /// <param name="_value"></param>
    /// <param name="_state"></param>
    protected void RefreshStoneNum(ActorBaseTag _tag, int _value, bool _state)
    {
        // Only tags whose integer value is 9001 or above get past this check.
        if ((int)_tag < 9001)
            return;
        // Redraws a subset of Refresh: shard text, slider, exchange button and full-star text.
        // Stars, properties and the advance button are left alone.
        if (curEntourageInfo != null)
        {
            if (stoneNumLab != null)
            {
                // As in Refresh, a companion that is not yet active is measured against 10 shards.
                stoneNumLab.text = "[b]" + curEntourageInfo.CurSoulNum.ToString() + "/" + (curEntourageInfo.IsActive ? curEntourageInfo.StarUpNeedSoulNum : 10).ToString();
            }
            if (stoneSlider != null)
            {
                stoneSlider.value = (float)curEntourageInfo.CurSoulNum / (float)(curEntourageInfo.IsActive ? curEntourageInfo.StarUpNeedSoulNum : 10);
            }
            if (canChangeBtn != null)
                canChangeBtn.gameObject.SetActive(curEntourageInfo.CurSoulNum != 0 && curEntourageInfo.IsActive && curEntourageInfo.CurStarNum >= 6);//如果已激活且星级不小于6，则碎片转换按钮显示出来
            if (starDes != null)
                starDes.SetActive(curEntourageInfo.MaxStar <= curEntourageInfo.CurStarNum && curEntourageInfo.CurSoulNum == 0);//隐藏满星文字
        }
    }

    /// <summary>
    /// 碎片转换按钮上方关闭窗口按钮的事件
    /// </summary>
    public void SureChange()
    {
        // Gold is checked first and bag space second. Either failure shows a client message and
        // returns with the panel still open.
        if (changeNum * 1000 > GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount)
        {
            GameCenter.messageMng.AddClientMsg(12, 205, false);
            return;
        }
        if (GameCenter.inventoryMng.IsBagFull)
        {
            GameCenter.messageMng.AddClientMsg(18);
            return;
        }
        if (curEntourageInfo != null)
        {
            // The request carries only ConfigID, not changeNum. The panel closes after this step
            // even when no companion is set.
            GameCenter.entourageMng.C2S_ChangeStone(curEntourageInfo.ConfigID);
        }
        if (stoneChange != null)
            stoneChange.SetActive(false);
    }

    /// <summary>
    /// 碎片转换按钮下方取消按钮的事件
    /// </summary>
    public void CancelChange()
    {
        if (stoneChange != null)
            stoneChange.SetActive(false);
    }

    private void OnDestroy()
    {
        // The enumerator is driven by hand rather than by foreach, so it is disposed explicitly
        // before the dictionary is cleared.
        var ite = allItems.GetEnumerator();
        while (ite.MoveNext())
            GameCenter.spawner.DespawnItemUI(ite.Current.Value);
        ite.Dispose();
        allItems.Clear();
    }


}
