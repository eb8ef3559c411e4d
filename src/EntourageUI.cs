/*
 * Fills one entourage card with its name and portrait from config. A locked card shows
 * soul-collection progress; an active card shows stars, level and remaining times, plus fight or
 * cancel buttons gated by a cooldown. Click handlers send activate, fight or cancel requests to
 * the entourage manager. The card body forwards clicks to the caller's delegate, with the config
 * row as the listener parameter.
 */
using System;
using UnityEngine;

public class EntourageUI : MonoBehaviour
{
    public GameObject enableObj;
    public GameObject canGetObj;
    public UILabel nameLab;
    public UILabel levLab;
    public UILabel processLab;
    public UISlider slider;
    public UISlider star;
    public UISpriteEx enRoleIcon;
    public GameObject isUsingIcon;
    public UILabel leftTimesLab;
    public GameObject leftTimesObj;

    public UIButton usingBtn;
    public UIButton cancelUseBtn;
    public GameObject readyObj;
    public UITimer timer;

    protected int curCD;

    private static UIEventListener.VoidDelegate ann;

    public void SetData(EntourageInfo _data, UIEventListener.VoidDelegate _callback)
    {
        // Resets elements that each branch turns on selectively, so a reused card does not keep
        // them from its previous data.
        SetAllFalse();

        EntourageRef _dataRef = ConfigMng.Instance.GetEntourageRef(_data.ConfigID);
        // Without a config row the card stays in that reset state and gets no click handlers.
        if (_dataRef == null)
        {
            Debug.Log("-null------------" + _data.ConfigID);
            return;
        }

        nameLab.text = "[b]" + _dataRef.petname;
        enRoleIcon.spriteName = _dataRef.pic;

        if (!_data.IsActive)
        {
            usingBtn.gameObject.SetActive(false);
            cancelUseBtn.gameObject.SetActive(false);
            readyObj.SetActive(false);
            timer.gameObject.SetActive(false);
            isUsingIcon.SetActive(false);
            leftTimesObj.SetActive(false);
            star.gameObject.SetActive(false);

            enRoleIcon.CurMaterialType = UISpriteEx.MaterialType.Gray;

            // Progress shows until enough souls are held: 12 of 40 gives slider 0.3 and text
            // 12/40. At 40 or more the claim object shows instead.
            if (_data.CurSoulNum < _dataRef.needSoulNum)
            {
                slider.gameObject.SetActive(true);
                processLab.gameObject.SetActive(true);
                processLab.text = "[b]" + _data.CurSoulNum.ToString() + "/" + _dataRef.needSoulNum.ToString();
                slider.value = (float)_data.CurSoulNum / (float)_dataRef.needSoulNum;
            }
            else
            {
                canGetObj.SetActive(true);
            }
        }
        else
        {
            star.gameObject.SetActive(true);
            // Star count over 6 drives the slider, so 3 stars gives 0.5.
            star.value = _data.CurStarNum / 6.0f;
            enRoleIcon.CurMaterialType = UISpriteEx.MaterialType.normal;
            enableObj.SetActive(true);
            levLab.gameObject.SetActive(true);
            levLab.text = "[b]" + _data.CurLevel.ToString();
            leftTimesObj.SetActive(true);

            // The effective cooldown is the larger of the two manager values, compared with
            // Time.time truncated to whole seconds.
            if (GameCenter.entourageMng.EntourageCD > GameCenter.entourageMng.FightCD) curCD = GameCenter.entourageMng.EntourageCD;
            else curCD = GameCenter.entourageMng.FightCD;

            // While the cooldown runs, both buttons hide and only the timer shows. Afterwards one
            // of fight or cancel shows, depending on IsUsing.
            usingBtn.gameObject.SetActive(!_data.IsUsing && !(curCD > (int)Time.time));

            cancelUseBtn.gameObject.SetActive(_data.IsUsing && !(curCD > (int)Time.time));

            timer.gameObject.SetActive(curCD > (int)Time.time);

            if (curCD > (int)Time.time)
            {
                // The timer takes an end point on the realtimeSinceStartup scale. For example,
                // cooldown 130, Time.time 100 and real time 500 give 530.
                timer.StartTimer(curCD - (int)Time.time + (int)Time.realtimeSinceStartup);
                usingBtn.isEnabled = false;
                cancelUseBtn.isEnabled = false;

                // On timeout the card matches the no-cooldown layout, using the IsUsing value read
                // from this call's _data.
                timer.onTimeOut = targetObj =>
                {
                    usingBtn.isEnabled = true;
                    cancelUseBtn.isEnabled = true;
                    timer.gameObject.SetActive(false);
                    usingBtn.gameObject.SetActive(!_data.IsUsing);
                    cancelUseBtn.gameObject.SetActive(_data.IsUsing);
                };
            }

            isUsingIcon.SetActive(_data.IsUsing);
            leftTimesLab.text = "[b]" + _data.LeftTime.ToString();
        }

        UIEventListener.Get(canGetObj).onClick = (obj) =>
        {
            GameCenter.entourageMng.C2S_Entourage(_data.ConfigID, EntourageActionType.ASKACTIVE);
            GameCenter.entourageMng.C2S_Entourage(_data.ConfigID, EntourageActionType.ASKSINGLEENTOURAGE);
        };

        UIEventListener.Get(usingBtn.gameObject).onClick = (obj) =>
        {
            GameCenter.entourageMng.C2S_Entourage(_data.ConfigID, EntourageActionType.ASKTOFIGHT);
        };

        UIEventListener.Get(cancelUseBtn.gameObject).onClick = (obj) =>
        {
            GameCenter.entourageMng.C2S_EntourageAllList(EntourageActionType.CANCELFIGHT);
        };

        // Remove-then-add keeps the same delegate attached once across repeated calls; a different
        // delegate from an earlier call stays attached.
        UIEventListener.Get(enableObj).onClick -= _callback;
        UIEventListener.Get(enableObj).onClick += _callback;
        UIEventListener.Get(enableObj).parameter = _dataRef;
    }

    void SetAllFalse()
    {
        enableObj.SetActive(false);
        slider.gameObject.SetActive(false);
        processLab.gameObject.SetActive(false);
        canGetObj.SetActive(false);
        levLab.gameObject.SetActive(false);
    }

    public static EntourageUI CreateNew(Transform _parent)
    {
        GameObject _item = null;
        UnityEngine.Object _template = exResources.GetResource(ResourceType.GUI, "Soldier/Single_card");
        _item = Instantiate(_template) as GameObject;
        _item.transform.parent = _parent;
        _item.SetActive(true);
        _template = null;

        _item.transform.localPosition = Vector3.zero;
        _item.transform.localScale = Vector3.one;

        EntourageUI _ui = _item.GetComponent<EntourageUI>();

        if (_ui == null)
        {
            _ui = _item.AddComponent<EntourageUI>();
        }

        return _ui;
    }
}
