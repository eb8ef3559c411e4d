/*
 * One boss entry in the war guide. Given a help-table row, it checks the camp's boss list for a
 * dead boss with that id, shows the alive or dead marker, greys the icon when dead, and wires two
 * clicks. Clicking the entry paths the player to the row's point in the current scene and reports
 * 0 to the callback. The drop button instead reports the monster's drop box id.
 */
using UnityEngine;
using System;
using st.net.NetBase;

public class CountryMonster : MonoBehaviour
{
    public UILabel nameLab;
    public UISpriteEx headIcon;
    public GameObject aliveObj;
    public GameObject deadObj;
    public GameObject checkDropBtn;

    protected bool isAlive = true;

    public void SetData(WarFightHelpRef _data, Action<int> _callback)
    {
        // Any matching boss entry in the dead state marks this boss dead; an id absent from the
        // list leaves isAlive unchanged.
        for (int i = 0; i < GameCenter.campMng.MyCampInfo.BossList.Count; i++)
        {
            if (GameCenter.campMng.MyCampInfo.BossList[i].boss_id == _data.id && GameCenter.campMng.MyCampInfo.BossList[i].stat == (uint)EStateType.BOSS_STATE_DEAD)
            {
                isAlive = false;
            }
        }

        aliveObj.SetActive(isAlive);
        deadObj.SetActive(!isAlive);

        MonsterRef monsterRef = ConfigMng.Instance.GetMonsterRef(_data.monsterId);

        if (monsterRef != null)
        {
            headIcon.spriteName = monsterRef.res;
        }
        else
        {
            Debug.LogError("找不到怪物配置ID为：" + _data.monsterId + "的配置，为0请检查国战帮助配表");
        }

        nameLab.text = _data.bossName;
        headIcon.CurMaterialType = isAlive ? UISpriteEx.MaterialType.normal : UISpriteEx.MaterialType.Gray;

        // CountryTopWnd's CloseThisGuide reads the value 0 as "close the guide" rather than "show
        // drops".
        UIEventListener.Get(gameObject).onClick = (go) =>
        {
            PathFindUtility.TraceToScene(GameCenter.curGameStage.SceneID, _data.point);
            GameCenter.curMainPlayer.GoTrace();
            if (_callback != null)
                _callback(0);
        };

        if (checkDropBtn != null)
        {
            UIEventListener.Get(checkDropBtn).onClick = (go) =>
            {
                // monsterRef is captured here and dereferenced only at click time, so this path
                // depends on the monster config having been found above.
                if (_callback != null)
                    _callback(monsterRef.monsterBoxId);
            };
        }
    }
}
