/*
 * Carries one unsigned 32-bit world level, which is the entire payload in both directions.
 */
using st.net.NetBase;

/// <summary>
/// 玩家世界等级信息
/// </summary>
public class pt_world_lev_info_d533 : Pt {
  public uint world_lev;

/// <summary>
/// 54579 is 0xD533, matching the class name suffix.
/// </summary>
public pt_world_lev_info_d533() {Id = 54579;}

  public override Pt createNew() { return new pt_world_lev_info_d533(); }

  public override void fromBinary(byte[] binary) {
    reader = new ByteReader(binary);
    world_lev = reader.Read_uint();
  }

  public override byte[] toBinary() {
    writer = new ByteWriter();
    writer.write_int(world_lev);
    return writer.data;
  }

}
