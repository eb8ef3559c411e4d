/*
 * Shows one boss row of the list: name, scene name, icon, alive or killed state with refresh time,
 * and an attention marker. CreateNew builds a row from a GUI prefab and fills it; SetData can
 * refill an existing row. The click callback and the BossWildRef are stored on bossObj's listener,
 * which is how a click passes the chosen boss to the sub-window.
 */
using UnityEngine;
public class WildBossUI : MonoBehaviour
{
    /// <summary>
    /// boss名称
    /// </summary>
    public UILabel bossName;
    /// <summary>
    /// boss图片
    /// </summary>
    public UISpriteEx icon;
    /// <summary>
    /// 存活
    /// </summary>
    public GameObject fresh;
    /// <summary>
    /// 死亡
    /// </summary>
    public GameObject killed;
    /// <summary>
    /// 注意
    /// </summary>
    public GameObject alertObj;
    /// <summary>
    /// 本身object
    /// </summary>
    public GameObject bossObj;
    /// <summary>
    /// 刷新时间
    /// </summary>
    public UILabel refreshTime;
    /// <summary>
    /// 场景名称
    /// </summary>
    public UILabel bossScenceName;
    /// <summary>
    /// boss状态
    /// </summary>
    private WildBossInfo curInfo;

    public void SetData(BossWildRef _refData, UIEventListener.VoidDelegate _callback)
    {
        if(bossName!=null)
        {
            bossName.text = "[b]" + _refData.name;
        }
        if(bossScenceName != null)
        {
            // The scene name is shown only for bosses whose floor is 0 or less.
            bossScenceName.gameObject.SetActive(_refData.floor <= 0);
            bossScenceName.text = "[b]" + _refData.sceneName;
        }
        MonsterRef mMonsterRef = ConfigMng.Instance.GetMonsterRef(_refData.bossId);
        if(mMonsterRef != null)
        {
            if(icon != null)
            {
                icon.spriteName = mMonsterRef.res;
            }
        }
        else
        {
            Debug.LogError("怪物表中找不到id为：" + _refData.bossId + " 的配置");
        }
        curInfo = GameCenter.wildBossMng.GetWildBossInfoById(_refData.bossId);
        // Only BossStat 1 counts as alive; any other state, or no info from the manager, shows the
        // killed state.
        if(curInfo!=null&&curInfo.BossStat==1)//存活
        {
            if(fresh!=null)
            {
                fresh.SetActive(true);
                refreshTime.gameObject.SetActive(false);
            }
            if(killed!=null)
            {
                killed.SetActive(false);
            }
        }
        else
        {
            if(fresh!=null)
            {
                fresh.SetActive(false);
            }
            if (killed != null)
            {
                killed.SetActive(true);
                // The refresh time is looked up by the boss's distributionId, not by its bossId.
                refreshTime.text = GameCenter.wildBossMng.BossRefTimes(_refData.distributionId);
            }
        }

        if(GameCenter.wildBossMng.CurBossIsAttention(_refData.bossId))
        {
            if(alertObj!=null)
            {
                alertObj.SetActive(true);
            }
        }
        else
        {
            if(alertObj!=null)
            {
                alertObj.SetActive(false);
            }
        }
        // Removing before adding keeps a reused row from firing the callback twice on one click.
        UIEventListener.Get(bossObj).onClick -= _callback;
        UIEventListener.Get(bossObj).onClick += _callback;
        // The handler reads this parameter back as the selected BossWildRef.
        UIEventListener.Get(bossObj).parameter = _refData;
    }

    public static WildBossUI CreateNew(BossWildRef _refData, Transform _parent,UIEventListener.VoidDelegate _callback)
    {
        GameObject temObj = null;
        var obj = exResources.GetResource(ResourceType.GUI, "WildBoss/Single_Wildboss_p11");
        temObj = Object.Instantiate(obj) as GameObject;
        obj = null;
        temObj.transform.parent = _parent;
        temObj.SetActive(true);
        temObj.transform.localPosition = Vector3.zero;
        temObj.transform.localScale = Vector3.one;
        WildBossUI _result = temObj.GetComponent<WildBossUI>();
		// If the prefab lacks the component, one is added so SetData can still run.
		if(_result == null )
		{
            _result = temObj.AddComponent<WildBossUI>();
		}

        _result.SetData(_refData, _callback);
        return _result;
    }
}
