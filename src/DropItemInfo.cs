/*
 * Wraps one drop_des record from the server; every property reads that stored record on each
 * access instead of copying its values.
 */
using st.net.NetBase;
using UnityEngine;

/// <summary>
/// 场景里的一个掉落：服务器实例id与归属者
/// </summary>
public class DropItemInfo
{
    protected drop_des serverData;

    public DropItemInfo(drop_des _data)
    {
        serverData = _data;
    }

    public ulong ServerInstanceID { get { return serverData.id; } }
    /// <summary>
    /// 归属者uid
    /// </summary>
    public ulong OwnerID { get { return serverData.owner; } }
    /// <summary>
    /// A new Vector3 is built from the record's x, y and z on every read.
    /// </summary>
    public Vector3 ServerPos { get { return new Vector3(serverData.x, serverData.y, serverData.z); } }
}
