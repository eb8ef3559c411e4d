/*
 * One boss marker on the honour square map. SetData records the monster id and position number,
 * sets the icon from the monster config and shows the alive or dead state. For a dead boss it
 * starts a respawn countdown that shows mm:ss each second and switches the marker back to alive
 * when it ends. CreateNew instantiates the prefab at a given local position under a parent and
 * returns its component. It returns null when the parent, the prefab or the component is missing.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class HonourSquareBossItem : MonoBehaviour
{
    /// <summary>
    /// Set only in SetData and read through MOnsterID.
    /// </summary>
    private int monsterId;

    public UISprite bossIcon;
    public UILabel timeLabel;
    public GameObject bossDead;
    public GameObject bossAlive;
    public UILabel bossPos;

    /// <summary>
    /// Hidden from the Inspector; both values are set from the boss info in SetData.
    /// </summary>
    [HideInInspector]
    public int BossPOS;
    [HideInInspector]
    public int TimeCount;

    public int MOnsterID
    {
        get { return monsterId; }
    }

	void Start () 
    {
	
	}

    void Update()
    {

    }

    public void SetData(HonourSquareBossInfo _bossInfo)
    {
        if (_bossInfo != null)
        {
            monsterId = _bossInfo.MonsterID;
            BossPOS = _bossInfo.BossPos;
            if (bossPos != null)
            {
                bossPos.text = BossPOS.ToString();
            }

            // If the monster config is missing, the method returns before the icon, state and
            // countdown are set, leaving the marker as it was.
            MonsterRef monsterRef = ConfigMng.Instance.GetMonsterRef(monsterId);
            if (monsterRef == null)
            {
                Debug.LogError("Method----->SetData monsterRef is null!");
                return;
            }

            bossIcon.spriteName = monsterRef.res;
            SetBossState(!_bossInfo.IsDead);

            // TimeCount keeps the respawn seconds given at the start, while the coroutine counts
            // down its own copy.
            if (_bossInfo.IsDead)
            {
                TimeCount = _bossInfo.ReBornTime;
                StartCoroutine(ReBornCountDown(TimeCount));
            }
        }
        else
        {
            Debug.LogError("Method----->SetData _bossInfo is null!");
            return;
        }
    }

    IEnumerator ReBornCountDown(int _time)
    {
        while (_time >= 0)
        {
            yield return SettingsMng.wait_1_Seconds;

            if (timeLabel != null)
            {
                // Minutes and seconds are padded to two digits, e.g. 125 gives 02:05. Minutes are
                // not capped, so 6000 gives 100:00.
                timeLabel.text = (_time / 60).ToString().PadLeft(2, '0') + ":" + (_time % 60).ToString().PadLeft(2, '0');
            }

            _time--;
        }

        // After the wait that shows 00:00, the marker flips to alive locally, without new data
        // from the server.
        SetBossState(true);
    }

    private void SetBossState(bool _alive)
    {
        bossAlive.SetActive(_alive);
        bossDead.SetActive(!_alive);
    }

    public static HonourSquareBossItem CreateNew(Transform _parentTrans, Vector3 _localPos)
    {
        if (_parentTrans == null)
        {
            return null;
        }

        UnityEngine.Object iconResource = exResources.GetResource(ResourceType.GUI, "FortGameplay/HonourSquareBossItem");
        if (iconResource == null)
        {
            Debug.LogError("找不到预制：Item_icon/Item_icon_p11");
            return null;
        }

        GameObject tmpGameObject = UnityEngine.Object.Instantiate(iconResource) as GameObject;
        tmpGameObject.transform.parent = _parentTrans;
        tmpGameObject.transform.localPosition = _localPos;
        // This helper neither calls SetActive nor adds a missing component; it returns null when
        // the prefab has no HonourSquareBossItem.
        tmpGameObject.transform.localScale = Vector3.one;

        HonourSquareBossItem bossItem = tmpGameObject.GetComponent<HonourSquareBossItem>();
        if (bossItem == null)
        {
            Debug.LogError("Method----->HonourSquareBossItem bossItem is null!");
            return null;
        }

        return bossItem;
    }
}
