/// <summary>
/// 冒险(历练)管理器：冒险界面的入口全部来自 adventure 配置表，不与服务端交换数据；
/// 管理器只随主角创建，保持每个角色一个实例。
/// </summary>
public class AdventureMng
{
    /// <summary>
    /// Returns GameCenter.adventureMng when it is set, otherwise a new instance that _main does not
    /// configure.
    /// </summary>
    public static AdventureMng CreateNew(MainPlayerMng _main)
    {
        if (GameCenter.adventureMng == null)
        {
            return new AdventureMng();
        }
        return GameCenter.adventureMng;
    }
}
