/*
 * Shows the player's active heroes for renting to the guild. Awake requests rent info, and each
 * OnGetMyRentHeroEvent runs Refresh. Refresh rebuilds the hero list, updates one head item per
 * hero ID, and re-selects the current or first hero by sending OnClick to its item. ClickHead
 * fills the detail labels and model, then sets the rent and cancel buttons from the manager's
 * rented hero ID and rent cooldown. While the cooldown runs, a countdown timer is shown instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroGuildRentWnd : GUIBase
{
    public GameObject closeBtn;
    public UIButton heroExpeBtn;           //出发
    public UIButton rentBtn;               //出租
    public UITimer cdTimer;                //超时提示
    public UIButton cancelRentBtn;         //取消出租
    public UITexture modelTextrue;         //模型
    public UIGrid uiFather;                //Head
    public UILabel levelLab;               //英雄等级
    public UISlider lvSlider;              //升级进度条
    public UILabel sliderNumLab;           //进度条数值
    public UILabel nameLab;                //英雄名字
    public UISprite typeSpr;               //英雄类型
    public UILabel fightLab;               //战斗力
    public UISlider starSlider;            //星级
    public UILabel bgTextLab;              //背景描述
    
    /// <summary>
    /// Holds the selected hero; it is kept across refreshes so Refresh can re-select it by hero ID.
    /// </summary>
    protected HeroExpeditionSingle curSingle;
    /// <summary>
    /// Head items are keyed by hero ID, created once and rebound on later refreshes.
    /// </summary>
    protected Dictionary<int, NewEntourageItem> allHeadItems = new Dictionary<int, NewEntourageItem>();
    protected List<HeroExpeditionSingle> myHeroList = new List<HeroExpeditionSingle>();

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        // The rent info request goes out as soon as the window is created.
        GameCenter.heroExpeditionMng.C2S_AskRentInfo();
        
        if (rentBtn != null)
        {
            UIEventListener.Get(rentBtn.gameObject).onClick = ClickRent;
        }
        if (cancelRentBtn != null)
        {
            UIEventListener.Get(cancelRentBtn.gameObject).onClick = ClickCancelRent;
        }
        if (heroExpeBtn != null)
        {
            UIEventListener.Get(heroExpeBtn.gameObject).onClick = ClickExped;
        }

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.heroExpeditionMng.OnGetMyRentHeroEvent += Refresh;
        }
        else
        {
            GameCenter.heroExpeditionMng.OnGetMyRentHeroEvent -= Refresh;
        }
    }

    protected void Refresh()
    {
        // Only entourages with IsActive set are listed; a missing dictionary is logged and leaves
        // the list empty.
        myHeroList.Clear();
        FDictionary _dic = GameCenter.entourageMng.EntourageDic;
        if (_dic == null)
        {
            Debug.LogError("佣兵数据读取错误，quatetra");
        }
        else
        {
            foreach (EntourageInfo item in _dic.Values)
            {
                if (item.IsActive)
                {
                    HeroExpeditionSingle enInfo = new HeroExpeditionSingle(item);
                    myHeroList.Add(enInfo);
                }
            }
        }
        if (uiFather != null)
        {
            for (int i = 0; i < myHeroList.Count; i++)
            {                    
                if (!allHeadItems.ContainsKey(myHeroList[i].heroID))
                {
                    NewEntourageItem item = NewEntourageItem.CreateNew(uiFather.gameObject.transform);
                    item.SetHeroExData(myHeroList[i], true, ClickHead);
                    allHeadItems[myHeroList[i].heroID] = item;
                }
                else
                {
                    allHeadItems[myHeroList[i].heroID].SetHeroExData(myHeroList[i], true, ClickHead);
                }
            }
            uiFather.Reposition();
            // Re-selection goes through the head item's OnClick message rather than a direct
            // ClickHead call; DontRequireReceiver stops the send from raising an error if no
            // receiver exists.
            if (curSingle != null)
            {
                allHeadItems[curSingle.heroID].SendMessage("OnClick", allHeadItems[curSingle.heroID], SendMessageOptions.DontRequireReceiver);
            }
            else if (myHeroList.Count > 0)
            {
                // With nothing selected yet, the first listed hero is selected; with no heroes,
                // nothing is selected.
                allHeadItems[myHeroList[0].heroID].SendMessage("OnClick", allHeadItems[myHeroList[0].heroID], SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    protected void ClickHead(HeroExpeditionSingle _data)
    {
        // Refresh wraps each hero in a new HeroExpeditionSingle, so this reference check only
        // skips the very same object, not the same hero after a refresh.
        if (_data == curSingle)
        {
            return;
        }
        curSingle = _data;
        if (levelLab != null)
        {
            levelLab.text = "[b]" + _data.heroLevel;
        }
        if (nameLab != null)
        {
            nameLab.text = "[b]" + _data.enInfo.Name;
        }
        if (lvSlider != null)
        {
            // The slider fills to the ratio of current to next-level experience; for example,
            // 30/120 gives 0.25.
            lvSlider.value = (float)_data.enInfo.CurExp / (float)_data.enInfo.NextLvExp;
        }
        if (sliderNumLab != null)
        {
            sliderNumLab.text = "[b]"+_data.enInfo.CurExp + "/" + _data.enInfo.NextLvExp;
        }
        if (typeSpr != null)
        {
            typeSpr.spriteName = _data.enInfo.EntourageType(_data.enInfo.EntourageRef.type);
        }
        if (fightLab != null)
        {
            fightLab.text = "[b]" + _data.fightValue;
        }
        if (starSlider != null)
        {
            // Star count over 6; for example, 3 stars fills half the slider.
            starSlider.value = _data.starNum / 6f;
        }
        if (bgTextLab != null)
        {
            bgTextLab.text = "[b]"+_data.enInfo.EntourageDes;
        }
        if (modelTextrue != null)
        {
            GameCenter.previewManager.TryPreviewSingelEntourage(_data.heroID, modelTextrue);
        }
        int rentID = GameCenter.heroExpeditionMng.MyRentHeroID;
        int cdTime = GameCenter.heroExpeditionMng.RentCdTime;
        // A nonzero cooldown hides both buttons until the timer runs out.
        if (cdTime != 0)
        {
            rentBtn.gameObject.SetActive(false);
            cancelRentBtn.gameObject.SetActive(false);
            //开始或者重启计时器
            if (cdTimer != null)
            {
                cdTimer.gameObject.SetActive(true);
                cdTimer.timeShowMode = UITimer.TimeShowMode.ChineseForHour;
                // Passes the cooldown shifted onto the realtimeSinceStartup clock; for example, a
                // 60-second cooldown at 100 seconds gives 160.
                cdTimer.StartTimer(cdTime + (int)Time.realtimeSinceStartup);
                // rentID was read when this hero was selected, not when the timer ends.
                cdTimer.onTimeOut = x =>
                    {
                        SetRentBtn(rentID == _data.heroID);
                    };
            }
        }
        else
        {
            if (cdTimer != null)
            {
                cdTimer.gameObject.SetActive(false);
            }
            SetRentBtn(rentID == _data.heroID);
        }
    }

    /// <summary>
    /// true means the selected hero is the rented one, so only the cancel button shows; false shows
    /// only the rent button.
    /// </summary>
    protected void SetRentBtn(bool _state)
    {
        if (_state)
        {
            rentBtn.gameObject.SetActive(false);
            cancelRentBtn.gameObject.SetActive(true);
        }
        else
        {
            rentBtn.gameObject.SetActive(true);
            cancelRentBtn.gameObject.SetActive(false);
        }
    }

    protected void ClickRent(GameObject go)
    {
        if (curSingle != null)
        {
            // Sends the selected hero's ID; nothing is sent before a hero has been selected.
            GameCenter.heroExpeditionMng.C2S_RentMyHero((ulong)curSingle.heroID);
        }
    }

    protected void ClickCancelRent(GameObject go)
    {
        GameCenter.heroExpeditionMng.C2S_CancelRent();
    }

    protected void ClickExped(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.HEROEXPEDITION);
    }

    private void CloseWnd(GameObject _obj)
    {
        // Hides this window and returns to the guild main window's daily sub-window.
        GameCenter.uIMng.HideGUI(GUIType.HERORENT);
        GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN, SubGUIType.GUILDEDAILY);
    }
}
