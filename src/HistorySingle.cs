/*
 * One row in the recent-players list. CreateNewHistory clones a template under a parent and
 * returns its HistorySingle, adding the component if the clone lacks one. HistorySetData fills the
 * labels and icon, and shows or hides the add button from friendState. It wires the add button to
 * send an add-friend request for the entry's uid, and the praise button to pass that uid to the
 * owner's callback.
 */
using UnityEngine;
using System;

//历史最近的单元
public class HistorySingle : MonoBehaviour
{
    /// <summary>
    /// 历史头像
    /// </summary>
    public UISprite icon;
    /// <summary>
    /// 历史人物名称
    /// </summary>
    public UILabel personName;
    /// <summary>
    /// 历史vip
    /// </summary>
    public UILabel vip;
    /// <summary>
    /// 历史等级
    /// </summary>
    public UILabel lv;
    /// <summary>
    /// 添加好友按钮
    /// </summary>
    public GameObject addBtn;
    /// <summary>
    /// 赞好友按钮
    /// </summary>
    public GameObject pariseBtn;




    //初始化单元属性
    public void HistorySetData(HistoryData info, Action<ulong> callBack)
    {
        if (personName != null)
        {
            personName.text = "[b]" + info.historyName;
        }
        if (vip != null)
        {
            vip.text = "[b]" + info.vip;
        }
        if (lv != null)
        {
            lv.text = "[b]" + info.lv;
        }

        PlayerConfig _conf;
        // The head icon comes from the PlayerConfig for historyProf. With no config, the sprite is
        // left as it was.
        _conf = ConfigMng.Instance.GetPlayerConfig(info.historyProf);
        if (_conf != null)
        {
            if (icon != null)
            {
                icon.spriteName = _conf.res_head_Icon;
            }
        }
        //需要添加为好友的按钮
        if (info.friendState == 1)
        {
            if (addBtn != null)
            {
                addBtn.SetActive(true);
            }


        }
        else if (info.friendState == 0)
        {
            if (addBtn != null)
            {
                addBtn.SetActive(false);
            }
        }
        // Both handlers are assigned with "=", so when a pooled row gets new data, the old
        // closures and their captured info are replaced.
        UIEventListener.Get(addBtn.gameObject).onClick = x =>
        {
            GameCenter.newMyFriendMng.C2S_RequestAddFriend(info.uid);

        };


        // The row does not decide how praise is handled; the owning window's callback chooses
        // between praising directly and opening the popup.
        UIEventListener.Get(pariseBtn.gameObject).onClick = x =>
        {
            //点赞的话打开二次弹框
            if (callBack != null)
            {
                callBack(info.uid);
            }
        };


    }

    /// <summary>
    /// CreateNewHistory
    /// </summary>
    /// <param name="gg"></param>
    /// <param name="_parent"></param>
    /// <returns></returns>
    public static HistorySingle CreateNewHistory(GameObject gg, Transform _parent)
    {

        GameObject go = null;
        go = GameObject.Instantiate(gg) as GameObject;
        // worldPositionStays false keeps the template's local transform relative to the new
        // parent.
        go.transform.SetParent(_parent, false);

        go.SetActive(true);
        HistorySingle _single = go.GetComponent<HistorySingle>();
        if (_single == null)
        {
            // A component added here has none of its inspector references set.
            _single = go.AddComponent<HistorySingle>();
        }
        return _single;

    }




}
