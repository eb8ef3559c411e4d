/// <summary>
/// 技能符文
/// </summary>
public class RuneInfo
{
    protected SkillRuneRef refData;
    protected bool isUnlock;

    public RuneInfo(int _runeId, bool _isUnlock)
    {
        refData = ConfigMng.Instance.GetSkillRuneRef(_runeId);
        isUnlock = _isUnlock;
    }

    /// <summary>
    /// When the config lookup gave null, the icon name is an empty string rather than null.
    /// </summary>
    public string RuneIcon { get { return refData == null ? string.Empty : refData.runeIcon; } }
}
