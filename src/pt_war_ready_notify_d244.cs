/*
 * Carries a single unsigned 64-bit uid, read with Read_ulong and written with write_long as the
 * whole payload.
 */
using st.net.NetBase;

/// <summary>
/// 准备进入战场
/// </summary>
public class pt_war_ready_notify_d244 : Pt {
  public ulong uid;

/// <summary>
/// 53828 is 0xD244.
/// </summary>
public pt_war_ready_notify_d244() {Id = 53828;}

  public override Pt createNew() { return new pt_war_ready_notify_d244(); }

  public override void fromBinary(byte[] binary) {
    reader = new ByteReader(binary);
    uid = reader.Read_ulong();
  }

  public override byte[] toBinary() {
    writer = new ByteWriter();
    writer.write_long(uid);
    return writer.data;
  }

}
