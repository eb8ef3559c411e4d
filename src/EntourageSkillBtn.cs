/*
 * Represents one skill slot of an entourage. SetData fills the icon, name and description from the
 * skill config, then picks a locked, maxed or upgradable layout from the level the entourage has
 * learned. Pressing the upgrade button gives the long-press helper an action that sends a skill-up
 * request and reports this slot's index to the caller; releasing stops the helper. CreateNew
 * instantiates the slot prefab, and PlayEffect spawns a copy of the effect object.
 */
using System;
using UnityEngine;

public class EntourageSkillBtn : MonoBehaviour
{
    public UIButton thisBut;
    public UISpriteEx skillIcon;
    public UILabel skillLv;

    public GameObject skillLockObj;
    public UILabel skillLockLv;

    public GameObject skillDetailsObj;
    public UILabel skillDesLab;
    public UILabel skillNameLab;
    public UILabel skillCostLab;
    public UISprite skillCostType;
    public UILabel needLvLab;
    public GameObject needLvObj;
    public UIButton lvUpBtn;
    public UILabel lvBtnDes;
    public UILabel maxLvLabel;

    public GameObject checkMark;

    public GameObject effect;

    public ButtonLongPress longPress;

    protected SkillMainConfigRef skillRef;

    public void SetData(EntourageInfo _info, SkillMainConfigRef _refData, UIPanelEx _panel, int _index, Action<int> _callback)
    {
        skillIcon.spriteName = _refData.skillIcon;
        skillDesLab.text = "[b]" + _refData.skillDes;
        skillNameLab.text = "[b]" + _refData.skillName;

        // A skill missing from SkillDic and one present at level 0 both get the locked layout,
        // which shows the unlock level and disables the collider.
        if (_info.SkillDic.ContainsKey(_refData.skillId))
        {
            int _lv = _info.SkillDic[_refData.skillId].skillLev;
            if (_lv != 0)
            {
                skillLockObj.SetActive(false);
                skillDetailsObj.SetActive(true);
                skillLv.text = "[b]" + _lv.ToString();

                SkillRuneRef _skillRef = ConfigMng.Instance.GetSkillRuneRef(_refData.baseRune);
                if(_skillRef != null)
                {
                    // When the learned level equals the config limit, only the max-level label
                    // shows. For example, limit 5 at level 5 takes this branch.
                    if (_refData.skillLevelLimit == _lv)
                    {
                        lvUpBtn.gameObject.SetActive(false);
                        needLvObj.SetActive(false);
                        maxLvLabel.gameObject.SetActive(true);
                        skillCostLab.gameObject.SetActive(false);
                        skillCostType.gameObject.SetActive(false);
                    }
                    else
                    {
                        SkillMainLvRef _nextLvRef = ConfigMng.Instance.GetSkillMainLvRef(_refData.skillId, _lv + 1);

                        // The required-level notice and the upgrade controls are mutually
                        // exclusive. With learnLv 20 at entourage level 18 only the notice shows;
                        // at level 20 or above the button and its caption show.
                        needLvObj.SetActive(_nextLvRef.learnLv > _info.CurLevel);
                        lvBtnDes.gameObject.SetActive(_nextLvRef.learnLv <= _info.CurLevel);
                        lvUpBtn.gameObject.SetActive(_nextLvRef.learnLv <= _info.CurLevel);

                        effect.GetComponent<UISortBehavior>().panel = _panel;

                        maxLvLabel.gameObject.SetActive(false);
                        needLvLab.text = "[b]" + _nextLvRef.learnLv;

                        // The owned count of the cost item picks the colour tag. For example, 30
                        // owned against 50 needed uses the second tag, and the label reads the
                        // coloured 30, a closing tag, then /50.
                        int _curStone = GameCenter.inventoryMng.GetNumberByID(_nextLvRef.coinType);

                        string _color = _curStone >= _nextLvRef.learnCoin ? "[FFFFFFFF]" : "[FF3838FF]";

                        skillCostLab.text = "[b]" + _color + _curStone + "[-]/" + _nextLvRef.learnCoin;
                        skillCostType.spriteName = new EquipmentInfo(_nextLvRef.coinType, EquipmentBelongTo.PREVIEW).IconName;
                        skillCostLab.gameObject.SetActive(true);
                        skillCostType.gameObject.SetActive(true);
                    }

                    // The collider is enabled only when the base rune config is found; otherwise
                    // it keeps whatever state an earlier SetData left on this reused slot.
                    thisBut.GetComponent<BoxCollider>().enabled = true;
                }
            }
            else
            {
                skillLockObj.SetActive(true);
                skillLockLv.text = "[b]" + _refData.unlockLvl.ToString();

                skillDetailsObj.SetActive(false);
                skillLv.text = "[b]0";

                thisBut.GetComponent<BoxCollider>().enabled = false;
            }
        }
        else
        {
            skillLockObj.SetActive(true);
            skillLockLv.text = "[b]" + _refData.unlockLvl.ToString();

            skillDetailsObj.SetActive(false);
            skillLv.text = "[b]0";

            thisBut.GetComponent<BoxCollider>().enabled = false;
        }

        // Assigning with = replaces the handler from an earlier SetData, so a reused slot sends
        // requests only for its current skill and index.
        UIEventListener.Get(lvUpBtn.gameObject).onPress = (_tempObj , _state) =>
        {
            if(_state)
            {
                if(longPress != null)
                {
                    longPress.OnPressEvent = () =>
                    {
                        GameCenter.entourageMng.C2S_EntourageAction(_info.ConfigID, _refData.skillId, EntourageActionType.ASKSKILLUP);
                        if (_callback != null)
                        {
                            _callback(_index);
                        }
                    };
                    longPress.OnLongPressBtn();
                }

            }
            else
            {
                longPress.StopPress();
            }
        };
    }

    /// <summary>
    /// Places the instance at the parent's origin with unit scale and adds the component if the
    /// prefab lacks it.
    /// </summary>
    public static EntourageSkillBtn CreateNew(Transform _parent)
    {
        GameObject _item = null;
        UnityEngine.Object _template = exResources.GetResource(ResourceType.GUI, "Mercenary/Single_eSkillbar_p11");
        _item = Instantiate(_template) as GameObject;
        _template = null;
        _item.transform.parent = _parent;
        _item.SetActive(true);

        _item.transform.localPosition = Vector3.zero;
        _item.transform.localScale = Vector3.one;

        EntourageSkillBtn _ui = _item.GetComponent<EntourageSkillBtn>();

        if (_ui == null)
        {
            _ui = _item.AddComponent<EntourageSkillBtn>();
        }

        return _ui;
    }
    public void Check()
    {
        checkMark.SetActive(true);
    }

    public void CloseCheck()
    {
        checkMark.SetActive(false);
    }

    public void PlayEffect()
    {
        this.PlayEffect(effect);
    }

    /// <summary>
    /// Spawns an active copy under the template's parent, at the template's local position and
    /// scale; the template is left as it was.
    /// </summary>
    private void PlayEffect(GameObject eff)
    {
        GameObject _effect = Instantiate(eff) as GameObject;
        _effect.transform.parent = eff.transform.parent;
        _effect.transform.localPosition = eff.transform.localPosition;
        _effect.transform.localScale = eff.transform.localScale;
        _effect.SetActive(true);
    }
}
