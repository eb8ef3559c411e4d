/// <summary>
/// Four 32-bit values; TrialFarmInfo reads them as dungeon id, gold, exp, horse.
/// </summary>
public class int32x4
{
    public int d1;
    public int d2;
    public int d3;
    public int d4;
}
