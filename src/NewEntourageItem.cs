/*
 * Head-shot item used in two modes. SetData shows an entourage: if it is active, its level,
 * experience, red tip and fight or soul-link markers; if not, its soul count and either a claim
 * marker or a grey portrait. A click passes the info to the callback. SetHeroExData shows an
 * expedition entry with level, stars and rent markers, greyed and unclickable when not normal.
 * Both modes start from SetAllFalse, so a reused item drops markers left from earlier data.
 */
using System;
using UnityEngine;

public class NewEntourageItem : MonoBehaviour
{
    public GameObject canGetObj;
    public GameObject fightObj;

    public UISprite qualitybox;

    public UISpriteEx headIconSpr;

    public UISprite expSpr;

    public GameObject stoneObj;
    public UILabel stoneNumLab;

    public GameObject lvObj;
    public UILabel lvLab;

    public GameObject linkObj;

    public GameObject redTip;

    public GameObject myRentHeroObj;
    public GameObject rentHeroObj;

    public UISlider starSlider;
    public UILabel starNum;

    public void SetData(EntourageInfo _info, Action<EntourageInfo> _callback)
    {
        SetAllFalse();

        headIconSpr.spriteName = _info.HeadIcon;

        if (_info != null)
        {
            // Ensures the claim object has a UIInstanceCtrl. ConfigID 1 sets instanceID 30 and
            // registers it with AddToMng; any other ID sets 0 and skips registration.
            UIInstanceCtrl entCtrl = canGetObj.GetComponent<UIInstanceCtrl>();
            if (entCtrl == null)
            {
                entCtrl = canGetObj.AddComponent<UIInstanceCtrl>();
            }

            if (entCtrl != null)
            {
                if (_info.ConfigID == 1)
                {
                    entCtrl.instanceID = 30;
                }
                else
                {
                    entCtrl.instanceID = 0;
                }

                if (entCtrl.instanceID == 30)
                {
                    entCtrl.AddToMng();
                }
            }
            else
            {
                UnityEngine.Debug.logger.Log("该物体上不含instanceCtrl!");
            }
        }

        if (_info.IsActive)
        {
            // The red tip shows if a skill, star or fetter upgrade is available.
            redTip.SetActive(_info.CanUpSkill || _info.CanUpStar || _info.FettersCanLvUp);
            // The float division gives a fill such as 0.25 for 150 of 600 experience.
            if (expSpr != null) expSpr.fillAmount = (float)_info.CurExp / _info.NextLvExp;
            lvObj.SetActive(true);
            lvLab.text = "[b]" + _info.CurLevel;
            if (_info.IsUsing)
            {
                fightObj.SetActive(true);
            }
            else
            {
                // A fighting entourage skips this check; otherwise linkObj shows if any soul-link
                // entry's linkID equals this ConfigID.
                bool inLink = false;
                foreach (SoulLinkData link in GameCenter.entourageMng.SoulLinkDic.Values)
                {
                    if (link.linkID == _info.ConfigID)
                    {
                        inLink = true;
                    }
                }

                linkObj.SetActive(inLink);
            }
        }
        else
        {
            redTip.SetActive(false);
            if (expSpr != null) expSpr.fillAmount = 0;
            stoneObj.SetActive(true);
            stoneNumLab.text = "[b]" + _info.CurSoulNum + "/" + _info.NeedSoulNum;

            // With enough souls the claim marker shows and the portrait stays normal; short of
            // them, for example 7/10, the portrait turns grey.
            if (_info.CurSoulNum >= _info.NeedSoulNum)
            {
                canGetObj.SetActive(true);
            }
            else
            {
                headIconSpr.CurMaterialType = UISpriteEx.MaterialType.Gray;
            }
        }

        if (qualitybox != null)
        {
            qualitybox.color = _info.ItemColor;
        }

        // Assigning with = replaces the earlier handler, so the item reports only its latest info.
        UIEventListener.Get(this.gameObject).onClick = (b) =>
        {
            if (_callback != null)
            {
                _callback(_info);
            }
        };
    }

    public void SetHeroExData(HeroExpeditionSingle _data, bool _isNormal, Action<HeroExpeditionSingle> _callback)
    {
        SetAllFalse();

        if (expSpr != null) expSpr.gameObject.SetActive(false);
        stoneNumLab.gameObject.SetActive(false);
        redTip.SetActive(false);

        lvObj.gameObject.SetActive(true);

        // Another player's entry shows the rented marker. The main player's own entry shows its
        // marker only when heroID matches MyRentHeroID.
        if (_data.ownerID != GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
        {
            if(rentHeroObj != null)
            {
                rentHeroObj.SetActive(true);
            }
        }
        else if (_data.heroID == GameCenter.heroExpeditionMng.MyRentHeroID)
        {
            myRentHeroObj.SetActive(true);
        }

        EntourageRef _info = ConfigMng.Instance.GetEntourageRef(_data.heroID);
        if (_info != null)
        {
            headIconSpr.spriteName = _info.headIcon;
            headIconSpr.CurMaterialType = _isNormal ? UISpriteEx.MaterialType.normal : UISpriteEx.MaterialType.Gray;
        }

        if (lvLab != null)
        {
            lvLab.text = "[b]" + _data.heroLevel;
        }

        if (starSlider != null)
        {
            starSlider.gameObject.SetActive(true);
            // The slider gets starNum / 6 and the label gets the raw count, so 4 stars gives about
            // 0.67.
            starSlider.value = _data.starNum / 6.0f;
            starNum.text = _data.starNum.ToString();
        }

        UIEventListener.Get(this.gameObject).onClick = (b) =>
        {
            // _isNormal is captured when the data is set, so greyed entries ignore clicks.
            if (_isNormal && _callback != null)
            {
                _callback(_data);
            }
        };
    }

    /// <summary>
    /// Only rentHeroObj, myRentHeroObj and starSlider are null-checked; the other references are
    /// used directly.
    /// </summary>
    private void SetAllFalse()
    {
        if (rentHeroObj != null)
        {
            rentHeroObj.SetActive(false);
        }

        if (myRentHeroObj != null)
        {
            myRentHeroObj.SetActive(false);
        }

        canGetObj.SetActive(false);
        fightObj.SetActive(false);
        stoneObj.SetActive(false);
        lvObj.SetActive(false);
        linkObj.SetActive(false);
        headIconSpr.CurMaterialType = UISpriteEx.MaterialType.normal;

        if (starSlider != null)
        {
            starSlider.gameObject.SetActive(false);
        }
    }

    public static NewEntourageItem CreateNew(Transform _parent)
    {
        GameObject _item = null;
        UnityEngine.Object _template = exResources.GetResource(ResourceType.GUI, "Mercenary/Single_headShot_p11");
        _item = Instantiate(_template) as GameObject;
        _item.transform.parent = _parent;
        _item.SetActive(true);
        _template = null;

        _item.transform.localPosition = Vector3.zero;
        _item.transform.localScale = Vector3.one;

        NewEntourageItem _ui = _item.GetComponent<NewEntourageItem>();

        if (_ui == null)
        {
            _ui = _item.AddComponent<NewEntourageItem>();
        }

        return _ui;
    }
}
