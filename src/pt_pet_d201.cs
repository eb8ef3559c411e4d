/*
 * Carries three uints, then a counted list of pet_info entries. fromBinary reads selected_id, lev
 * and exp before the ushort count, and toBinary writes the same fields in the same order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_pet_d201 : Pt
{
	public uint selected_id;
	public uint lev;
	public uint exp;
	public List<pet_info> pets = new List<pet_info>();

	public pt_pet_d201() { Id = 53761; }
	public override Pt createNew() { return new pt_pet_d201(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		selected_id = reader.Read_uint();
		lev = reader.Read_uint();
		exp = reader.Read_uint();
		// The count sits after the three fixed fields, so it is found at a fixed offset only if
		// each earlier read consumed its expected size.
		ushort pets_count = reader.Read_ushort();
		pets = new List<pet_info>();
		for (int i = 0; i < pets_count; ++i) { pet_info sv_item = new pet_info(); sv_item.fromBinary(reader); pets.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(selected_id);
		writer.write_int(lev);
		writer.write_int(exp);
		// More than 65535 pets would wrap in this cast and be partly dropped from the output.
		ushort pets_count = (ushort)pets.Count;
		writer.write_short(pets_count);
		for (int i = 0; i < pets_count; ++i) pets[i].toBinary(writer);
		return writer.data;
	}
}
