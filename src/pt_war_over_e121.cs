/*
 * Decodes and encodes a battle result: id, result byte, drops, a counted item_list collection,
 * then ten unsigned 32-bit statistics. Reading and writing walk the fields in one fixed sequence,
 * so adding or moving a field means changing both methods the same way. The variable-length items
 * block sits in the middle, so every field after it depends on the item count and entries being
 * read correctly.
 */
using st.net.NetBase;
using System.Collections.Generic;

/// <summary>
/// 战斗结果。对应客户端请求战场信息接口，该信息是在战场里面获取的。
/// </summary>
public class pt_war_over_e121 : Pt {
  /// <summary>
  /// 战场ID
  /// </summary>
  public uint id;
  /// <summary>
  /// 1:胜利|2:失败|3:超时
  /// </summary>
  public byte result;
  /// <summary>
  /// 奖励铜钱
  /// </summary>
  public uint drops;
  public List<item_list> items= new List<item_list>();
  /// <summary>
  /// 当前元宝值
  /// </summary>
  public uint cpl;
  /// <summary>
  /// 这个战场之前的元宝值。注释：cpl-prev就是这场战斗的元宝加成。
  /// </summary>
  public uint prev;
  /// <summary>
  /// 杀人数
  /// </summary>
  public uint usrkill;
  /// <summary>
  /// 杀人排名
  /// </summary>
  public uint killrank;
  /// <summary>
  /// 连杀次数
  /// </summary>
  public uint continuekill;
  /// <summary>
  /// 战场分数
  /// </summary>
  public uint score;
  /// <summary>
  /// 杀小怪数
  /// </summary>
  public uint killm;
  /// <summary>
  /// 杀玩家数
  /// </summary>
  public uint killu;
  /// <summary>
  /// 杀宠物数
  /// </summary>
  public uint killc;
  /// <summary>
  /// 玩家经验
  /// </summary>
  public uint exp;

/// <summary>
/// 57633 is 0xE121, the same hex code as the class name suffix.
/// </summary>
public pt_war_over_e121() {Id = 57633;}

  public override Pt createNew() { return new pt_war_over_e121(); }

  public override void fromBinary(byte[] binary) {
    reader = new ByteReader(binary);
    id = reader.Read_uint();
    result = reader.Read_byte();
    drops = reader.Read_uint();
    ushort items_size = reader.Read_ushort();
    // Each item_list reads its own bytes from the shared reader, which leaves the reader past that
    // entry before cpl is read.
    items = new List<item_list>();
    for (int i = 0; i < items_size; ++i) {
      item_list _items = new item_list ();
      _items.fromBinary(reader);
      items.Add(_items);
    }
    cpl = reader.Read_uint();
    prev = reader.Read_uint();
    usrkill = reader.Read_uint();
    killrank = reader.Read_uint();
    continuekill = reader.Read_uint();
    score = reader.Read_uint();
    killm = reader.Read_uint();
    killu = reader.Read_uint();
    killc = reader.Read_uint();
    exp = reader.Read_uint();
  }

  public override byte[] toBinary() {
    writer = new ByteWriter();
    writer.write_int(id);
    writer.write_byte(result);
    writer.write_int(drops);
    // At most 65535 items fit in the ushort count written next.
    ushort _items_size = (ushort)items.Count;
    writer.write_short(_items_size);
    for (int i = 0; i < _items_size; ++i) {
      item_list _items = items[i];
      _items.toBinary(writer);
    }
    // The statistics are written in the same order fromBinary reads them.
    writer.write_int(cpl);
    writer.write_int(prev);
    writer.write_int(usrkill);
    writer.write_int(killrank);
    writer.write_int(continuekill);
    writer.write_int(score);
    writer.write_int(killm);
    writer.write_int(killu);
    writer.write_int(killc);
    writer.write_int(exp);
    return writer.data;
  }

}
