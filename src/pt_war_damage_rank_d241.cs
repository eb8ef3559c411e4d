/*
 * Carries the player's own damage followed by a ranked list of war_damage entries; both methods
 * handle my_damage first, then a ushort count, then each entry, and must stay in that order.
 */
using st.net.NetBase;
using System.Collections.Generic;

/// <summary>
/// 战场伤害排行
/// </summary>
public class pt_war_damage_rank_d241 : Pt {
  public int my_damage;
  /// <summary>
  /// 排行
  /// </summary>
  public List<war_damage> damages= new List<war_damage>();

public pt_war_damage_rank_d241() {Id = 53825;}

  public override Pt createNew() { return new pt_war_damage_rank_d241(); }

  public override void fromBinary(byte[] binary) {
    reader = new ByteReader(binary);
    my_damage = reader.Read_int();
    ushort damages_size = reader.Read_ushort();
    // A new list replaces any earlier contents, so reusing an instance for a second packet does
    // not mix entries.
    damages = new List<war_damage>();
    for (int i = 0; i < damages_size; ++i) {
      war_damage _damages = new war_damage ();
      _damages.fromBinary(reader);
      damages.Add(_damages);
    }
  }

  public override byte[] toBinary() {
    writer = new ByteWriter();
    writer.write_int(my_damage);
    ushort _damages_size = (ushort)damages.Count;
    writer.write_short(_damages_size);
    for (int i = 0; i < _damages_size; ++i) {
      war_damage _damages = damages[i];
      _damages.toBinary(writer);
    }
    return writer.data;
  }

}
