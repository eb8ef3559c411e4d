/*
 * Holds a list of who_thump_up_list entries, encoded as a ushort count followed by each entry's
 * bytes in list order.
 */
using st.net.NetBase;
using System.Collections.Generic;

/// <summary>
/// 找出我赞过的人。
/// </summary>
public class pt_who_thump_up_by_me_d332 : Pt {
  public List<who_thump_up_list> who_thump_up= new List<who_thump_up_list>();

/// <summary>
/// 54066 is 0xD332.
/// </summary>
public pt_who_thump_up_by_me_d332() {Id = 54066;}

  public override Pt createNew() { return new pt_who_thump_up_by_me_d332(); }

  public override void fromBinary(byte[] binary) {
    reader = new ByteReader(binary);
    ushort who_thump_up_size = reader.Read_ushort();
    who_thump_up = new List<who_thump_up_list>();
    // Entries are read one after another from the same reader, so each must consume exactly its
    // own bytes for the next one to start in the right place.
    for (int i = 0; i < who_thump_up_size; ++i) {
      who_thump_up_list _who_thump_up = new who_thump_up_list ();
      _who_thump_up.fromBinary(reader);
      who_thump_up.Add(_who_thump_up);
    }
  }

  public override byte[] toBinary() {
    writer = new ByteWriter();
    ushort _who_thump_up_size = (ushort)who_thump_up.Count;
    writer.write_short(_who_thump_up_size);
    for (int i = 0; i < _who_thump_up_size; ++i) {
      who_thump_up_list _who_thump_up = who_thump_up[i];
      _who_thump_up.toBinary(writer);
    }
    return writer.data;
  }

}
