using st.net.NetBase;

// CrossMapType stands in CrossMapType.cs, which the callers use; this copy stays out of the build.
#if CROSSMAP_COPY
public enum CrossMapType
{
    CrossMapNull,// 默认值
    /// <summary>
    /// Comments give the server action codes tied to each crossing.
    /// </summary>
    CrossMapCopyIn, // 普通副本进入 act 1018
    CrossMapCopyToDynamicMap, // 普通副本退出->再进入拉力赛大厅
    CrossMapDynamicMapIn,// 拉力赛->比赛
    CrossMapCigarrette,// CG赛->大厅 act 24137
    CrossMapCigarretteQuit,// cg赛退出到拉力赛拉力赛 act 24139
    CrossMapForceIn,// 组队副本进入 act 1012
    CrossMapForceOver,// 组队副本重开 act07331
    CrossMapForceUserChoice,//组队副本行动后玩家选择
    B11_DoorWayDynamic,//塔罗斯邮筒（未激活）
    CrossMapDeliver,//传送门传送
    CrossMapFlag,// 灰色传送符传送
    CrossMapDelegate,//委托传送
    CrossMapBox,// 宝箱传送    
}
#endif

public class CrossMapDeliverMng
{
    public int targetSceneId;
    public CrossMapType crossMapType;

    /// <summary>
    /// Same create-or-reinit pattern as the other managers, keeping a single shared instance.
    /// </summary>
    public static CrossMapDeliverMng CreateNew()
    {
        if (GameCenter.crossMapDeliverMng == null)
        {
            CrossMapDeliverMng troveMng = new CrossMapDeliverMng();
            troveMng.Init();
            return troveMng;
        }
        else
        {
            GameCenter.crossMapDeliverMng.UnRegist();
            GameCenter.crossMapDeliverMng.Init();
            return GameCenter.crossMapDeliverMng;
        }
    }
    protected void Init()
    {
        
    }

    protected void UnRegist()
    {

    }

    protected void S2C_DeliverFail(Pt pt)
    {

    }
    
    /// <summary>
    /// Stores the target and opens the progress UI; the send happens later through C2S_TryDeliver.
    /// </summary>
    public void C2C_ReadTheArticle(int sceneId)
    {
        targetSceneId = sceneId;
        crossMapType = CrossMapType.CrossMapDeliver;
        GameCenter.uIMng.SwitchToUI(GUIType.DELIVERPROGRESS, GUIType.NONE);
    }

    public void C2S_TryDeliver()
    {
        // No request is sent while the player is flying; the call returns silently.
        if (!GameCenter.mainPlayerMng.IsFlying)
        {
            pt_action_int_d003 pt = new pt_action_int_d003();
            pt.action = 4029;
            // Sends the scene stored beforehand, so targetSceneId must be set first.
            pt.data = (ulong)targetSceneId;
            NetMsgMng.SendMsg(pt);
        }
    }
}
