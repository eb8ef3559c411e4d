/// <summary>
/// 洗练的一条随机属性：当前属性ID、洗练结果ID与星级加成
/// </summary>
public class PropSinger
{
    public int ID;//当前随机属性
    /// <summary>
    /// Star bonus as a fraction of the base value: PropUIContainer shows ceil(base × rate + base),
    /// so rate 0.2 on base 100 shows 120.
    /// </summary>
    public float rate;//星级属性加成
    public int state;
    public int ReID;//洗练后的随机属性

    public PropSinger(int _id, float _rate, int _state, int _reID)
    {
        ID = _id;
        rate = _rate;
        state = _state;
        ReID = _reID;
    }
}
