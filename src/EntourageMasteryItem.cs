/*
 * Fills one mastery slot with a partner's level and percentage bonus for that mastery and routes
 * clicks on it to the given callback, which receives the slot's config row.
 */
using UnityEngine;

//================================
//伙伴身体对应属性位置
//================================
public class EntourageMasteryItem : MonoBehaviour {

    public UILabel levelLab;
    public UILabel propLab;
    public GameObject selfBtn;


    /// <summary>
    /// 设置精通的身体属性位置
    /// </summary>
    /// <param name="_info">伙伴信息</param>
    /// <param name="_refData">伙伴配置表</param>
    public void SetData(EntourageInfo _info, HeroMasteryRef _refData, System.Action<HeroMasteryRef> _callback)
    {
        if (_refData != null)
        {
            if(_info != null)
            {
                if (_info.EntoutageMasteryDic.ContainsKey(_refData.id))
                {
                    if (levelLab != null)
                    {
                        levelLab.text = _info.EntoutageMasteryDic[_refData.id].mastery_lev.ToString();
                    }
                    // The bonus comes from the grow step at the current mastery level; propup is
                    // in hundredths of a percent, so 250 shows as +2.5%.
                    HeroMasteryGrowStepRef masteryAttRef = ConfigMng.Instance.GetHeroMasteryGrowRef(_refData.id, (int)_info.EntoutageMasteryDic[_refData.id].mastery_lev);
                    if (masteryAttRef != null)
                    {
                        if (propLab != null)
                        {
                            propLab.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName(_refData.property) + "+" + masteryAttRef.propup / 100f + "%";
                        }


                        UIEventListener.Get(selfBtn.gameObject).onClick = delegate (GameObject x)
                        {
                            // Checked at click time: once the mastery level reaches the partner's
                            // level, message 454 is shown and the callback is not called.
                            if(_info.EntoutageMasteryDic[_refData.id].mastery_lev >= _info.CurLevel)
                            {
                                GameCenter.messageMng.AddClientMsg(454); // 数值已经达到最高
                            }
                            else
                            {
                                if (_callback != null)
                                    _callback(_refData);
                            }
                        };
                    }
                }
                else // 初始
                {
                    // With no mastery record yet, the slot shows level 0 and +0%, and clicks
                    // always reach the callback.
                    if (levelLab != null)
                    {
                        levelLab.text = "0";
                    }

                    if (propLab != null)
                    {
                        propLab.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName(_refData.property) + "+0%";
                    }

                    UIEventListener.Get(selfBtn.gameObject).onClick = delegate (GameObject x)
                    {
                        if (_callback != null)
                            _callback(_refData);
                    };
                }
            }
            else
            {
                // Without partner info only the texts are reset; no click handler is assigned, so
                // any earlier one stays on selfBtn.
                if (levelLab != null)
                {
                    levelLab.text = "0";
                }

                if (propLab != null)
                {
                    propLab.text = "[b]"+ConfigMng.Instance.GetAttributeTypeName(_refData.property) +"0%";
                }
            }
        }
    }

}
