/*
 * One row of the friends list; FriendParise reuses the same row to show a player who praised you.
 * FriendsSetData fills a camp-coloured name, level, praise count, GS, VIP and icon. It shows
 * online state by greying the icon and swapping the scene label for an offline marker. It greys
 * the praise image when FriendsPraise is set. It also decides, from a daily cap minus MyPraiseNum,
 * whether the praise button may send. A row click stores the friend as CurFriend and toggles the
 * shared popup at the touch point. OnDestroy hides the popup and moves it up the hierarchy.
 */
using UnityEngine;
//我的好友单条单元
public class MyFriendItem : MonoBehaviour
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
    /// 玩家信息(在线离线信息)
    /// </summary>
    public UILabel prop;
    /// <summary>
    /// 点赞状况
    /// </summary>
    public UISpriteEx paris;
    /// <summary>
    /// vip
    /// </summary>
    public UILabel vip;
    /// <summary>
    /// gs 
    /// </summary>
    public UILabel gs;
    /// <summary>
    /// 不在线显示的界面(显示离线)
    /// </summary>
    public GameObject unline;
    /// <summary>
    /// 点赞的锁次数 
    /// </summary>
    public UILabel praiseNum;
    /// <summary>
    /// 蓝色激活图标中间显示点赞次数
    /// </summary>
    public UILabel show;
    /// <summary>
    /// 蓝色激活的点赞按钮
    /// </summary>
    public UIButton praiseBtn;
    /// <summary>
    /// 点赞的图片（变化的状态(置灰的点赞状态图片)）
    /// </summary>
    public UISpriteEx praisePic;
    /// <summary>
    /// 玩家
    /// </summary>
    public GameObject friendsObj;
    /// <summary>
    /// 点击弹出
    /// </summary>
    public GameObject tanchu;

    /// <summary>
    /// friend可点赞
    /// </summary>
    private bool isCanDingo;
    /// <summary>
    /// 数据
    /// </summary>
    MyFriendsInfo curData;
    /// <summary>
    /// Daily cap used by FriendsSetData. Example: MyPraiseNum 7 leaves 3, so praise is allowed;
    /// MyPraiseNum 10 leaves 0, so it is blocked.
    /// </summary>
    protected int mainplayerpraiseNum = 10;//规定每天（最大）点赞次数为10

    void Start()
    {


    }

    /// <summary>
    /// 设置赞
    /// </summary>
    public void FriendParise(st.net.NetBase.who_thump_up_list info)
    {
        // Fills only name, level, VIP and icon from the praise record; online and praise state are
        // left as they were.
        if (personname != null)
        {
            personname.text = "[b]" + info.by_name;
        }
        if (lv != null)
        {
            lv.text = "[b]" + info.by_lev;
        }
        if (vip != null)
        {
            vip.text = "[b]" + info.by_vip_lev;
        }
        PlayerConfig _conf;
        // by_prof is cast to int for the config lookup.
        _conf = ConfigMng.Instance.GetPlayerConfig((int)info.by_prof);
        if (_conf != null)
        {
            if (icon != null)
            {
                icon.spriteName = _conf.res_head_Icon;
            }
        }
        else
        {
            Debug.LogError("角色表中找不到id为：" + info.by_prof + " 的配置");
        }
    }
    /// <summary>
    /// 设置我的好友数据
    /// </summary>
    /// <param name="info"> Info.</param>
    public void FriendsSetData(MyFriendsInfo info, GameObject tanc )
    {
        tanchu = tanc;
        curData = info;
        // Camp 2 gets colour [95d8e8]; any other camp gets [f2c875]. The colour tag goes in front
        // of the name.
        string _fg = info.FriendsCamp == 2 ? "[95d8e8]" : "[f2c875]";
        //如果不能点赞（点赞按钮置灰）
        if (info.FriendsPraise)
        {
            // Changes only the look of the praise picture; whether a click sends is decided by
            // isCanDingo.
            if (praisePic != null)
            {
                praisePic.CurMaterialType = UISpriteEx.MaterialType.Gray;
            }
        }
        //如果能点赞（点赞按钮还是普通状态）
        else
        {
            if (praisePic != null)
            {
                praisePic.CurMaterialType = UISpriteEx.MaterialType.normal;
            }
        }
        //玩家在线
        if (info.FriendsState == true)
        {

            // Online players show a normal icon and the scene label; offline players show a grey
            // icon and the offline marker.
            icon.CurMaterialType = UISpriteEx.MaterialType.normal;
            if (prop != null)
            {
                prop.gameObject.SetActive(true);
            }
            if (unline != null)
            {
                unline.SetActive(false);
            }

        }
        //玩家离线
        else
        {
            icon.CurMaterialType = UISpriteEx.MaterialType.Gray;
            if (prop != null)
            {
                prop.gameObject.SetActive(false);
            }
            if (unline != null)
            {
                unline.SetActive(true);
            }

        }

        //判断是否为0
        //如果剩余点赞次数大于0
        if (mainplayerpraiseNum - GameCenter.newMyFriendMng.MyPraiseNum > 0)
        {

            isCanDingo = true;
        }
        //如果剩余点赞次数等于0
        else
        {
            isCanDingo = false;
        }


        if (personname != null)
        {
            personname.text = _fg + info.FriendsName;
        }

        if (lv != null)
        {
            lv.text = info.FriendsLev.ToString();
        }
        if (praiseNum != null)
        {
            praiseNum.text = info.FriendsPraiseNum.ToString();
        }
        if (gs != null)
        {
            gs.text = info.FriendsGS.ToString();
        }
        if (vip != null)
        {
            vip.text = info.FriendsVIP.ToString();
        }

        PlayerConfig _conf;

        _conf = ConfigMng.Instance.GetPlayerConfig(info.FriendsProp);
        if (_conf != null)
        {
            if (icon != null)
            {
                icon.spriteName = _conf.res_head_Icon;
            }
        }
        else
        {
            Debug.LogError("角色表中找不到id为：" + info.FriendsProp + " 的配置");
        }
        // The scene name is looked up only for online players. Offline rows leave the hidden
        // label's text unchanged.
        if (info.FriendsState == true)
        {
            SceneRef _sceneConf;
            _sceneConf = ConfigMng.Instance.GetSceneRef(info.FriendsSceneID);
            if (_sceneConf != null)
            {
                if (prop != null)
                {
                    prop.text = "[b]" + _sceneConf.name;
                }

            }

        }
        //好友信息弹窗
        UIEventListener.Get(this.gameObject).onClick = x =>
        {
            if (tanc != null)
            {
                // CurFriend is set before the toggle, so the popup can read the friend it belongs
                // to.
                GameCenter.newMyFriendMng.CurFriend = curData;
                if (tanc.activeSelf)
                {
                    tanc.SetActive(false);
                }
                else
                {
                    tanc.SetActive(true);
                   
                    Vector3 po;
                    // Uses the first touch's screen position, turned into a world point through
                    // the UI camera with z 0, to place the popup where the player tapped.
                    Vector2 pos = Input.GetTouch(0).position;
                    po = GameCenter.cameraMng.uiCamera.ScreenToWorldPoint(new Vector3( pos.x, pos.y, 0 ) );
                    tanc.transform.position  = po;
                       
                        
                }
            }
        };

        //给按钮添加事件
        if (praiseBtn != null)
        {
            UIEventListener.Get(praiseBtn.gameObject).onClick = x =>
            {

                // Reads isCanDingo when the click happens, i.e. the value from the last
                // FriendsSetData call.
                if (isCanDingo)
                {
                    // Praise is sent as AskForPraise through C2S_RequestDelFriend, with the
                    // friend's id.
                    GameCenter.newMyFriendMng.C2S_RequestDelFriend(info.FriendsID, MyFriendActionType.AskForPraise);
                }

            };
        }

    }


    /// <summary>
    /// Before the row is destroyed, the shared popup is hidden and moved under the row's
    /// great-grandparent. With worldPositionStays false, it no longer hangs below this row.
    /// </summary>
    void OnDestroy()
    {
        if (tanchu != null)
        {
            tanchu.SetActive(false);
            Transform p = this.transform.parent.parent.parent;
            if (p != null)
            {
                tanchu.transform.SetParent(p, false);
            }
            else
            {
                Debug.LogError("不存在父物体");
            }

            // Dropping the reference means a second OnDestroy pass would only log.
            tanchu = null;
        }
        else
        {
            Debug.LogError("不存在物体");
        }
    }
}
