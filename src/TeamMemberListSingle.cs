/*
 * Displays one team member row: name, leader mark, HP bar, level, profession and head icon, plus
 * an optional damage share. SetInfo subscribes Refresh to the member's OnBaseInfoUpdate so the row
 * follows updates, moves that subscription when the row is reused, and OnDestroy drops it. The
 * devil-team Refresh overload and RefreshDevilPlayerHp fill the same widgets straight from network
 * data without any subscription. CreateNew clones this object, which MyTeamWnd uses as the
 * template for its row pool.
 */
using UnityEngine;

public class TeamMemberListSingle : MonoBehaviour
{
    #region Member
    public UILabel nameLabel;
    public GameObject leaderTag;
    public UISlider hpSlider;
    public UISprite iconSp;
    public UILabel lev;
    public UILabel pro;
    public UILabel damageLab;//实时伤害面板
    public UISlider damageSlider;
    protected TeamMenberInfo info;
    #endregion

    #region 接口
    public void SetInfo(TeamMenberInfo _info)
    {
        // The previous member is unsubscribed first so a reused row refreshes only for its current
        // member.
        if(info != null)
        {
            info.OnBaseInfoUpdate -= Refresh;
        }
        info = _info;
        // _info is dereferenced here, so it must not be null.
        info.OnBaseInfoUpdate += Refresh;
        Refresh();
    }
    private void OnDestroy()
    {
        if (info != null)
        {
            info.OnBaseInfoUpdate -= Refresh;
            info = null;
        }
    }
    /// <summary>
    /// 接收玩家的普通数据
    /// </summary>
    private void Refresh()
    {
        if (nameLabel != null)
        {
            nameLabel.text = info.baseInfo.name.ToString();
        }
        if (leaderTag != null)
        {
            leaderTag.SetActive(info.baseInfo.uid == GameCenter.teamMng.LeaderId);
        }
        if(hpSlider!=null)
        {
            // Cast to float avoids integer division; e.g. hp 750 of limit_hp 1000 gives 0.75.
            hpSlider.value = info.baseInfo.hp / (float)info.baseInfo.limit_hp;
        }
        if(lev!=null)
        {
            lev.text = info.baseInfo.lev.ToString();
        }
        // Without a config entry for the profession, the icon and profession text keep their
        // previous values.
        PlayerConfig pd = ConfigMng.Instance.GetPlayerConfig((int)info.baseInfo.prof);
        if(pd!=null)
        {
            if(iconSp!=null)
            {
                iconSp.spriteName = pd.res_head_Icon;
            }
            if(pro!=null)
            {
                pro.text = pd.name;
            }
        }
    }
    /// <summary>
    /// Clones this object under _parent with unit scale and zero local position; placement is left
    /// to the parent grid.
    /// </summary>
    public TeamMemberListSingle CreateNew(Transform _parent, int _index)
    {
        GameObject newObj = Instantiate(gameObject);
        newObj.transform.parent = _parent;
        newObj.transform.localScale = Vector3.one;
        newObj.transform.localPosition = Vector3.zero;
        return newObj.GetComponent<TeamMemberListSingle>();
    }
    /// <summary>
    /// 接收恶魔岛玩家的信息
    /// </summary>
    public void Refresh(st.net.NetBase.devil_team_des _data)
    {
        if(_data!=null)
        {
            if (nameLabel != null)
            {
                nameLabel.text = _data.name;
            }
            if (leaderTag != null)
            {
                // The leader here comes from devilTeamMng, not teamMng.
                leaderTag.SetActive(_data.uid == GameCenter.devilTeamMng.leaderId);
            }
            if(lev!=null)
            {
                lev.text = _data.lev.ToString();
            }
            if(hpSlider!=null)
            {
                hpSlider.value = _data.hp / (float)_data.hp_limit;
            }
            PlayerConfig pd = ConfigMng.Instance.GetPlayerConfig(_data.prof);
            if (pd != null)
            {
                if (iconSp != null)
                {
                    iconSp.spriteName = pd.res_head_Icon;
                }
                if (pro != null)
                {
                    pro.text = pd.name;
                }
            }
        }
    }
    public void RefreshDevilPlayerHp(st.net.NetBase.devil_team_hp_list _hpData)
    {
        if(_hpData!=null)
        {
            if(hpSlider!=null)
            {
                hpSlider.value = _hpData.current_hp / (float)_hpData.max_hp;
            }
        }
    }
    public void SetDamageInfo()
    {
        if(info!=null && info.baseInfo!=null)
        {
            // Share of total damage; a uid missing from playerDamageDic counts as 0, and a zero
            // total gives 0 instead of dividing. E.g. 25000 of 100000 gives slider 0.25 and label
            // "2.5".
            uint curTotalDamage = GameCenter.battleFieldMng.totalDamage;
            uint damage = GameCenter.battleFieldMng.playerDamageDic.ContainsKey(info.baseInfo.uid) ? GameCenter.battleFieldMng.playerDamageDic[info.baseInfo.uid] : 0;
            if (damageSlider != null)
            {
                damageSlider.value = curTotalDamage == 0 ? 0 : Mathf.Clamp01(damage / (float)curTotalDamage);
            }
            if(damageLab!=null)
            {
                damageLab.text = (damage / (float)10000).ToString("f1");
            }
        }else
        {
            Debug.LogError("多人活动去设置实时伤害信息时获取玩家数据为空！！！请检查！！！");
        }
    }
    #endregion
}
