public class VersionAsset
{
    public enum ActionType
    {
        NONE,       //不处理
        ADD,        //新增
        DELETE,     //删除
        UPDATE      //更新
    }

    /// <summary>
    /// Manifest line as read, kept beside the parsed fields.
    /// </summary>
    public string originStr = string.Empty;     //原始路径

    public string subDir = string.Empty;        //主目录
    public string assetName = string.Empty;     //资源名字
    public string md5Value = string.Empty;      //Md5值
    public int assetSize;                       //资源大小

    /// <summary>
    /// Decides whether the asset is added, deleted, updated or left as is.
    /// </summary>
    public ActionType actionType;               //处理方式
}
