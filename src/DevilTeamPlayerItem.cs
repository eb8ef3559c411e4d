/*
 * Fills one member slot of the devil team UI from a devil_team_des entry. SetDevilTeamPlayerInfo
 * is the lobby form: head icon, colored name and level, a kick button shown only to the leader,
 * and the kick and add button handlers. SetDevilDundeonPlayerInfo is the dungeon form: name with
 * level, a leader marker and an HP bar, and it remembers the member's uid, which SetDamageInfo
 * later uses to look up that member's damage in the battlefield manager. Every setter skips any UI
 * reference left null.
 */
using System;
using UnityEngine;
using st.net.NetBase;

public class DevilTeamPlayerItem :MonoBehaviour
{
    #region field
    public UISprite iconSp;
    public UILabel nameLabel;
    public UILabel levLabel;
    public GameObject addPlayerGo;
    public GameObject HavePlayerGo;
    public UIButton addPlayerBtn;
    public UIButton removePlayerBtn;
    public UISlider hpSlider;
    public GameObject leaderGo;
    //伤害约数相关
    public UISlider damageSlider;            //伤害条
    public UILabel damageLab;                //伤害值
    /// <summary>
    /// Set only by SetDevilDundeonPlayerInfo; until then it stays 0 and SetDamageInfo looks up uid
    /// 0.
    /// </summary>
    protected ulong uid;
    #endregion

    #region method
    /// <summary>
    /// 设置魔族队伍信息
    /// </summary>
    /// <param name="_data"></param>
    public void SetDevilTeamPlayerInfo(devil_team_des _data,Action _callBack)
    {
        if (_data != null)
        {
            if (iconSp != null)
            {
                PlayerConfig config = ConfigMng.Instance.GetPlayerConfig(_data.prof);
                // An unknown profession leaves the sprite name empty.
                iconSp.spriteName = config != null ? config.res_head_Icon : string.Empty;
            }
            if (nameLabel != null)
            {
                // The local player's own entry gets a different NGUI color tag from the white used
                // for others.
                string colorStr = _data.uid == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID ? "[8EDC55FF]" : "[ffffffff]";
                nameLabel.text = colorStr+ _data.name;
            }
            if (levLabel != null)
            {
                levLabel.text = _data.lev.ToString();
            }
            if (removePlayerBtn != null)
            {
                removePlayerBtn.gameObject.SetActive(GameCenter.devilTeamMng.isDevilTeamLeader);
            }

            if (removePlayerBtn != null)
            {
                // Leadership is checked again at click time, since it may have changed after the
                // slot was filled; the lambda captures _data, so it kicks the member shown when
                // the slot was filled.
                UIEventListener.Get(removePlayerBtn.gameObject).onClick = (a) =>
                {
                    if (GameCenter.devilTeamMng.isDevilTeamLeader)
                    {
                        GameCenter.devilTeamMng.C2S_ReqRemovePlayer(_data.uid);
                    }
                };
            }
        }
        // Wired even when _data is null, so an empty slot still gets the add handler; it invokes
        // _callBack only for the current leader.
        if (addPlayerBtn != null)
        {
            UIEventListener.Get(addPlayerBtn.gameObject).onClick = (a) =>
            {
                if (_callBack != null && GameCenter.devilTeamMng.isDevilTeamLeader)
                {
                    _callBack.Invoke();
                }
            };
        }
    }

    /// <summary>
    /// 设置魔族地宫玩家信息
    /// </summary>
    public void SetDevilDundeonPlayerInfo(devil_team_des _data,devil_team_hp_list _hpData)
    {
        if (_data != null)
        {
            if (iconSp != null)
            {
                PlayerConfig config = ConfigMng.Instance.GetPlayerConfig(_data.prof);
                iconSp.spriteName = config != null ? config.res_head_Icon : string.Empty;
            }
            if (nameLabel != null)
            {
                nameLabel.text = _data.name + "LV." + _data.lev;
            }
            if (leaderGo != null)
            {
                leaderGo.SetActive(_data.uid == GameCenter.devilTeamMng.leaderId);
            }

            uid = _data.uid;
        }

        if (_hpData != null)
        {
            if (hpSlider != null)
            {
                // Float casts keep the fraction from being an integer division: 3000 of 12000
                // gives 0.25.
                hpSlider.value = (float)_hpData.current_hp / (float)_hpData.max_hp;
            }
        }
    }

    /// <summary>
    /// 设置伤害信息
    /// </summary>
    public void SetDamageInfo()
    {
        uint totalDamage = GameCenter.battleFieldMng.totalDamage;
        // A member with no entry counts as 0 damage.
        uint damage = GameCenter.battleFieldMng.playerDamageDic.ContainsKey(uid) ? GameCenter.battleFieldMng.playerDamageDic[uid] : 0;
        if (damageSlider != null)
        {
            // Share of total team damage clamped to 0..1, and 0 when the total is 0: 2500 of 10000
            // gives 0.25.
            damageSlider.value = totalDamage == 0 ? 0 : Mathf.Clamp01((float)damage / (float)totalDamage);
        }
        if (damageLab != null)
        {
            // Shown in units of ten thousand with one decimal: 123456 gives "12.3".
            damageLab.text = ((float)damage / 10000).ToString("f1");
        }
    }
    #endregion
}
