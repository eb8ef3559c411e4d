/*
 * Carries a single unsigned 32-bit lv value as the whole payload, read and written the same way.
 */
using st.net.NetBase;

/// <summary>
/// 玩家元神信息
/// </summary>
public class pt_yuanshen_info_d604 : Pt {
  public uint lv;

/// <summary>
/// 54788 is 0xD604.
/// </summary>
public pt_yuanshen_info_d604() {Id = 54788;}

  public override Pt createNew() { return new pt_yuanshen_info_d604(); }

  public override void fromBinary(byte[] binary) {
    reader = new ByteReader(binary);
    lv = reader.Read_uint();
  }

  public override byte[] toBinary() {
    writer = new ByteWriter();
    writer.write_int(lv);
    return writer.data;
  }

}
