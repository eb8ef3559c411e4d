using UnityEngine;
//最近的好友
public class MyFriendsLately : MonoBehaviour
{
    /// <summary>
    /// 头像
    /// </summary>
    public UISpriteEx icon;
    /// <summary>
    /// 头像名字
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
    /// 早最近的玩家信息（在线离线）
    /// </summary>
    public UILabel prop;
    /// <summary>
    /// 点赞数量
    /// </summary>
    public UILabel praiseNum;
    /// <summary>
    /// 可点赞数量
    /// </summary>
    public UILabel show;
    /// <summary>
    /// 添加按键
    /// </summary>
    public UIButton addBtn;
    /// <summary>
    /// 点赞图标（点赞按钮）
    /// </summary>
    public UISpriteEx praisePic;
    /// <summary>
    /// 最近物体
    /// </summary>
    public GameObject friendsObj;

    protected int mainplayerpraiseNum = 100;//规定每天（最大）点赞次数为100

    /// <summary>
    /// 最近的
    /// </summary>
    /// <param name="info"> Info.</param>
    /// <param name="_callback">_callback.</param>
    public void RecentlySetData(MyFriendsInfo info, UIEventListener.VoidDelegate _callback)
    {

        // Removing before adding keeps exactly one copy of the callback on a reused row. The
        // parameter carries info, so the shared callback can tell which entry was clicked.
        UIEventListener.Get(friendsObj).onClick -= _callback;
        UIEventListener.Get(friendsObj).onClick += _callback;
        UIEventListener.Get(friendsObj).parameter = info;
    }
    /// <summary>
    /// 创建最近好友实例
    /// </summary>
    /// <returns>The new recently.</returns>
    /// <param name="info">Info.</param>
    /// <param name="_parent">_parent.</param>
    /// <param name="_callback">_callback.</param>
    public static MyFriendsLately CreateNewRecently(MyFriendsInfo info, Transform _parent, UIEventListener.VoidDelegate _callback)
    {

        GameObject go = null;
        // The template is loaded from GUI resources by path on every call. The reference is
        // dropped once the clone exists.
        Object _obj = exResources.GetResource(ResourceType.GUI, "Friend_pane/Single_friend");
        go = Instantiate(_obj) as GameObject;
        _obj = null;
        // Setting transform.parent keeps world placement, so local position and scale are reset
        // afterwards to sit at the parent's origin at unit scale.
        go.transform.parent = _parent;

        go.SetActive(true);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        MyFriendsLately _single = go.GetComponent<MyFriendsLately>();
        if (_single == null)
        {
            _single = go.AddComponent<MyFriendsLately>();
        }
        _single.RecentlySetData(info, _callback);
        return _single;



    }



}
