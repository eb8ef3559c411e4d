/// <summary>
/// 各平台下的资源路径
/// </summary>
public static class PlatformPathMng
{
    /// <summary>
    /// WWW 可用的地址:根目录(按 _type) + _folder + _fileName;本地文件转为 file:// 地址
    /// </summary>
    public static string GetWWWPath(string _fileName, AssetPathType _type, string _folder)
    {
        string path = AssetMng.GetPathWithoutExtension(_folder, _type) + _fileName;
        if (_type == AssetPathType.Http)
        {
            return path;
        }
        return new System.Uri(System.IO.Path.GetFullPath(path)).AbsoluteUri;
    }
}
