/*
 * Carries pet data as two counted lists, pet_property_list then other_pet_list, followed by
 * use_pet and pet_lev as uints. fromBinary and toBinary share this layout exactly, so the lists
 * come first on the wire even though the two uint fields are declared before them.
 */
using st.net.NetBase;
using System.Collections.Generic;
public class pt_usr_info_pet_d177 : Pt
{
	public uint use_pet;
	public uint pet_lev;
	public List<pet_property_list> pet_property_list = new List<pet_property_list>();
	public List<other_pet_list> other_pet_list = new List<other_pet_list>();

    public pt_usr_info_pet_d177()
    {
        this.Id = 0xD177;
    }

	public override Pt createNew()
	{
		return new pt_usr_info_pet_d177();
	}

	public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		ushort pet_property_list_count = reader.Read_ushort();
		pet_property_list = new List<pet_property_list>();
		for(int i=0;i<pet_property_list_count;i++){
			pet_property_list obj = new pet_property_list();
			obj.fromBinary(reader);
			pet_property_list.Add(obj);
		}
		ushort other_pet_list_count = reader.Read_ushort();
		other_pet_list = new List<other_pet_list>();
		for(int i=0;i<other_pet_list_count;i++){
			other_pet_list obj = new other_pet_list();
			obj.fromBinary(reader);
			other_pet_list.Add(obj);
		}
		// These two uints are read only after both lists are fully consumed, matching toBinary,
		// which writes them last.
		use_pet = reader.Read_uint();
		pet_lev = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
		writer = new ByteWriter();
		// Each count is cast to ushort and the loop runs to that cast value, so a list longer than
		// 65,535 items is cut to the low 16 bits of its length.
		ushort pet_property_list_count = (ushort)pet_property_list.Count;
		writer.write_short(pet_property_list_count);
		for(int i=0;i<pet_property_list_count;i++){
			var obj = pet_property_list[i];
			obj.toBinary(writer);
		}
		ushort other_pet_list_count = (ushort)other_pet_list.Count;
		writer.write_short(other_pet_list_count);
		for(int i=0;i<other_pet_list_count;i++){
			var obj = other_pet_list[i];
			obj.toBinary(writer);
		}
		writer.write_int(use_pet);
		writer.write_int(pet_lev);
		return writer.data;
    }
}
