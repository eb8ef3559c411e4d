/*
 * Fills one hero slot from a HeroExpeditionSingle record and makes the slot report that record and
 * its position when clicked. It gets the hero's icon, name and experience from the entourage
 * manager, and the bonus experience text from the expedition manager.
 */
using System;
using UnityEngine;

public class HeroNeedItem : MonoBehaviour
{
    public GameObject selectObj;
    public UISprite headIcon;
    public UILabel nameLab;
    /// <summary>
    /// This is the slot index passed back through the click callback. Code outside SetData sets it.
    /// </summary>
    public int position;
    public UILabel levelLab;
    public UILabel addExpLab;
    public UISlider expslider;
    #region 自动填充英雄信息
    /// <summary>
    /// 自动填充英雄信息
    /// </summary>
    /// <param name="_data"></param>
    public void SetData(HeroExpeditionSingle _data, Action<HeroExpeditionSingle, int> _callBack)
    {
        if (_data != null)
        {
            EntourageInfo _hero = GameCenter.entourageMng.GetEntourageInfoById(_data.heroID);
            if (_hero == null)
            {
                Debug.LogError("找不到ID为" + _data.heroID + "的英雄配置");
            }
            else
            {
                headIcon.spriteName = _hero.HeadIcon;
                nameLab.text = "[b]" + _hero.Name;
                selectObj.SetActive(true);
                //所有英雄界面需要英雄的等级
                if (levelLab != null)
                {
                    levelLab.text = "[b]" + _data.heroLevel;
                }
                if (addExpLab != null)
                {
                    addExpLab.gameObject.SetActive(true);
                    addExpLab.text = "[b]EXP +" + GameCenter.heroExpeditionMng.EnAddExp;
                }
                if (expslider != null)
                {
                    expslider.gameObject.SetActive(true);
                    // Casting before dividing forces float division, so 30 of 120 experience fills
                    // the bar to 0.25.
                    expslider.value = (float)_hero.CurExp / _hero.NextLvExp;
                }
            }
        }
        else
        {
            selectObj.SetActive(false);
        }

        // Assigning onClick replaces any earlier handler, so a click reports only the latest
        // record. Clicking an empty slot does nothing.
        UIEventListener.Get(gameObject).onClick = (GameObject x) =>
        {
            if (_data != null && _callBack != null)
            {
                _callBack(_data, position);
            }
        };

    }
    #endregion
}
