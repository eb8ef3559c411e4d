/// <summary>
/// 一套时装套装
/// </summary>
public class MSuitInfo
{
    /// <summary>
    /// Update just overwrites this id, the same as the constructor.
    /// </summary>
    public int suitID;

    public MSuitInfo(int _id)
    {
        suitID = _id;
    }

    public void Update(int _id)
    {
        suitID = _id;
    }
}
