/*
 * Carries wing state: four unsigned 32-bit fields (current_wing_id, wing_lev, wing_exp,
 * current_skin) and then a counted list of skin_list_info in skik_list. The fixed fields come
 * first in the same order in both methods, so the list count is found right after the four of
 * them.
 */
using st.net.NetBase;
using System.Collections.Generic;

/// <summary>
/// 所有翅膀状态
/// </summary>
public class pt_wing_info_d42c : Pt {
  /// <summary>
  /// 当前使用的翅膀(可为0)
  /// </summary>
  public uint current_wing_id;
  /// <summary>
  /// wing_lev and wing_exp sit between current_wing_id and current_skin on the wire; their position
  /// matters, not their names.
  /// </summary>
  public uint wing_lev;
  public uint wing_exp;
  /// <summary>
  /// 当前选中的皮肤
  /// </summary>
  public uint current_skin;
  /// <summary>
  /// 所有已获得皮肤
  /// </summary>
  public List<skin_list_info> skik_list= new List<skin_list_info>();

/// <summary>
/// 54316 is 0xD42C.
/// </summary>
public pt_wing_info_d42c() {Id = 54316;}

  public override Pt createNew() { return new pt_wing_info_d42c(); }

  public override void fromBinary(byte[] binary) {
    reader = new ByteReader(binary);
    current_wing_id = reader.Read_uint();
    wing_lev = reader.Read_uint();
    wing_exp = reader.Read_uint();
    current_skin = reader.Read_uint();
    ushort skik_list_size = reader.Read_ushort();
    skik_list = new List<skin_list_info>();
    for (int i = 0; i < skik_list_size; ++i) {
      skin_list_info _skik_list = new skin_list_info ();
      _skik_list.fromBinary(reader);
      skik_list.Add(_skik_list);
    }
  }

  public override byte[] toBinary() {
    writer = new ByteWriter();
    writer.write_int(current_wing_id);
    writer.write_int(wing_lev);
    writer.write_int(wing_exp);
    writer.write_int(current_skin);
    // skik_list must hold at most 65535 entries to fit the ushort count.
    ushort _skik_list_size = (ushort)skik_list.Count;
    writer.write_short(_skik_list_size);
    for (int i = 0; i < _skik_list_size; ++i) {
      skin_list_info _skik_list = skik_list[i];
      _skik_list.toBinary(writer);
    }
    return writer.data;
  }

}
