/*
 * Shows the escort cart activity window: the cart at the current reward level, its two rewards,
 * the upgrade item and amount, and whether the activity is open now. Opening requests a cart
 * refresh from the dart manager. Each OnGetDartRewardLevEvent redraws the window from the config
 * for GameCenter.dartMng.curRewardLev and from the camp's activity times. The upgrade button
 * checks how much of the saved cart's upgrade item the player holds before asking the server to
 * upgrade, and the go button asks to enter the activity scene.
 */
using System;
using st.net.NetBase;
using UnityEngine;

public class DartActivityWnd : GUIBase
{
    public UILabel nameLabel;
    public UITexture dartCarTex;
    public UISprite rewardOneSp;
    public UILabel rewardOneNum;
    public UISprite rewardTwoSp;
    public UILabel rewardTwoNum;
    public GameObject needItemFather;
    protected ItemUI needItem;
    public UILabel needItmNum;
    public UIButton upLevBtn;
    public UIButton goToBtn;
    public GameObject grayBtn;
    public UIButton closeBtn;

    public GameObject inTaskingGo;
    public UILabel openTimeLabel;

    public GameObject maxGo;
    public GameObject upGo;

    /// <summary>
    /// Config of the cart drawn last. It stays null until the first refresh, and while it is null
    /// the upgrade button does nothing.
    /// </summary>
    protected ProtectVehicleRef curCarRef;

    void Awake()
    {
        this.mutualExclusion = true;
        this.layer = GUIZLayer.NORMALWINDOW;
        if (this.closeBtn != null)
        {
            UIEventListener.Get(this.closeBtn.gameObject).onClick = TryClose;
        }
        if (this.upLevBtn != null)
        {
            UIEventListener.Get(this.upLevBtn.gameObject).onClick = OnClickUpLevBtn;
        }
        if (this.goToBtn != null)
        {
            UIEventListener.Get(this.goToBtn.gameObject).onClick = OnClickGoToBtn;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.dartMng.C2S_ReqRefreshDartCar();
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
            // Redraws come only from this event, because OnOpen draws nothing itself; the window
            // stays as it was last drawn until the event fires.
            GameCenter.dartMng.OnGetDartRewardLevEvent += RefershDartCar;
        }
        else
        {
            GameCenter.dartMng.OnGetDartRewardLevEvent -= RefershDartCar;
        }
             
    }

    private void OnClickUpLevBtn(GameObject _go)
    {
        if (curCarRef != null)
        {
            int haveNum = 0;
            // When the upgrade item is ID 5, the stocks of IDs 2 and 5 are added together; for
            // example, 30 and 20 give 50, which is then compared with upNum.
            if (curCarRef.upItem == 5)
            {
                haveNum = GameCenter.inventoryMng.GetNumberByID(2) + GameCenter.inventoryMng.GetNumberByID(5);
            }
            else
            {
                haveNum = GameCenter.inventoryMng.GetNumberByID(curCarRef.upItem);
            }
            if (haveNum >= curCarRef.upNum)
            {
                GameCenter.dartMng.C2S_ReqUplevDartCar();
            }
            else
            {
                EquipmentRef EquipRef = ConfigMng.Instance.GetEquipmentRef(curCarRef.upItem);
                string itemName = EquipRef != null ? EquipRef.name : string.Empty;
                // When the player holds too few items, client message 12 is shown with the item's
                // name, or with an empty name when no equipment config exists.
                GameCenter.messageMng.AddClientMsg(12, itemName);
            }
        }
    }

    private void OnClickGoToBtn(GameObject _go)
    {
        GameCenter.dartMng.C2S_ReqGoToScene();
    }

    private void RefershDartCar()
    {

        // A missing config for the current reward level skips the cart section, but the time
        // section below still updates.
        ProtectVehicleRef curProtectVehicleRef = ConfigMng.Instance.GetDartActRewardRef(GameCenter.dartMng.curRewardLev);
        if (curProtectVehicleRef != null)
        {
            curCarRef = curProtectVehicleRef;
            if (this.nameLabel != null)
            {
                this.nameLabel.text = curProtectVehicleRef.des;
            }
            EquipmentRef rewardOneRef = ConfigMng.Instance.GetEquipmentRef(curProtectVehicleRef.rewardOne);
            if (this.rewardOneSp != null)
            {
                this.rewardOneSp.spriteName = rewardOneRef != null ? rewardOneRef.item_res : string.Empty;
            }
            if (this.rewardOneNum != null)
            {
                this.rewardOneNum.text = curProtectVehicleRef.rewardOneNum.ToString();
            }
            EquipmentRef rewardTwoRef = ConfigMng.Instance.GetEquipmentRef(curProtectVehicleRef.rewardTwo);
            if (this.rewardTwoSp != null)
            {
                this.rewardTwoSp.spriteName = rewardTwoRef != null ? rewardTwoRef.item_res : string.Empty;
            }
            if (this.rewardTwoNum != null)
            {
                this.rewardTwoNum.text = curProtectVehicleRef.rewardTwoNum.ToString();
            }

            // The upgrade item icon is spawned on the first refresh and reused after that;
            // OnDestroy returns it to the spawner.
            if (this.needItem == null)
            {
                this.needItem = GameCenter.spawner.SpawnItemUI(needItemFather.transform, Vector3.zero, Vector3.one, true);
            }
            if (this.needItem != null)
            {
                EquipmentInfo eqInfo = new EquipmentInfo(curProtectVehicleRef.upItem, EquipmentBelongTo.PREVIEW);
                this.needItem.FillInfo(eqInfo);
            }
            if (this.needItmNum != null)
            {
                this.needItmNum.text = "X"+curProtectVehicleRef.upNum;
            }
            if (this.dartCarTex != null)
            {
                // A texture that fails to load leaves the previous texture on the cart image.
                Texture curTexture = exResources.GetResource(ResourceType.TEXTURE, curProtectVehicleRef.pic) as Texture;
                if (curTexture != null)
                {
                    this.dartCarTex.mainTexture = curTexture;
                    curTexture = null;
                }
            }
            ParaConfigRef maxRankRef = ConfigMng.Instance.GetParaRef(1070);
            int maxRank = maxRankRef != null ? (int)maxRankRef.val : 5;
            // The maximum level comes from para config 1070, or is 5 by default. A cart at level 5
            // shows maxGo and hides upGo; at level 4 it is the other way round.
            bool isMaxLev = curProtectVehicleRef.lv >= maxRank;
            if (this.maxGo != null)
            {
                this.maxGo.SetActive(isMaxLev);
            }
            if (this.upGo != null)
            {
                this.upGo.SetActive(!isMaxLev);
            }
        }

        //时间
        NewdartRef dartRef = ConfigMng.Instance.GetDartActRef(GameCenter.mainPlayerMng.MainPlayerInfo.Camp);
        // A missing config for the player's camp leaves the go button, grey button, in-progress
        // marker and time label as they were.
        if (dartRef != null)
        {
            // Seconds are appended to each config time before parsing, and a time-only string
            // parses onto the current date.
            DateTime openTime = Convert.ToDateTime(dartRef.opentime + ":00");
            DateTime endTime = Convert.ToDateTime(dartRef.endtime + ":00");
            DateTime nowTime = GameCenter.mainPlayerMng.TimeDate;
            // A result of 0 shows the go button and the in-progress marker; any other result shows
            // the grey button instead.
            int inTimeHalf = GameCenter.timeMng.JugeMentTimeIsInside(openTime, endTime, nowTime);
            if (inTimeHalf == 0)
            {
                if (this.goToBtn != null)
                {
                    this.goToBtn.gameObject.SetActive(true);
                }
                if (this.inTaskingGo != null)
                {
                    this.inTaskingGo.SetActive(true);
                }
                if (this.grayBtn != null)
                {
                    this.grayBtn.SetActive(false);
                }
            }
            else
            {
                if (this.goToBtn != null)
                {
                    this.goToBtn.gameObject.SetActive(false);
                }
                if (this.inTaskingGo != null)
                {
                    this.inTaskingGo.SetActive(false);
                }
                if (this.grayBtn != null)
                {
                    this.grayBtn.SetActive(true);
                }
            }

            if (this.openTimeLabel != null)
            {
              this.openTimeLabel.text = dartRef.opentime + "--" + dartRef.endtime;
            }
        }
    }

    /// <summary>
    /// Returns the spawned upgrade item icon to the spawner.
    /// </summary>
    private void OnDestroy()
    {
        if (this.needItem != null)
        {
            GameCenter.spawner.DespawnItemUI(this.needItem);
        }
    }
}
