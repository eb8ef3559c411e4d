/*
 * Keeps the fly target the server sends for the current pathfinding and turns it into the shoe
 * button state. S2C_FlyState stores the packed flyState and raises OnCurFlyTypeUpdate.
 * CurShowShoe, CurHasCostItemCount and NeedCost are worked out from that value each time they are
 * read, and the shoe count is read from the inventory on each read. CreateNew reuses the existing
 * GameCenter instance and unregisters its handler before registering it again, so the handler is
 * never registered twice.
 */
using System;
using st.net.NetBase;

/// <summary>
/// 寻路飞鞋：服务器告诉当前寻路可以飞往的场景和所用的飞鞋物品，寻路界面显示飞鞋按钮与持有数量，点击后请求飞过去
/// </summary>
public class FlyShoesMng
{
    /// <summary>
    /// 寻路飞行状态：高16位场景ID，低16位飞鞋物品ID；0 为没有可飞的目标
    /// </summary>
    protected uint flyState = 0;

    /// <summary>
    /// 飞行状态刷新
    /// </summary>
    public Action OnCurFlyTypeUpdate;

    public static FlyShoesMng CreateNew()
    {
        if (GameCenter.flyShoesMng == null)
        {
            FlyShoesMng flyShoesMng = new FlyShoesMng();
            flyShoesMng.Init();
            return flyShoesMng;
        }
        else
        {
            // Unregistering also resets flyState to 0, so the button stays hidden until the server
            // sends a new state.
            GameCenter.flyShoesMng.UnRegist();
            GameCenter.flyShoesMng.Init();
            return GameCenter.flyShoesMng;
        }
    }

    protected void Init()
    {
        MsgHander.Regist(0xD514, S2C_FlyState);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD514, S2C_FlyState);
        flyState = 0;
    }

    /// <summary>
    /// 飞往的场景
    /// </summary>
    protected int FlySceneID
    {
        // Example: flyState 0x00030007 gives scene 3 here and item 7 in ShoeItemID.
        get { return (int)(flyState >> 16); }
    }

    /// <summary>
    /// 飞鞋物品ID
    /// </summary>
    protected int ShoeItemID
    {
        get { return (int)(flyState & 0xFFFF); }
    }

    /// <summary>
    /// 有可飞的目标时显示飞鞋按钮
    /// </summary>
    public bool CurShowShoe
    {
        get { return FlySceneID > 0; }
    }

    /// <summary>
    /// 背包里的飞鞋数量
    /// </summary>
    public int CurHasCostItemCount
    {
        get { return ShoeItemID > 0 ? GameCenter.inventoryMng.GetNumberByID(ShoeItemID) : 0; }
    }

    /// <summary>
    /// 没有飞鞋，飞行要另付(界面显示提示而不显示数量)
    /// </summary>
    public bool NeedCost
    {
        // This is also true when no shoe item is set, because the count is then 0.
        get { return CurHasCostItemCount <= 0; }
    }

    protected void S2C_FlyState(Pt _pt)
    {
        pt_way_finding_fly_state_d514 msg = _pt as pt_way_finding_fly_state_d514;
        if (msg == null) return;
        flyState = msg.fly_state;
        // The event is raised on every message, even when the value has not changed.
        if (OnCurFlyTypeUpdate != null) OnCurFlyTypeUpdate();
    }

    /// <summary>
    /// 用飞鞋飞往寻路目标；飞行中或没有目标时不发
    /// </summary>
    public void TryFly()
    {
        if (!CurShowShoe || GameCenter.mainPlayerMng.IsFlying) return;
        NetMsgMng.SendMsg(new pt_flying_shoes_d200());
    }
}
