/*
 * One row of the enemy list. EnemySetData fills VIP, GS, a camp-coloured name, level and an icon
 * from the PlayerConfig for EnemyProp, and greys the icon when EnemyState is false. The location
 * label and the offline marker depend on whether EnemySceneID resolves to a scene: a found scene
 * shows its name and hides the marker; otherwise the label is hidden and the marker shown. A click
 * stores the enemy as CurEnemy and shows or hides the popup.
 */
using UnityEngine;
//敌人单元遍历
public class MyFriendSingle : MonoBehaviour
{

    /// <summary>
    /// 头像
    /// </summary>
    public UISpriteEx icon;
    /// <summary>
    /// 头像框
    /// </summary>
    public UISpriteEx nameBase;
    /// <summary>
    /// 名字
    /// </summary>
    public UILabel personname;
    /// <summary>
    /// 等级
    /// </summary>
    public UILabel lv;

    /// <summary>
    /// 玩家信息（在线离线）
    /// </summary>
    public UILabel prop;
    /// <summary>
    /// 离线界面
    /// </summary>
    public GameObject online;
    /// <summary>
    /// vip
    /// </summary>
    public UILabel vip;
    /// <summary>
    /// gs
    /// </summary>
    public UILabel gs;
    /// <summary>
    /// 弹出
    /// </summary>
    public GameObject tanchu;
    /// <summary>
    /// 当前单元数据
    /// </summary>
    MyFriendsInfo curInfo;


    /// <summary>
    /// 设置数据敌人单元数据信息
    /// </summary>
    /// <param name="info"> Info.</param>

    public void EnemySetData(MyFriendsInfo info, GameObject tanc)
    {
        tanchu = tanc;
        // Kept for the click handler, which passes it to the manager.
        curInfo = info;
        //根据不同阵营阵容计信息
        string _fg = info.EnemyCamp == 2 ? "[95d8e8]" : "[f2c875]";
        if (vip != null)
        {
            vip.text = "[b]" + info.EnemyVip;
        }
        if (gs != null)
        {
            gs.text = "[b]" + info.EnemyGS;
        }

        //玩家在线
        if (info.EnemyState == true)
        {

            if (icon != null)
            {
                // EnemyState sets only the icon material here; the offline marker is driven by the
                // scene lookup below.
                icon.CurMaterialType = UISpriteEx.MaterialType.normal;
            }


        }
        //玩家离线
        else
        {
            if (icon != null)
            {
                icon.CurMaterialType = UISpriteEx.MaterialType.Gray;
            }

        }


        if (personname != null)
        {
            personname.text = _fg + info.EnemyName;
        }

        if (lv != null)
        {
            lv.text = "[b]" + info.EnemyLev;
        }




        PlayerConfig _conf;

        _conf = ConfigMng.Instance.GetPlayerConfig(info.EnemyProp);
        if (_conf != null)
        {
            if (icon != null)
            {
                icon.spriteName = _conf.res_head_Icon;
            }
        }
        else
        {
            Debug.LogError("角色表中找不到id为：" + info.EnemyProp + " 的配置");
        }
        //敌人具体地图名称
        SceneRef _sceneConf;
        // A failed scene lookup is treated as offline, whatever EnemyState says.
        _sceneConf = ConfigMng.Instance.GetSceneRef(info.EnemySceneID);

        if (_sceneConf != null)
        {
            if (prop != null)
            {
                // The label is shown and filled with the scene name; the marker is hidden.
                prop.gameObject.SetActive(true);
                prop.text = "[b]" + _sceneConf.name;
                //如果当前仇人在线隐藏掉离线界面
                online.SetActive(false);
            }

        }
        else
        {
            if (prop != null)
            {
                // With no scene, the label is hidden and the offline marker shown.
                prop.gameObject.SetActive(false);
            }
            //下线的情况下显示离线的界面
            online.SetActive(true);
        }
        //好友信息弹窗
        UIEventListener.Get(this.gameObject).onClick = x =>
        {
            if (tanc != null)
            {
                // CurEnemy is set before the toggle, so the popup reads the enemy of the row
                // clicked last.
                GameCenter.newMyFriendMng.CurEnemy = curInfo;
                if (tanc.activeSelf)
                {
                    // The popup hides if it is shown and shows if it is hidden. Clicking another
                    // row while it is open therefore closes it.
                    tanc.SetActive(false);
                }
                else
                {
                    tanc.SetActive(true);


                }

            }
        };
    }
}
