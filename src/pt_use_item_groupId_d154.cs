/*
 * Carries a list of use_item_groupId records as a ushort count followed by each record, decoded by
 * fromBinary and encoded by toBinary with the same layout.
 */
using st.net.NetBase;
using System.Collections.Generic;
public class pt_use_item_groupId_d154 : Pt
{
	public List<use_item_groupId> use_item_groupId = new List<use_item_groupId>();

    public pt_use_item_groupId_d154()
    {
        this.Id = 0xD154;
    }

	public override Pt createNew()
	{
		return new pt_use_item_groupId_d154();
	}

	public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		ushort use_item_groupId_count = reader.Read_ushort();
		use_item_groupId = new List<use_item_groupId>();
		for(int i=0;i<use_item_groupId_count;i++){
			use_item_groupId obj = new use_item_groupId();
			obj.fromBinary(reader);
			use_item_groupId.Add(obj);
		}
    }

    public override byte[] toBinary()
    {
		writer = new ByteWriter();
		// The cast to ushort keeps only the low 16 bits. For example, a list of 65,537 items
		// writes a count of 1, and the loop, bounded by that count, writes only the first item.
		ushort use_item_groupId_count = (ushort)use_item_groupId.Count;
		writer.write_short(use_item_groupId_count);
		for(int i=0;i<use_item_groupId_count;i++){
			var obj = use_item_groupId[i];
			obj.toBinary(writer);
		}
		return writer.data;
    }
}
