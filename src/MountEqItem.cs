/*
 * Shows one mount equipment slot with an item icon, name, quality, progress slider and red point,
 * and routes clicks to a caller-supplied callback. CreateNew instantiates the slot from a GUI
 * resource and adds the component if the clone lacks it; SetData fills the slot and can be called
 * again to refresh it, reusing the spawned icon, which OnDestroy returns to the spawner.
 */
using UnityEngine;
using System;

public class MountEqItem : MonoBehaviour {
    public UIExGrid uiFather;
    public UILabel nameLab;
    public UILabel levelLab;
    public UISlider levSlider;
    public UnityEngine.GameObject redPoint;
    [HideInInspector]
    public ItemUI item;

    /// <summary>
    /// Does nothing when _ref is null, leaving earlier content and the click handler in place. The
    /// red point reads EqDicCanUp by the slot index cast to MountEqPosition and hides when that
    /// position is absent.
    /// </summary>
    public void SetData(MountInfo mountInfo, int index, MountequipRef _ref, Action<int, ItemUI, MountequipRef> _callback) {
        if (_ref != null) {
            EquipmentInfo info = new EquipmentInfo(_ref.itemID, EquipmentBelongTo.PREVIEW);
            if (item == null) {
                item = GameCenter.spawner.SpawnItemUI(uiFather);
                item.FillInfo(info);
            } else {
                item.FillInfo(info);
            }

            // The icon's collider is disabled so the icon itself takes no clicks.
            item.GetComponent<BoxCollider>().enabled = false;
            if (nameLab != null) {
                nameLab.text = "[b]" + info.ItemStrColor + _ref.mountequipmentName;
            }

            if (levelLab != null) {
                levelLab.text = "[b]" + _ref.quality;
            }

            // A next equipment id of 0 marks the top level, shown as a full slider.
            if (_ref.nextEquipment == 0) {
                if (levSlider != null) {
                    levSlider.value = 1f;
                }   
            } else {
                if (levSlider != null) {
                    levSlider.value = _ref.sliderVal;
                }    
            }
            if (redPoint != null) {
                if (mountInfo.EqDicCanUp.ContainsKey((MountEqPosition)index)) {
                    redPoint.SetActive(mountInfo.EqDicCanUp[(MountEqPosition)index]);
                } else {
                    redPoint.SetActive(false);
                }
            }
            // Assigning onClick replaces any earlier handler, so repeated SetData calls leave one
            // callback bound to the latest index and config.
            UIEventListener.Get(this.gameObject).onClick = (go) => {
                    if (_callback != null) {
                        _callback(index, item, _ref);
                    }
            };
        }
    }

    public static MountEqItem CreateNew(Transform _parent) {
        GameObject obj = null;
            UnityEngine.Object loadObj = exResources.GetResource(ResourceType.GUI, "Mount/Single_gear_p11");
            obj = UnityEngine.Object.Instantiate(loadObj) as GameObject;
            loadObj = null;
        obj.transform.parent = _parent;
        obj.SetActive(true);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        MountEqItem mmi = obj.GetComponent<MountEqItem>();
        if (mmi == null) {
            mmi = obj.AddComponent<MountEqItem>();
        }

        return mmi;
    }

    void OnDestroy() {
        if (item != null) {
            GameCenter.spawner.DespawnItemUI(item);
        }
    }
}
