/*
 * Fills one blacklist row with the player's GS, VIP, name and level, and sets a head icon from the
 * PlayerConfig found for info.BlackListProp. The row keeps its MyFriendsInfo. A click stores that
 * info as the manager's CurBlack and then shows or hides the popup object passed in, so the popup
 * can tell which blacklisted player was picked.
 */
using UnityEngine;
//黑名单单条单元
public class BlackListSingle : MonoBehaviour
{
    /// <summary>
    /// 头像
    /// </summary>
    public UISpriteEx icon;
    /// <summary>
    /// 名字
    /// </summary>
    public UILabel playerName;
    /// <summary>
    /// 等级
    /// </summary>
    public UILabel lv;
    /// <summary>
    /// vip
    /// </summary>
    public UILabel vip;
    /// <summary>
    /// gs
    /// </summary>
    public UILabel gs;
    /// <summary>
    /// 分割线
    /// </summary>
    public GameObject uiline;
    /// <summary>
    /// 弹出
    /// </summary>
    public GameObject tanchu;

    /// <summary>
    /// Kept so the click handler can hand the latest row data to the manager.
    /// </summary>
    MyFriendsInfo curInfo;
    void Awake()
    {
    }

    /// <summary>
    /// 设置黑名单列表数据
    /// </summary>
    public void BlackListSetData(MyFriendsInfo info, GameObject tanc)
    {
        // The popup is shared, and this only keeps a reference to it; the click handler uses the
        // captured tanc parameter.
        tanchu = tanc;
        curInfo = info;
        if (gs != null)
        {
            // "[b]" is NGUI bold markup put in front of each value.
            gs.text = "[b]" + info.BlackListGS;
        }
        if (vip != null)
        {
            vip.text = "[b]" + info.BlackListVIP;
        }
        if (playerName != null)
        {
            playerName.text = "[b]" + info.BlackListName;
        }
        if (lv != null)
        {
            lv.text = "[b]" + info.BlackListLev;
        }
        PlayerConfig _conf;
        _conf = ConfigMng.Instance.GetPlayerConfig(info.BlackListProp);
        if (_conf != null)
        {
            if (icon != null)
            {
                icon.spriteName = _conf.res_head_Icon;
            }
        }
        else
        {
            // With no config found, the icon keeps whatever sprite it had before.
            Debug.LogError("角色表中找不到id为：" + info.BlackListProp + " 的配置");
        }
        // Assigned with "=", so calling BlackListSetData again replaces the earlier handler
        // instead of adding a second one.
        UIEventListener.Get(this.gameObject).onClick = x =>
        {
            //好友信息弹窗
            if (tanc != null)
            {
                //记录当前好友信息
                GameCenter.newMyFriendMng.CurBlack = curInfo;
                // A click shows the popup when it is hidden and hides it when it is shown.
                // CurBlack is set before this, so it is already current when the popup appears.
                if (tanc.activeSelf)
                {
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
