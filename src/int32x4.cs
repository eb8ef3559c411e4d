using st.net.NetBase;

/// <summary>
/// Four 32-bit values; TrialFarmInfo reads them as dungeon id, gold, exp, horse.
/// </summary>
public class int32x4
{
    public int d1;
    public int d2;
    public int d3;
    public int d4;

    public int32x4() { }

    public void fromBinary(ByteReader reader)
    {
        d1 = reader.Read_int();
        d2 = reader.Read_int();
        d3 = reader.Read_int();
        d4 = reader.Read_int();
    }

    public void toBinary(ByteWriter writer)
    {
        writer.write_int(d1);
        writer.write_int(d2);
        writer.write_int(d3);
        writer.write_int(d4);
    }
}
