/*
 * Lists a default entry plus one entry per mount illusion config row, previews the chosen skin's
 * mount model, and totals a score from the current mount's skin change list. ShowSkinList builds
 * or refreshes the entries, reusing cached ones keyed by config id, and reruns whenever the mount
 * info or the mount manager raises its change event. Each entry calls back into ShowModel on
 * click, which collapses other expanded entries through OnClickRefrshScale and requests a preview
 * only when the model item id differs from the last one. On the first list build after opening,
 * the previously chosen entry is clicked automatically.
 */
using UnityEngine;
using System.Collections.Generic;

public class MountChangeWnd : SubWnd {
    public UITable uiFather;
    public UILabel gsLab;
    public MountChangeItem prefab;
    public UITexture modelTexture;
    public UILabel nameLab;

    protected ItemUI itemUI;
    protected MountInfo curMountInfo;

    /// <summary>
    /// Cached entries keyed by illusion config id, with 0 for the default entry; entries persist
    /// across opens and are refreshed in place rather than recreated.
    /// </summary>
    private Dictionary<int, MountChangeItem> allItems = new Dictionary<int, MountChangeItem>();
    /// <summary>
    /// Item id of the model last previewed; reset to 0 on open so the first selection always
    /// requests a preview.
    /// </summary>
    protected int curSelectEqId = 0;
    protected int changeId;
    protected int gs = 0;
    /// <summary>
    /// Tween of each listed entry in build order, cleared and refilled by every ShowSkinList call;
    /// used to find entries currently expanded.
    /// </summary>
    private List<TweenScale> tweenScale = new List<TweenScale>();
    /// <summary>
    /// Set on open so only the first ShowSkinList after opening auto-clicks an entry.
    /// </summary>
    private bool isfirst = false;
    /// <summary>
    /// Entry to reselect: starts as the mount's current change id and then follows ShowModel's
    /// choice, with 0 meaning the default entry.
    /// </summary>
    private int selectID;

    private void Awake() {
    }

    protected override void OnOpen() {
        base.OnOpen();  
        // Selection state is reset before ShowSkinList so its first-run branch clicks the entry
        // for selectID.
        curSelectEqId = 0;
        isfirst = true;
        curMountInfo = GameCenter.mountMng.CurMountInfo;
        if (curMountInfo != null) {
            selectID = curMountInfo.CurChangeID;
        }
        ShowSkinList();
    }

    protected override void OnClose() {
        // Entries whose tween sits at y scale 1 are sent a click before closing; the click path
        // toggles that tween through OnClickRefrshScale.
        for(int i = 0; i < tweenScale.Count; i++) {
            if (tweenScale[i] != null) {
                if (tweenScale[i].transform.localScale.y == 1.0f && allItems.ContainsKey(i)) {
                    allItems[i].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                }
            }
        }
        base.OnClose();
        isfirst = false;
    }

    /// <summary>
    /// ShowSkinList is subscribed to both events only while bound; OnDisable repeats the
    /// unsubscribe.
    /// </summary>
    protected override void HandEvent(bool _bind) {
        base.HandEvent(_bind);
        if (_bind) {
            if (curMountInfo != null) {
                curMountInfo.OnChange += ShowSkinList;
            }
            GameCenter.mountMng.OnMountEquipUpdate += ShowSkinList;
        } else {
            if (curMountInfo != null) {
                curMountInfo.OnChange -= ShowSkinList;
            }
            GameCenter.mountMng.OnMountEquipUpdate -= ShowSkinList;
        }
    }

    void OnDisable() {
        if (curMountInfo != null) {
            curMountInfo.OnChange -= ShowSkinList;
        }
        GameCenter.mountMng.OnMountEquipUpdate -= ShowSkinList;
    }

    private void ShowSkinList() {
        tweenScale.Clear();
        if (uiFather != null) {
            // Key 0 holds the default entry with a null config, which makes ShowModel fall back to
            // the mount's own model and name.
            if (!allItems.ContainsKey(0)) {//默认特效
                MountChangeItem newItem = CreateNew(uiFather.transform);
                newItem.SetData(null, ShowModel);
                allItems[0] = newItem;
            } else {
                allItems[0].SetData(null, ShowModel);
            }
            tweenScale.Add(allItems[0].tweenScale);
            // When the table is missing only the default entry is listed, but the score below is
            // still computed.
            FDictionary MountIllusionRefTabel = ConfigMng.Instance.GetMountIllusionRefTabel();
            if (MountIllusionRefTabel == null) {
                Debug.LogError("获取坐骑幻化数据异常，张三");
            } else {
                foreach (MountIllusionRef _ref in MountIllusionRefTabel.Values) {
                    // Entries already created are refreshed with the current row instead of being
                    // instantiated again.
                    if (!allItems.ContainsKey(_ref.id)) {
                        if (prefab != null) {
                            MountChangeItem newItem = CreateNew(uiFather.transform);
                            newItem.SetData(_ref, ShowModel);
                            allItems[_ref.id] = newItem;
                        }
                    } else {
                        allItems[_ref.id].SetData(_ref, ShowModel);
                    }
                    TweenScale _tween = allItems[_ref.id].tweenScale;
                    tweenScale.Add(_tween);
                }
                if (uiFather != null) {
                    uiFather.Reposition();
                }
                // Clicking the entry for selectID applies its preview, name and expanded state; in
                // the first branch selectID equals CurChangeID.
                if (isfirst && curMountInfo != null) {
                    isfirst = false;
                    if (selectID == curMountInfo.CurChangeID) {
                        if (allItems.ContainsKey(curMountInfo.CurChangeID)) {
                            allItems[curMountInfo.CurChangeID].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                        }
                    } else {
                        if (allItems.ContainsKey(selectID)) {
                            allItems[selectID].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                        }
                    }
                }
            }
        }
        // Each skin adds gs + (lev - 1) * upgradeGs from its config, e.g. gs 100 and upgradeGs 20
        // at lev 3 give 100 + 2 * 20 = 140; skins without a config add nothing, and no mount info
        // gives 0.
        gs = 0;
        int lev = 1;
        for (int i = 0; curMountInfo != null && i < curMountInfo.SkinChangeList.Count; i++) {
            lev = (int)curMountInfo.SkinChangeList[i].lev;
            MountIllusionRef _ref = ConfigMng.Instance.GetMountIllusionRef((int)curMountInfo.SkinChangeList[i].type);
            if (_ref != null) {
                gs += _ref.gs + (lev - 1) * _ref.upgradeGs;
            }
        }
        if (gsLab != null) {
            gsLab.text = gs.ToString();
        }
    }

    /// <summary>
    /// Called by an entry with its config (null for the default entry) and its tween; sets the name
    /// label and selectID, then previews by model item id.
    /// </summary>
    private void ShowModel(MountIllusionRef _refData,TweenScale _TweenScale) {
        OnClickRefrshScale(_TweenScale);
        int id = 0;
        if (_refData != null) {
            id = (int)_refData.illusionltem;
            if (nameLab != null) {
                nameLab.text = "[b]" + _refData.illusionName;
            }
            selectID = _refData.id;
        } else {
            id = curMountInfo.ItemID;
            if (nameLab != null) {
                nameLab.text = ConfigMng.Instance.GetMountRef(curMountInfo.Level).mountName;
            }
            selectID = 0;
        }

        // The same item id as the last preview means the model is already shown, so no new preview
        // request is made.
        if (curSelectEqId == id) {
            return;
        }
        curSelectEqId = id;
        // The preview uses a temporary MountInfo with the current level and equipment but the
        // selected model item id.
        if (curMountInfo != null &&  curSelectEqId != 0) {
            MountInfo mountInfo = new MountInfo(curMountInfo.Level, curSelectEqId, curMountInfo.EqDic, GameCenter.mainPlayerMng.MainPlayerInfo);
            if (modelTexture != null) {
                GameCenter.previewManager.TryPreviewMount(mountInfo, modelTexture, ActorAnimFSM.EventType.Idle);
            }
        } 
    }

    /// <summary>
    /// Toggles the clicked entry's tween and toggles back each other entry whose tween sits at y
    /// scale 1, so other expanded entries collapse.
    /// </summary>
    public void OnClickRefrshScale(TweenScale _TweenScale) {
        if (_TweenScale == null) {
            return;
        }

        for (int i = 0; i < tweenScale.Count; i++) {
            if (tweenScale[i] != null) {
                if (!object.Equals(_TweenScale.gameObject, tweenScale[i].gameObject)) {
                    if (tweenScale[i].transform.localScale.y == 1.0f) {
                        tweenScale[i].Toggle();
                    }
                } else {
                    _TweenScale.Toggle();
                }
               
            }
        }
    }

    /// <summary>
    /// The clone is reparented, activated and reset to zero local position and unit scale so the
    /// table layout alone decides where it sits.
    /// </summary>
    private MountChangeItem CreateNew(Transform _parent) {
        MountChangeItem mmi = null;
        mmi = (MountChangeItem)GameObject.Instantiate(prefab);
        mmi.transform.parent = _parent;
        mmi.gameObject.SetActive(true);
        mmi.transform.localPosition = Vector3.zero;
        mmi.transform.localScale = Vector3.one;        
        return mmi;
    }
}
