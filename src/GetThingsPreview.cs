/*
 * Shows a popup preview of a newly obtained item, with a model or a picture. The inventory
 * manager's item-with-model event calls Refresh, which sets the labels, starts a one-second delay
 * before the buttons appear, and picks a preview by equipment family. Each preview routine records
 * curType, and the mount and pet routines also record curId. Closing the popup, or sending an
 * entourage to fight, runs CloseThisPreview after 0.1 seconds; it hides the popup and acts on
 * curType, for example by switching mounts or opening the matching window. Families with no case
 * get labels and buttons but no preview.
 */
using UnityEngine;
using System.Collections;

public class GetThingsPreview : GUIBase {

    public UIButton closeBtn;
    public UIButton entourageFightBtn;
    public UITexture modelTextrue;
    public GameObject mountMsg;
    public UILabel typeLab;
    public UILabel nameLab;
    /// <summary>
    /// Item id from the last Refresh; SetFight looks up the entourage from it.
    /// </summary>
    protected int itemID;
    /// <summary>
    /// Family from the last Refresh; the countdown reads it to decide which buttons to show.
    /// </summary>
    protected EquipmentFamily family = EquipmentFamily.NORMAL;
    public GameObject blueEffect;
    public GameObject prupleEffect;
    public GameObject orangeEffect;
    public GameObject redEffect;
    public UITexture ringGoTex;
    /// <summary>
    /// Config id set by PreviewMount or PreviewPet and used by CloseThisPreview; the other types
    /// leave it unchanged.
    /// </summary>
    protected int curId;
    /// <summary>
    /// Holds MOUNT, the first enum value, until a preview routine sets it; a family with no case
    /// keeps the previous value.
    /// </summary>
    GetThingsType curType;

    void Awake()
    {
        mutualExclusion = false;
        UIEventListener.Get(closeBtn.gameObject).onClick = ClickClose;
        UIEventListener.Get(entourageFightBtn.gameObject).onClick = SetFight;
        // Both buttons start hidden; StartCountDown shows the right ones after the delay.
        closeBtn.gameObject.SetActive(false);
        entourageFightBtn.gameObject.SetActive(false);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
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
            GameCenter.inventoryMng.OnGetItemWithModelEvent += Refresh;
        }
        else
        {
            GameCenter.inventoryMng.OnGetItemWithModelEvent -= Refresh;
        }
    }

    private void Refresh(int _itemId)
    {
        itemID = _itemId;
        EquipmentInfo equipInfo = new EquipmentInfo(_itemId, EquipmentBelongTo.PREVIEW);
        family = equipInfo.Family;
        // Entourage names come from the entourage config in PreviewEntourage instead.
        if (equipInfo.Family!=EquipmentFamily.ENTOURAGE)
        {
            nameLab.text = "[b]"+equipInfo.ItemName;
        }
        typeLab.text = "[b]" + equipInfo.FamilyName;
        CountDown();        
        if (ringGoTex != null)
        {
            ringGoTex.gameObject.SetActive(false);
        }
        // The ring picture and the mount message are reset here because only the ring and mount
        // cases turn them back on.
        mountMsg.SetActive(false);
        switch (equipInfo.Family)
        {
            case EquipmentFamily.MOUNT:
                PreviewMount(_itemId);
                ShowEffect(_itemId);
                mountMsg.SetActive(true);
                break;
            case EquipmentFamily.PET:
                PreviewPet(_itemId);
                ShowEffect(_itemId);
                break;
            case EquipmentFamily.ENTOURAGE:
                PreviewEntourage(_itemId);
                ShowEffect(_itemId);
                break;
            case EquipmentFamily.WING:
                PreviewWing(_itemId);
                ShowEffect(_itemId);
                break;
            case EquipmentFamily.RING:
                PreviewRing(_itemId);
                ShowEffect(_itemId);
                break;
            case EquipmentFamily.WEAPON:
                PreviewAngelSword(_itemId);
                ShowEffect(_itemId);
                break;
        }
    }

    private void ClickClose(GameObject go)
    {
        // Invoke goes by method name, so renaming CloseThisPreview would stop the close from
        // running.
        this.Invoke("CloseThisPreview", 0.1f);
    }

    private void CloseThisPreview()
    {
        // The popup is hidden first; the follow-up below may open another window or send a
        // request.
        GameCenter.uIMng.HideGUI(GUIType.NEWTHINGSGET);
        switch (curType)
        {
            case GetThingsType.MOUNT:
                GameCenter.mountMng.C2S_ChangeMount(curId);
                break;
            case GetThingsType.PET:
                // For pets, the call gets a fixed first argument and curId, and then the pet
                // window opens on its PETDEVOUR sub-view.
                GameCenter.petMng.C2S_ActivePetList(12, curId);
                GameCenter.uIMng.SwitchToUI(GUIType.PET, SubGUIType.PETDEVOUR, GUIType.NONE);
                break;
            case GetThingsType.ENTOURAGE:
                GameCenter.uIMng.SwitchToUI(GUIType.ENTOURAGE_MAIN, GUIType.NONE);
                break;
            case GetThingsType.WING:
                break;
            case GetThingsType.RING:
                GameCenter.uIMng.SwitchToUI(GUIType.LORDRINGS, GUIType.NONE);
                break;
            case GetThingsType.ANGELSWORD:
                GameCenter.uIMng.SwitchToUI(GUIType.ANGELSWORD, SubGUIType.Advanced, GUIType.NONE);
                break;
        }
    }

    private void PreviewMount(int _itemId)
    {
        // The preview MountInfo reuses the current mount's EqDic and the main player's info; a
        // missing illusion config keeps the previous curId.
        MountInfo mountInfo = new MountInfo(1, _itemId, GameCenter.mountMng.CurMountInfo.EqDic, GameCenter.mainPlayerMng.MainPlayerInfo);
        GameCenter.previewManager.TryPreviewMount(mountInfo, modelTextrue, ActorAnimFSM.EventType.Idle);
        MountIllusionRef mRef = ConfigMng.Instance.GetMountIllusionRefByItemID(_itemId);
        if (mRef != null)
        {
            curId = mRef.id;
        }
        curType = GetThingsType.MOUNT;
    }

    private void PreviewPet(int _itemId)
    {
        PetRef petRef = ConfigMng.Instance.GetPetRefByItemId(_itemId);
        if (petRef != null)
        {
            // Previews the config's monster model playing the idle2 animation; without a config,
            // only a log line is written.
            GameCenter.previewManager.TryPreviewSingelMonster(petRef.previewsMonsterId, modelTextrue, PreviewConfigType.Task, "idle2");
            curId = petRef.id;
        }
        else
        {
            Debug.Log("未找到配置itemId为" + _itemId + "的配置");
        }
        curType = GetThingsType.PET;
    }

    private void PreviewEntourage(int _itemID)
    {
        EntourageRef eRef = ConfigMng.Instance.GetEntourageRefBySoulId(_itemID);
        // The entourage is looked up by soul id, and its config name replaces the item name label.
        nameLab.text = "[b]" + eRef.petname;
        GameCenter.previewManager.TryPreviewSingelEntourage(eRef.id, modelTextrue);
        curType = GetThingsType.ENTOURAGE;
    }

    private void SetFight(GameObject go)
    {
        // Needs an entourage the player already owns; without one, the click does nothing and the
        // popup stays open.
        EntourageRef eRef = ConfigMng.Instance.GetEntourageRefBySoulId(itemID);
        EntourageInfo eInfo = GameCenter.entourageMng.GetEntourageInfoById(eRef.id);
        if (eInfo != null)
        {
            GameCenter.entourageMng.C2S_Entourage(eInfo.ConfigID, EntourageActionType.ASKTOFIGHT);
            this.Invoke("CloseThisPreview", 0.1f);
        }
    }

    private void PreviewWing(int _itemId)
    {
        WingIllusionRef wRef = ConfigMng.Instance.GetWingIllusionRefFormItem(_itemId);
        if (wRef != null)
        {
            // The wing model is shown through an EquipmentInfo built from the illusion config's
            // model id.
            GameCenter.previewManager.TryPreviewSingleEquipment(new EquipmentInfo(wRef.model, EquipmentBelongTo.PREVIEW), modelTextrue);
           
        }
        else
        {
            Debug.Log("未找到配置itemId为" + _itemId + "的配置");
        }
        curType = GetThingsType.WING;
    }

    private void PreviewRing(int _itemId)
    {
        if (ringGoTex != null)
        {
            ringGoTex.gameObject.SetActive(true);
        }
        if (ringGoTex != null)
        {
            RingConfigRef refs = ConfigMng.Instance.GetRingPicRef(_itemId);
            if (refs != null)
            {
                // Loads the ring texture by the config's picture name; if loading fails, the
                // previous texture stays.
                Texture mTexture = exResources.GetResource(ResourceType.TEXTURE, refs.pic) as Texture;
                if (mTexture != null)
                {
                    ringGoTex.mainTexture = mTexture;
                }
            }
        }
        curType = GetThingsType.RING;
    }

    private void PreviewAngelSword(int _itemId)
    {
        // Items of the WEAPON family are shown and handled as the ANGELSWORD type.
        EquipmentInfo eInfo = new EquipmentInfo(_itemId, EquipmentBelongTo.PREVIEW);
        if (eInfo != null)
        {
            GameCenter.previewManager.TryPreviewSingleEquipment(eInfo, modelTextrue);
        }
        curType = GetThingsType.ANGELSWORD;
    }

    private void ShowEffect(int _itemId)
    {
        // All four effects are cleared first so one from the previous item doesn't remain;
        // qualities other than these four show no effect.
        blueEffect.SetActive(false);
        prupleEffect.SetActive(false);
        orangeEffect.SetActive(false);
        redEffect.SetActive(false);
        EquipmentInfo eInfo = new EquipmentInfo(_itemId, EquipmentBelongTo.PREVIEW);
        switch (eInfo.Quality)
        {
            case (int)ItemLevel.ITEM_LEVEL_BLUE: blueEffect.SetActive(true);break;
            case (int)ItemLevel.ITEM_LEVEL_PURPLE: prupleEffect.SetActive(true); break;
            case (int)ItemLevel.ITEM_LEVEL_ORANGE: orangeEffect.SetActive(true); break;
            case (int)ItemLevel.ITEM_LEVEL_RED: redEffect.SetActive(true); break;
        }
    }

    /// <summary>
    /// 开始倒计时
    /// </summary>
    private void CountDown()
    {
        // Passing 1 makes the buttons appear after a single one-second wait.
        StartCoroutine(StartCountDown(1));
    }

    IEnumerator StartCountDown(int _time)
    {
        yield return SettingsMng.wait_1_Seconds;
        _time--;
        if (_time <= 0)
        {
            // Close shows for any non-entourage item, or for an entourage when more than one is
            // active; for example, a first entourage shows only the fight button.
            closeBtn.gameObject.SetActive(family==EquipmentFamily.ENTOURAGE && GameCenter.entourageMng.CurActiveEntourageNum>1 || family!=EquipmentFamily.ENTOURAGE);
            entourageFightBtn.gameObject.SetActive(family == EquipmentFamily.ENTOURAGE);
        }
        else
        {
            StopCoroutine("StartCountDown");
            // For longer times, it restarts itself with one second less; for example, 3 waits
            // three times before the buttons show.
            StartCoroutine(StartCountDown(_time));
        }
    }

    /// <summary>
    /// Kinds that CloseThisPreview acts on; the WEAPON family maps to ANGELSWORD.
    /// </summary>
    protected enum GetThingsType
    {
        MOUNT,
        PET,
        ENTOURAGE,
        WING,
        RING,
        ANGELSWORD
    }
}
