/*
 * Carries one unsigned 32-bit id, read and written as a single field with nothing before or after
 * it.
 */
using st.net.NetBase;

/// <summary>
/// VIP领取成功。<br/>
/// </summary>
public class pt_vip_succeed_d150 : Pt {
  public uint vip_succeed_id;

/// <summary>
/// 53584 is 0xD150, matching the class name suffix.
/// </summary>
public pt_vip_succeed_d150() {Id = 53584;}

  public override Pt createNew() { return new pt_vip_succeed_d150(); }

  public override void fromBinary(byte[] binary) {
    reader = new ByteReader(binary);
    vip_succeed_id = reader.Read_uint();
  }

  public override byte[] toBinary() {
    writer = new ByteWriter();
    writer.write_int(vip_succeed_id);
    return writer.data;
  }

}
