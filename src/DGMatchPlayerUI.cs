/*
 * Builds one player row for a match-ready list, showing the name, the level, a class head icon and
 * a ready or not-ready marker. The two SetData overloads differ in their data source and in how
 * readiness is checked: dungeon match info is looked up by name in the dungeon manager's ready
 * list, and team member info is looked up by uid in the battle-field manager's ready list. The
 * static CreateNew factories instantiate a GUI prefab under a parent and reset its local position
 * and scale. They then make sure the component exists and call the matching SetData.
 */
using System;
using System.Linq;
using UnityEngine;

public class DGMatchPlayerUI : MonoBehaviour
{
    public UILabel playerName;//玩家名称
    public UILabel lev;//玩家等级
    public UISprite icon;//玩家icon
    public UILabel readyYES;//已经准备
    public UILabel readyNO;//未准备


    /// <summary>
    /// Does nothing when the info is null. The "[b]" prefix is NGUI bold markup, added in front of
    /// the plain name and level text.
    /// </summary>
    public void SetData(DungeonInfo _info)
    {
        if (_info != null)
        {
            if (playerName != null)
            {
                playerName.text = "[b]" + _info.MatchSuccPlayerName;
            }
            if (lev != null)
            {
                lev.text = "[b]" + _info.MatchSuccPlayerLev.ToString();
            }
            // The head icon comes from the player config keyed by the profession value. When no
            // config matches, an error is logged and the icon keeps whatever sprite it had before.
            PlayerConfig pConfig = ConfigMng.Instance.GetPlayerConfig(_info.MatchSuccPlayerProf);
            if (pConfig != null)
            {
                icon.spriteName = pConfig.res_head_Icon;
            }
            else
            {
                Debug.LogError("角色配置表中找不到id为：" + _info.MatchSuccPlayerProf + " 的配置");
            }
            // Both markers are first reset to not-ready, so a reused row never keeps an earlier
            // ready state. They flip only when the player is found in the ready list.
            if (readyNO != null)//未准备
            {
                readyNO.gameObject.SetActive(true);
            }
            if (readyYES != null)//已准备
            {
                readyYES.gameObject.SetActive(false);
            }
            // Here readiness is matched by the player's name string, not by an id, and a null
            // ready list counts as nobody ready.
            if (GameCenter.dungeonMng.MatchReadySuccList != null && GameCenter.dungeonMng.MatchReadySuccList.Contains(_info.MatchSuccPlayerName))
            {
                if (readyNO != null)//未准备
                {
                    readyNO.gameObject.SetActive(false);
                }
                if (readyYES != null)//已准备
                {
                    readyYES.gameObject.SetActive(true);
                }
            }


        }
    }

    public void SetData(TeamMenberInfo _info)
    {
        if (_info != null)
        {
            if (playerName != null)
            {
                playerName.text = "[b]" + _info.baseInfo.name;
            }
            if (lev != null)
            {
                lev.text = "[b]" + _info.baseInfo.lev;
            }
            // The profession is cast to int so that it can use the same config lookup as the
            // dungeon overload.
            PlayerConfig pConfig = ConfigMng.Instance.GetPlayerConfig((int)_info.baseInfo.prof);
            if (pConfig != null)
            {
                icon.spriteName = pConfig.res_head_Icon;
            }
            else
            {
                Debug.LogError("角色配置表中找不到id为：" + _info.baseInfo.prof + " 的配置");
            }
            if (readyNO != null)//未准备
            {
                readyNO.gameObject.SetActive(true);
            }
            if (readyYES != null)//已准备
            {
                readyYES.gameObject.SetActive(false);
            }
            // This overload matches readiness by uid in the battle-field manager's list rather
            // than by name.
            if (GameCenter.battleFieldMng.BattleReadyMemList != null && GameCenter.battleFieldMng.BattleReadyMemList.Contains(_info.baseInfo.uid))
            {
                if (readyNO != null)//未准备
                {
                    readyNO.gameObject.SetActive(false);
                }
                if (readyYES != null)//已准备
                {
                    readyYES.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Loads the prefab by its GUI resource path and instantiates it. It parents the copy to
    /// _parent with zero local position and unit scale. If the prefab has no DGMatchPlayerUI, one
    /// is added before the data is filled in.
    /// </summary>
    public static DGMatchPlayerUI CreateNew(DungeonInfo _info, Transform _parent)
    {
        GameObject insGameObject = null;
        UnityEngine.Object insObject = exResources.GetResource(ResourceType.GUI, "Dungeon/dungenReadyMate");
        insGameObject = GameObject.Instantiate(insObject) as GameObject;
        insGameObject.transform.parent = _parent;
        insGameObject.SetActive(true);
        insGameObject.transform.localPosition = Vector3.zero;
        insGameObject.transform.localScale = Vector3.one;
        DGMatchPlayerUI m = insGameObject.GetComponent<DGMatchPlayerUI>();
        if (m == null)
        {
            m = insGameObject.AddComponent<DGMatchPlayerUI>();
        }
        m.SetData(_info);
        // This only drops the local reference to the loaded asset. The created instance is not
        // affected.
        insObject = null;
        return m;
    }
    public static DGMatchPlayerUI CreateNew(TeamMenberInfo _info, Transform _parent)
    {
        GameObject insGameObject = null;
        // Same steps as the dungeon factory, but it loads a different prefab path and fills the
        // row from team member info.
        UnityEngine.Object insObject = exResources.GetResource(ResourceType.GUI, "Dungeon/dungenReadyMate(1)");
        insGameObject = GameObject.Instantiate(insObject) as GameObject;
        insGameObject.transform.parent = _parent;
        insGameObject.SetActive(true);
        insGameObject.transform.localPosition = Vector3.zero;
        insGameObject.transform.localScale = Vector3.one;
        DGMatchPlayerUI m = insGameObject.GetComponent<DGMatchPlayerUI>();
        if (m == null)
        {
            m = insGameObject.AddComponent<DGMatchPlayerUI>();
        }
        m.SetData(_info);
        insObject = null;
        return m;
    }
}
