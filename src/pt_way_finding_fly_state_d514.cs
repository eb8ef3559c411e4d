/*
 * Carries one 32-bit fly_state value, read and written whole; no splitting of its halves happens
 * here.
 */
using st.net.NetBase;

/// <summary>
/// 阶段飞行状态
/// </summary>
public class pt_way_finding_fly_state_d514 : Pt {
  /// <summary>
  /// 沿途捡宝状态（0 = 未处理，0xffff = 已捡取完毕，其他值已捡取完成的下标）
  /// 高16位是场景id,低16位是飞鞋的id
  /// </summary>
  public uint fly_state;

public pt_way_finding_fly_state_d514() {Id = 54548;}

  public override Pt createNew() { return new pt_way_finding_fly_state_d514(); }

  public override void fromBinary(byte[] binary) {
    reader = new ByteReader(binary);
    // For example, 0x00030005 gives 3 from fly_state >> 16 and 5 from fly_state & 0xFFFF.
    fly_state = reader.Read_uint();
  }

  public override byte[] toBinary() {
    writer = new ByteWriter();
    writer.write_int(fly_state);
    return writer.data;
  }

}
