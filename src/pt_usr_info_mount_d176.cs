/*
 * Carries mount data: mount_id, two counted lists (illusion then equip) and illusion_id. Both
 * methods use the same wire order, which puts illusion_id after the two lists even though it is
 * declared second, so the declaration order is no guide to the layout.
 */
using st.net.NetBase;
using System.Collections.Generic;
public class pt_usr_info_mount_d176 : Pt
{
	public uint mount_id;
	public uint illusion_id;
	public List<illusion_list> illusion = new List<illusion_list>();
	public List<mount_equip_list> equip = new List<mount_equip_list>();

    public pt_usr_info_mount_d176()
    {
        this.Id = 0xD176;
    }

	public override Pt createNew()
	{
		return new pt_usr_info_mount_d176();
	}

	public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		mount_id = reader.Read_uint();
		ushort illusion_count = reader.Read_ushort();
		illusion = new List<illusion_list>();
		for(int i=0;i<illusion_count;i++){
			illusion_list obj = new illusion_list();
			obj.fromBinary(reader);
			illusion.Add(obj);
		}
		ushort equip_count = reader.Read_ushort();
		equip = new List<mount_equip_list>();
		for(int i=0;i<equip_count;i++){
			mount_equip_list obj = new mount_equip_list();
			obj.fromBinary(reader);
			equip.Add(obj);
		}
		// Read last, after every equip entry, because that is where toBinary writes it; reading it
		// earlier would consume bytes that belong to the lists.
		illusion_id = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
		writer = new ByteWriter();
		writer.write_int(mount_id);
		ushort illusion_count = (ushort)illusion.Count;
		writer.write_short(illusion_count);
		for(int i=0;i<illusion_count;i++){
			var obj = illusion[i];
			obj.toBinary(writer);
		}
		ushort equip_count = (ushort)equip.Count;
		writer.write_short(equip_count);
		for(int i=0;i<equip_count;i++){
			var obj = equip[i];
			obj.toBinary(writer);
		}
		writer.write_int(illusion_id);
		return writer.data;
    }
}
