/*
 * Shows one entry per angel sword model for the player's profession and scrolls the clipped panel
 * toward the current order. It also shows the equipped dimensity slot with its red point. Opening
 * reads the profession and a level cap from config, then refreshes both parts, and HandEvent ties
 * those refreshes to the manager's level events and to red-point updates. The entries' advance and
 * culture callbacks and the dimensity slot click all close this window first, then raise the
 * matching public Action, so the owner decides what opens next.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class NewAngelSwordWnd : SubWnd {
    private int maxLev;
    public int curOrder;
    /// <summary>
    /// Width added to the scroll offset for each order past the third; see SetPaneloffset.
    /// </summary>
    public float panelDiffValue;
    public UIScrollView view;
    public UIPanelEx panel;
    public UIGrid grid;
    public NewAngelSwordUI newAngelSwordUIPrefab; 

    private int myProf;
    /// <summary>
    /// The panel's starting position, taken in Awake, is the base that every later offset is
    /// subtracted from.
    /// </summary>
    protected Vector3 panelLocalPosition;

    public GameObject openDimensity;
    public GameObject dimensityAdd;
    public UISprite dimensityIcon;
    public UISprite dimensityQuality;
    public GameObject dimensityRedPoint;
    public UILabel dimensityName;

    public Action OnOpenAdvancedEvent;
    public Action OnOpenCultureEvent;
    public Action OnOpenDimensityEvent;

    /// <summary>
    /// Entries keyed by model id, created once and reused on later refreshes.
    /// </summary>
    private Dictionary<int, NewAngelSwordUI> aItems = new Dictionary<int, NewAngelSwordUI>();

    //=========================================================
    // Method.
    //=========================================================
    void Awake() {
        if (openDimensity != null) {
            UIEventListener.Get(openDimensity).onClick = OpenDimensity;
        }
        if (panel != null) {
            panelLocalPosition = panel.transform.localPosition;
        }
    }

    protected override void OnOpen() {
        base.OnOpen();
        myProf = GameCenter.mainPlayerMng.MainPlayerInfo.Prof;
        ParaConfigRef paraRef = ConfigMng.Instance.GetParaRef(1002);
        if(paraRef != null) {
            // If the parameter is missing, maxLev keeps its previous value, which is 0 on the
            // first open.
            maxLev = (int)paraRef.val;
        }

        Refresh();

        RefDimensity();
    }

    protected override void OnClose() {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind) {
        base.HandEvent(_bind);

        if(_bind) {
            // Removing before adding keeps repeated binds from subscribing the same handler twice.
            GameCenter.angelSwordMng.OnAngelSwordLevUpdate -= Refresh;
            GameCenter.angelSwordMng.OnAngelSwordLevUpdate += Refresh;

            GameCenter.angelSwordMng.OnDimensityLevUpdate -= RefDimensity;
            GameCenter.angelSwordMng.OnDimensityLevUpdate += RefDimensity;
            GameCenter.mainPlayerMng.UpdateRedPointFun += RefDimensity;
        } else {
            GameCenter.angelSwordMng.OnAngelSwordLevUpdate -= Refresh;
            GameCenter.angelSwordMng.OnDimensityLevUpdate -= RefDimensity;
            GameCenter.mainPlayerMng.UpdateRedPointFun -= RefDimensity;
        }
    }

    private void OpenAdvanced() {
        CloseUI();
        if(OnOpenAdvancedEvent != null) {
            OnOpenAdvancedEvent();
        }
    }

    private void OpenColture() {
        CloseUI();
        if(OnOpenCultureEvent != null) {
            OnOpenCultureEvent();
        }
    }

    private void OpenDimensity(GameObject obj) {
        CloseUI();
        if(OnOpenDimensityEvent != null) {
            OnOpenDimensityEvent();
        }
    }

    private void Refresh() {
        SetPaneloffset();

        RefNewAngelSword();
    }

    private void RefNewAngelSword() { 
        int resThree = 0;
        // The reference for the current sword level gives one resource per profession: professions
        // 1, 3, 6 and 9 map to resOne through resFour. Any other profession, or a missing
        // reference, leaves 0.
        AngelSwordRef ar = ConfigMng.Instance.GetAngelSwordRef(GameCenter.angelSwordMng.AngelSwordLev);
        if (ar != null) {
            switch (myProf) {
                case 1:
                    resThree = ar.resOne;
                    break;
                case 3:
                    resThree = ar.resTwo;
                    break;
                case 6:
                    resThree = ar.resThree;
                    break;
                case 9:
                    resThree = ar.resFour;
                    break;
            }
        }
        for (int i = 0; i < GameCenter.angelSwordMng.angelSwordModelList.Count; i++) {
            int swordId = 0;
            string iconName = string.Empty;
            // The same profession switch picks each model's resource id and icon; any other
            // profession passes 0 and an empty icon name.
            switch (myProf) {
                case 1:
                    swordId = GameCenter.angelSwordMng.angelSwordModelList[i].resOne;
                    iconName = GameCenter.angelSwordMng.angelSwordModelList[i].iconOne;
                    break;
                case 3:
                    swordId = GameCenter.angelSwordMng.angelSwordModelList[i].ressThree;
                    iconName = GameCenter.angelSwordMng.angelSwordModelList[i].iconThree;
                    break;
                case 6:
                    swordId = GameCenter.angelSwordMng.angelSwordModelList[i].ressSix;
                    iconName = GameCenter.angelSwordMng.angelSwordModelList[i].iconSix;
                    break;
                case 9:
                    swordId = GameCenter.angelSwordMng.angelSwordModelList[i].ressNine;
                    iconName = GameCenter.angelSwordMng.angelSwordModelList[i].iconNine;
                    break;
            }
            // New entries are created under the grid and existing ones are updated in place with
            // the same arguments; either way the entry is made active.
            if (aItems.ContainsKey(GameCenter.angelSwordMng.angelSwordModelList[i].id) == false) {
                NewAngelSwordUI weapons = CreatNew(grid.transform);
                weapons.SetAngelSword(GameCenter.angelSwordMng.angelSwordModelList[i].id, resThree, swordId, iconName, maxLev, OpenAdvanced, OpenColture);
                aItems.Add(GameCenter.angelSwordMng.angelSwordModelList[i].id, weapons);
            } else {
                aItems[GameCenter.angelSwordMng.angelSwordModelList[i].id].SetAngelSword(GameCenter.angelSwordMng.angelSwordModelList[i].id, resThree, swordId, iconName, maxLev, OpenAdvanced, OpenColture);
            }
            aItems[GameCenter.angelSwordMng.angelSwordModelList[i].id].gameObject.SetActive(true);
        }

        if(grid != null) {
            grid.Reposition();
        }
    }

    private void SetPaneloffset() {
        // Orders below 3 leave the panel where it was. From 3 on, x grows by panelDiffValue per
        // order, and c is capped at model count minus 2 so the view stops before the end. E.g.
        // panelDiffValue 100, c 5 and 10 models give x = 100 × 2 + 8.68 = 208.68; c 9 is capped to
        // 8 and gives x = 508.68.
        int c = GameCenter.angelSwordMng.CurOrder;
        if (c == 3) {
            float x = 8.68f;
            panel.clipOffset = new Vector2(x, 0);
            // Shifting clipOffset by x and moving the panel left by the same x scrolls the content
            // while the clipped area stays in place on screen.
            panel.transform.localPosition = new Vector3(panelLocalPosition.x - x, panelLocalPosition.y, panelLocalPosition.z);
        } else if (c > 3) {
            if (c > ConfigMng.Instance.GetAngelSwordModelTable().Count - 2) {
                c = ConfigMng.Instance.GetAngelSwordModelTable().Count - 2;
            }
            float x = panelDiffValue * (c - 3) + 8.68f;
            panel.clipOffset = new Vector2(x, 0);
            panel.transform.localPosition = new Vector3(panelLocalPosition.x - x, panelLocalPosition.y, panelLocalPosition.z);
        }
    }

    private void RefDimensity() {
        if(dimensityRedPoint != null) {
            dimensityRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.MagicStone));
        }

        // The name starts hidden and is shown again only when the item name is non-empty.
        dimensityName.gameObject.SetActive(false);
        EquipmentInfo info = new EquipmentInfo(GameCenter.angelSwordMng.DimensityId, EquipmentBelongTo.PREVIEW);
        // A constructor result is never null, so this block runs for every id, including 0.
        if (info != null) {
            if (dimensityIcon != null) {
                dimensityIcon.gameObject.SetActive(true);
                dimensityIcon.spriteName = info.IconName;
                if (dimensityName != null) {
                    dimensityName.text = info.ItemName;
                    dimensityName.color = info.ItemColor;
                    if (dimensityName.text == string.Empty) {
                        dimensityName.gameObject.SetActive(false);
                    } else {
                        dimensityName.gameObject.SetActive(true);
                    }
                }
            }
            if (dimensityQuality != null) {
                dimensityQuality.color = info.ItemColor;
            }
            if (dimensityAdd != null) {
                dimensityAdd.SetActive(false);
            }
        }

        // An id of 0 overrides the block above: the icon is hidden and the add marker is shown
        // instead.
        if (GameCenter.angelSwordMng.DimensityId == 0) {
            if (dimensityIcon != null) {
                dimensityIcon.gameObject.SetActive(false);
            }
            if (dimensityAdd != null) {
                dimensityAdd.SetActive(true);
            }
        }
    }

    private NewAngelSwordUI CreatNew(Transform _parent) {
        // Without a prefab no entry is made and null is returned.
        if(newAngelSwordUIPrefab == null) {
            return null;
        }

        NewAngelSwordUI newAngelSwordUI = Instantiate(newAngelSwordUIPrefab) as NewAngelSwordUI;
        newAngelSwordUI.transform.parent = _parent;
        // New entries start at the parent's origin with unit scale; the grid positions them when
        // it is repositioned.
        newAngelSwordUI.transform.localPosition = Vector3.zero;
        newAngelSwordUI.transform.localScale = Vector3.one;
        newAngelSwordUI.gameObject.SetActive(true);

        return newAngelSwordUI;
    }


}
