/*
 * Carries a time value followed by a counted list of week_rewards_list entries. Both methods put
 * week_rewards_time first, then a ushort count, then each entry through its own fromBinary or
 * toBinary on the shared reader or writer.
 */
using st.net.NetBase;
using System.Collections.Generic;

/// <summary>
/// 周礼包信息
/// </summary>
public class pt_week_rewards_info_d16d : Pt {
  /// <summary>
  /// 上周日日期
  /// </summary>
  public uint week_rewards_time;
  /// <summary>
  /// 周礼包id、领取时间
  /// </summary>
  public List<week_rewards_list> week_rewards_list= new List<week_rewards_list>();

/// <summary>
/// 53613 is 0xD16D, matching the class name suffix.
/// </summary>
public pt_week_rewards_info_d16d() {Id = 53613;}

  public override Pt createNew() { return new pt_week_rewards_info_d16d(); }

  public override void fromBinary(byte[] binary) {
    reader = new ByteReader(binary);
    week_rewards_time = reader.Read_uint();
    ushort week_rewards_list_size = reader.Read_ushort();
    // Replacing the list discards entries from any earlier decode; a count of 0 leaves an empty
    // list, not null.
    week_rewards_list = new List<week_rewards_list>();
    for (int i = 0; i < week_rewards_list_size; ++i) {
      week_rewards_list _week_rewards_list = new week_rewards_list ();
      _week_rewards_list.fromBinary(reader);
      week_rewards_list.Add(_week_rewards_list);
    }
  }

  public override byte[] toBinary() {
    writer = new ByteWriter();
    writer.write_int(week_rewards_time);
    ushort _week_rewards_list_size = (ushort)week_rewards_list.Count;
    writer.write_short(_week_rewards_list_size);
    for (int i = 0; i < _week_rewards_list_size; ++i) {
      week_rewards_list _week_rewards_list = week_rewards_list[i];
      _week_rewards_list.toBinary(writer);
    }
    return writer.data;
  }

}
