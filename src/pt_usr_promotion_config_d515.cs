/*
 * Carries one counted list of promotion_count_list records. fromBinary reads a ushort count and
 * then builds that many records from the same reader, and toBinary writes the count followed by
 * each record.
 */
using st.net.NetBase;
using System.Collections.Generic;
public class pt_usr_promotion_config_d515 : Pt
{
	public List<promotion_count_list> promotion_count_list = new List<promotion_count_list>();

    public pt_usr_promotion_config_d515()
    {
        this.Id = 0xD515;
    }

	public override Pt createNew()
	{
		return new pt_usr_promotion_config_d515();
	}

	public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		ushort promotion_count_list_count = reader.Read_ushort();
		// A new list is made before reading, so decoding into a reused instance replaces its
		// entries instead of adding to them.
		promotion_count_list = new List<promotion_count_list>();
		for(int i=0;i<promotion_count_list_count;i++){
			promotion_count_list obj = new promotion_count_list();
			obj.fromBinary(reader);
			promotion_count_list.Add(obj);
		}
    }

    public override byte[] toBinary()
    {
		writer = new ByteWriter();
		ushort promotion_count_list_count = (ushort)promotion_count_list.Count;
		writer.write_short(promotion_count_list_count);
		for(int i=0;i<promotion_count_list_count;i++){
			var obj = promotion_count_list[i];
			obj.toBinary(writer);
		}
		return writer.data;
    }
}
