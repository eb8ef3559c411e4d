/*
 * Holds a list of vip_rewards_list entries and converts it to and from bytes as a ushort count
 * followed by each entry's own encoding, which reads from or writes to the shared reader or writer
 * in turn.
 */
using st.net.NetBase;
using System.Collections.Generic;

/// <summary>
/// VIP记录信息
/// </summary>
public class pt_vip_rewards_d149 : Pt {
  /// <summary>
  /// vip req reward id
  /// </summary>
  public List<vip_rewards_list> vip_rewards_list= new List<vip_rewards_list>();

/// <summary>
/// 53577 is 0xD149, the same hex code as the class name suffix.
/// </summary>
public pt_vip_rewards_d149() {Id = 53577;}

  public override Pt createNew() { return new pt_vip_rewards_d149(); }

  public override void fromBinary(byte[] binary) {
    reader = new ByteReader(binary);
    ushort vip_rewards_list_size = reader.Read_ushort();
    vip_rewards_list = new List<vip_rewards_list>();
    for (int i = 0; i < vip_rewards_list_size; ++i) {
      vip_rewards_list _vip_rewards_list = new vip_rewards_list ();
      _vip_rewards_list.fromBinary(reader);
      vip_rewards_list.Add(_vip_rewards_list);
    }
  }

  public override byte[] toBinary() {
    writer = new ByteWriter();
    // The count is cast to ushort, so the list must hold at most 65535 entries.
    ushort _vip_rewards_list_size = (ushort)vip_rewards_list.Count;
    writer.write_short(_vip_rewards_list_size);
    for (int i = 0; i < _vip_rewards_list_size; ++i) {
      vip_rewards_list _vip_rewards_list = vip_rewards_list[i];
      _vip_rewards_list.toBinary(writer);
    }
    return writer.data;
  }

}
