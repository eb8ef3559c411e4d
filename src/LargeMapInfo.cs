/// <summary>
/// 世界地图上的一个地点：名称、目标场景、解锁等级、传送花费与是否已解锁
/// </summary>
public class LargeMapInfo
{
    /// <summary>
    /// All five read-only properties below read this row on every access; HadUnLock is the only
    /// state this class keeps itself.
    /// </summary>
    protected BigMapRef refData;
    /// <summary>
    /// 是否已解锁（由服务器数据设置）
    /// </summary>
    public bool HadUnLock = false;

    /// <summary>
    /// LargeMapMng.AllMapAdd builds one of these for each table row.
    /// </summary>
    public LargeMapInfo(BigMapRef _ref)
    {
        refData = _ref;
    }

    public int MapID { get { return refData.id; } }
    public string MapName { get { return refData.name; } }
    public int TargetScene { get { return refData.targetScene; } }
    /// <summary>
    /// 解锁等级
    /// </summary>
    public int UnlockValue { get { return refData.unlockValue; } }
    /// <summary>
    /// 传送花费
    /// </summary>
    public int CeleportCast { get { return refData.celeportCast; } }
}
