/*
 * Draws one sword entry in the sword list. It shows one of three panels, for a passed stage, the
 * current stage or a stage not yet reached, by comparing the entry's index with the manager's
 * current order. It adds culture level, upgrade and improve markers from manager and bag data. Its
 * two buttons store the weapon id in the manager before raising the advanced or culture action.
 */
using System;
using UnityEngine;

public class NewAngelSwordUI : MonoBehaviour
{

    public GameObject cultureObj;
    public UILabel cultureName;
    public UITexture culturePic;
    public GameObject cultrueBtn;

    public GameObject activeObj;
    public UILabel activeName;
    public UITexture activePic;
    public GameObject upBtn;

    public GameObject noGotObj;
    public UILabel noGotName;
    public UILabel noGotLev;
    public UITexture noGotPic;

    public GameObject upGrade;
    public GameObject improve;

    public UILabel cultureLv;


    private void Awake()
    {

    }

    public void SetAngelSword(int index,int curWeaponId,int weaponItemId,string weaponIcon,int maxLev, Action _advanced,Action _culture)
    {
        // Every panel and marker is hidden first, so a reused entry shows only what this call
        // turns on.
        if (cultureObj != null)
        {
            cultureObj.SetActive(false);
        }
        if (activeObj != null)
        {
            activeObj.SetActive(false);
        }
        if (noGotObj != null)
        {
            noGotObj.SetActive(false);
        }
        if (upGrade != null)
        {
            upGrade.SetActive(false);
        }
        if (improve != null)
        {
            improve.SetActive(false);
        }
        
        if (cultureLv != null)
        {
            cultureLv.gameObject.SetActive(false);
        }

        // These manager values are shared by every entry; only the culture data below is looked up
        // per weapon.
        bool canUp = GameCenter.angelSwordMng.AngelSwordCanUp;
        int angelSwordLev = GameCenter.angelSwordMng.AngelSwordLev;
        AngelSwordData sword = GameCenter.angelSwordMng.AngelSwordDataByWeaponId(weaponItemId);
        if (sword != null)
        {
            int lv = sword.weaponClutureLv;
            AngelSwordcultureRef curCultureRef = ConfigMng.Instance.GetAngelSwordcultureRef(weaponItemId, lv);
            int upItemId = curCultureRef.materialName;
            int myItemNum = GameCenter.inventoryMng.GetNumberByType(upItemId);
            int needItemNum = curCultureRef.materialQuantity;
            // The culture level label appears only after at least one culture level.
            if (sword.weaponClutureLv > 0)
            {
                cultureLv.gameObject.SetActive(true);
                cultureLv.text = sword.weaponClutureLv + "";
            }
            // The improve marker appears when the bag holds enough of the current level's
            // material.
            if (myItemNum >= needItemNum)
            {
                improve.SetActive(true);
            }

        }
        if (canUp)
        {
            upGrade.SetActive(true);
        }

        // The display item id is the weapon item id times 10; its name and use level fill all
        // three panels.
        EquipmentInfo equip = new EquipmentInfo(weaponItemId * 10, EquipmentBelongTo.PREVIEW);
        if (equip != null)
        {
            if (activeName != null)
            {
                // Only the current-stage panel shows the level, e.g. "name" + "Lv.3".
                activeName.text = equip.ItemName+"Lv."+ angelSwordLev;

            }
            if (cultureName != null)
            {
                cultureName.text = equip.ItemName;
            }
            if(noGotName != null)
            {
                noGotName.text = equip.ItemName;
            }
            if (noGotLev != null)
            {
                noGotLev.text = equip.UseReqLevel + "";
            }
        }

        Texture tmpTexture = exResources.GetResource(ResourceType.TEXTURE, weaponIcon) as Texture;
        if (tmpTexture != null)
        {
             if (culturePic != null)
            {
                culturePic.mainTexture = tmpTexture;
            }
            if (activePic != null)
            {
                activePic.mainTexture = tmpTexture;
            }
            if (noGotPic != null)
            {
                noGotPic.mainTexture = tmpTexture;
            }
            // Clears the local reference only; the texture stays assigned to the widgets.
            tmpTexture = null;
        }

        // Entries before the current order show the culture panel. The entry at the current order
        // shows the active panel while the sword level is below maxLev, and the culture panel once
        // it reaches it. Later entries show the not-obtained panel.
        if (index <= GameCenter.angelSwordMng.CurOrder)
        {
            if(index == GameCenter.angelSwordMng.CurOrder)
            {
                if(maxLev > GameCenter.angelSwordMng.AngelSwordLev)
                {
                    if (activeObj != null)
                    {
                        activeObj.SetActive(true);
                    }
                }
                else
                {
                    if (cultureObj != null)
                    {
                        cultureObj.SetActive(true);
                    }
                }

            }
            else
            {
                if (cultureObj != null)
                {
                    cultureObj.SetActive(true);
                }
            }
            
        }
        else
        {
            if (noGotObj != null)
            {
                noGotObj.SetActive(true);
            }
        }

        if (cultrueBtn != null)
        {
            // Assigning onClick replaces any earlier handler, so repeated calls do not stack
            // clicks. The culture button stores weaponItemId, while the upgrade button stores
            // curWeaponId.
            UIEventListener.Get(cultrueBtn).onClick = (x) => 
            {
                GameCenter.angelSwordMng.CurReadyUpWeaponId = weaponItemId;
                if (_culture != null)
                {
                    _culture();
                }
            };
        }
        if (upBtn != null)
        {
            UIEventListener.Get(upBtn).onClick = (x) =>
            {
                GameCenter.angelSwordMng.CurReadyUpWeaponId = curWeaponId;
                if(_advanced != null)
                {
                    _advanced();
                }
            };
        }
        
        // The control component is added on first use and then reused.
        UIInstanceCtrl uiCtr = upBtn.gameObject.GetComponent<UIInstanceCtrl>();
        if (uiCtr == null)
        {
            uiCtr = upBtn.gameObject.AddComponent<UIInstanceCtrl>();
        }
        if (uiCtr != null)
        {
            // Only the entry at index 1 gets instance id 401 and is added to the manager; other
            // entries get 0.
            if (index == 1) {
                uiCtr.instanceID = 401;
            } else {
                uiCtr.instanceID = 0;
            } 
            if (uiCtr.instanceID == 401)
            {
                uiCtr.AddToMng();
            }
        }
    }
    


}
