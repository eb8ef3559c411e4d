using System.Collections.Generic;
using st.net.NetBase;

public class pt_usr_info_equi_d123 : Pt
{
	public ulong pid;
	public string name;
	public uint prof;
	public uint title;
	public uint model_clothes;
	public uint achieve_lev;
	public uint camp;
	public uint military;
	public uint fighting;
	public List<item_des> item_list = new List<item_des>();
	public List<equ_gem_list> other_gem_list = new List<equ_gem_list>();

	public pt_usr_info_equi_d123() { Id = 53539; }
	public override Pt createNew() { return new pt_usr_info_equi_d123(); }
	public override void fromBinary(byte[] binary)
	{
		// Order and widths must match toBinary exactly: pid is 8 bytes, name is a length-prefixed
		// string, the next seven fields 4 bytes each.
		reader = new ByteReader(binary);
		pid = reader.Read_ulong();
		name = reader.Read_str();
		prof = reader.Read_uint();
		title = reader.Read_uint();
		model_clothes = reader.Read_uint();
		achieve_lev = reader.Read_uint();
		camp = reader.Read_uint();
		military = reader.Read_uint();
		fighting = reader.Read_uint();
		// Each list is a 2-byte count then its items; item_list must be read fully before the
		// other_gem_list count can be found.
		ushort item_list_count = reader.Read_ushort();
		item_list = new List<item_des>();
		for (int i = 0; i < item_list_count; ++i) { item_des sv_item = new item_des(); sv_item.fromBinary(reader); item_list.Add(sv_item); }
		ushort other_gem_list_count = reader.Read_ushort();
		other_gem_list = new List<equ_gem_list>();
		for (int i = 0; i < other_gem_list_count; ++i) { equ_gem_list sv_item = new equ_gem_list(); sv_item.fromBinary(reader); other_gem_list.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(pid);
		writer.write_str(name);
		writer.write_int(prof);
		writer.write_int(title);
		writer.write_int(model_clothes);
		writer.write_int(achieve_lev);
		writer.write_int(camp);
		writer.write_int(military);
		writer.write_int(fighting);
		ushort item_list_count = (ushort)item_list.Count;
		writer.write_short(item_list_count);
		for (int i = 0; i < item_list_count; ++i) item_list[i].toBinary(writer);
		ushort other_gem_list_count = (ushort)other_gem_list.Count;
		writer.write_short(other_gem_list_count);
		for (int i = 0; i < other_gem_list_count; ++i) other_gem_list[i].toBinary(writer);
		return writer.data;
	}
}
