/*
 * Two managers for abyss content. AbyssBoxMng listens for the PtSmallAbyss message, maps its scene
 * item to a scene, box config and position, then calls the UI callback. AbyssMng copies the abyss
 * config table into a list, formats the fatigue text, and either walks the main player to the
 * chosen scene or asks the server to fly there. Both CreateNew methods hand back the GameCenter
 * instance when one exists. Both managers read shared state from GameCenter and ConfigMng.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using st.net;
using st.net.NetBase;

public class AbyssBoxMng
{
    /// <summary>
    /// A new instance registers its handler in Init. An existing instance runs Init again only when
    /// its info callback is assigned.
    /// </summary>
    public static AbyssBoxMng CreateNew()
    {
        if (null == GameCenter.abyssBoxMng)
        {
            var _abyssBoxMng = new AbyssBoxMng();
            _abyssBoxMng.Init();
            return _abyssBoxMng;
        }
        else
        {
            if (null != GameCenter.abyssBoxMng.AbyssBoxInformationShow)
            {
                GameCenter.abyssBoxMng.Init();
            }
            return GameCenter.abyssBoxMng;
        }
    }
    private void Init()
    {
        // UnRegist removes this same handler and message id pair.
        MsgHander.Regist((int)st.net.NetBase.ProtoID.PtSmallAbyss, S2C_GetAbyssBoxInfo);
    }
    private void UnRegist()
    {
        MsgHander.UnRegist((int)st.net.NetBase.ProtoID.PtSmallAbyss, S2C_GetAbyssBoxInfo);
    }
    #region 属性

    /// <summary>
    /// GetBoxInfo fills this list from the box config table.
    /// </summary>
    protected List<AbyssBoxRef> AbyssBoxList = new List<AbyssBoxRef>();
    public int SceneID = 0;//场景ID
    /// <summary>
    /// Copied from the time field of the last box message.
    /// </summary>
    public int BoxRefTime = 0;//过期时间
    public string BoxName;//宝箱名字
    public Vector3 BoxPosition;//宝箱坐标
    public int BoxInfoTime = 0;//文本飘窗时间

    public Action CloseAbyssBoxMainUI;//关闭界面
    public Action AbyssBoxInformationShow;//界面赋值

    protected AbyssBoxRef curAbyssBoxInfo = null;

    public AbyssBoxRef CurAbyssBoxInfo
    {
        get { return curAbyssBoxInfo; }
        set { curAbyssBoxInfo = value; }
    }
    #endregion

    #region 方法
    /// <summary>
    /// 获取配置表内容
    /// </summary>
    public void GetBoxInfo()
    {
        FDictionary AbyssBoxDictionary = ConfigMng.Instance.GetAbyssBoxRefTable();
        if (AbyssBoxDictionary == null)
        {
            UnityEngine.Debug.LogError("深渊配置表有问题,后面操作都不会执行，负责人:陈立");
            return;
        }
        // Clearing first means repeated calls hold one copy of each table entry. When the table is
        // null, the return above leaves the old list in place.
        AbyssBoxList.Clear();
        foreach (AbyssBoxRef item in AbyssBoxDictionary.Values)
        {
            AbyssBoxList.Add(item);
        }
    }
    #endregion

    #region 协议发送
    /// <summary>
    /// 请求宝箱
    /// </summary>
    public void C2S_AbyssBoxRequest()
    {
        // The request carries only the action code and no payload.
        pt_action_d002 actioN = new pt_action_d002()
        {
            action = (int)ClientInst.CL_TRACE_SMALL_SABYSS_CHEST_SCENE,
        };
        NetMsgMng.SendMsg(actioN);
    }
    #endregion

    #region 协议接收
    /// <summary>
    /// 获取宝箱信息
    /// </summary>
    /// <param name="_info"></param>
    public void S2C_GetAbyssBoxInfo(st.net.NetBase.Pt _info)
    {
        pt_abyss_box_d198 info = _info as pt_abyss_box_d198;
        if (info == null)
        {
            UnityEngine.Debug.LogError("pt_abyss_box_d198");
            return;
        }
        // The server sends a scene item id. Its scene item config gives the scene id, and that
        // scene id selects the box config.
        int SceneItemRefID = (int)info.abyss_box_scene_item_id;
        if (ConfigMng.Instance.GetSceneItemDisRef(SceneItemRefID) != null)
        {
            SceneID = (int)ConfigMng.Instance.GetSceneItemDisRef(SceneItemRefID).sceneId;
            AbyssBoxRef infoRef = ConfigMng.Instance.GetAbyssBoxRefBySceneID(SceneID);
            BoxRefTime = (int)info.time;
            // This writes to the instance held by GameCenter, not to this object's own field.
            GameCenter.abyssBoxMng.CurAbyssBoxInfo = infoRef;
            // Coordinates are copied in order into x, y and z. For example, a list of [10, 0, 25]
            // gives (10, 0, 25). Entries the list does not supply stay 0.
            int[] pos = new int[3];
            for (int i = 0; i < ConfigMng.Instance.GetSceneItemDisRef(SceneItemRefID).disCoordinateList.Count; i++)
            {
                pos[i] = ConfigMng.Instance.GetSceneItemDisRef(SceneItemRefID).disCoordinateList[i];
            }
            BoxPosition = new Vector3(pos[0], pos[1], pos[2]);
        }
        // The callback runs even when the scene item lookup found nothing, so the UI sees the
        // values from the previous message.
        if (null != AbyssBoxInformationShow)
        {
            AbyssBoxInformationShow();
        }
    }
    #endregion
}
//深渊管理类
public class AbyssMng
{
    /// <summary>
    /// A new instance does not run Init. An existing instance runs Init, which only calls the
    /// assigned info callback.
    /// </summary>
    public static AbyssMng CreateNew()
    {
        if (null == GameCenter.abyssMng)
        {
            var _abyssMng = new AbyssMng();
            return _abyssMng;
        }
        else
        {
            if (null != GameCenter.abyssMng.AbyssInformationShow)
            {
                GameCenter.abyssMng.Init();
            }
            return GameCenter.abyssMng;
        }
    }
    private void Init()
    {
        if (null != AbyssInformationShow)
        {
            AbyssInformationShow();
        }
    }

    #region 属性
    protected AbyssConfigRef curInfo = null;
    public AbyssConfigRef CurInfo
    {
        get { return curInfo; }
        set { curInfo = value; }
    }
    /// <summary>
    /// Holds "current/max" fatigue. For example, 30 and 100 give "30/100".
    /// </summary>
    public StringBuilder tirdstring = new StringBuilder(128);//疲劳度

    public Action<AbyssConfigRef> AbyssStarAndItems;//界面赋值
    public Action AbyssInformationShow;//界面赋值
    public Action CloseAbyssMainUI;//关闭界面
    public Action RefreshVirlues;//刷新数据

    protected List<AbyssConfigRef> totalAbyss = new List<AbyssConfigRef>();
    public List<AbyssConfigRef> TotalAbyss { get { return totalAbyss; } }
    #endregion

    #region 方法
    /// <summary>
    /// 获取玩家自身信息
    /// </summary>
    public void GetPlayerInfo()
    {
        FDictionary AbyssConfigRefDictionary = ConfigMng.Instance.GetAbyssConfigRefTable();
        if (AbyssConfigRefDictionary == null)
        {
            UnityEngine.Debug.LogError("深渊配置表有问题,后面操作都不会执行，负责人:刘华");
            return;
        }
        // The list is rebuilt before the main player check, so it is refreshed even when the
        // fatigue text is not.
        totalAbyss.Clear();
        foreach (AbyssConfigRef item in AbyssConfigRefDictionary.Values)
        {
            totalAbyss.Add(item);
        }
        MainPlayerInfo MainInfo = GameCenter.mainPlayerMng.MainPlayerInfo;
        if (MainInfo == null)
        {
            UnityEngine.Debug.LogError("主角管理数据为空，找王明");
            return;
        }
        // Emptying the builder lets it be reused, so the text does not grow across calls.
        tirdstring.Remove(0, tirdstring.Length);
        tirdstring.Append(MainInfo.TirdValue);
        tirdstring.Append("/");
        tirdstring.Append(MainInfo.MaxTirdValue);
    }



    /// <summary>
    /// 寻路前往当前场景
    /// </summary>
    public void WalkThing()
    {
        // Nothing happens without a current selection. The UI is closed before the null checks, so
        // it closes even when the trace is then aborted.
        if (curInfo != null)
        {
            if (null != CloseAbyssMainUI)
            {
                CloseAbyssMainUI();
            }
            if (GameCenter.taskMng == null)
            {
                UnityEngine.Debug.LogError("任务管理类为空，找王明");
                return;
            }
            if (GameCenter.curMainPlayer == null)
            {
                UnityEngine.Debug.LogError("主玩家表现管理类为空，找王明");
                return;
            }
            GameCenter.curMainPlayer.TraceToScene(curInfo.sceneid);
        }
    }
    #endregion

    #region 协议发送
    /// <summary>
    /// 前往当前场景
    /// </summary>
    public void C2S_FlyThing()
    {
        // The request is sent only when the player is outside the target scene. The scene id
        // travels in data as a ulong.
        if (curInfo != null && GameCenter.mainPlayerMng.MainPlayerInfo.SceneID != curInfo.sceneid)
        {
            pt_action_int_d003 actioN = new pt_action_int_d003()
            {
                action = (int)ClientInst.CL_FLY_TO_SMALL_SABYSS_SCENE,
                data = (ulong)curInfo.sceneid
            };
            NetMsgMng.SendMsg(actioN);
        }
    }
    #endregion
}
