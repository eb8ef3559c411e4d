/*
 * Message 54020 with six unsigned values (start and end times, total and daily recharge and
 * spend), followed by a list of gift_des entries sent as a ushort count then each entry.
 */
using st.net.NetBase;
using System.Collections.Generic;

public class pt_gift_recharge_info_d304 : Pt {
	public uint startTime;
	public uint endTime;
	public uint allRecharge;
	public uint allSpend;
	public uint dayRecharge;
	public uint daySpend;
	public List<gift_des> gifts = new List<gift_des>();
	public pt_gift_recharge_info_d304() {
		Id = 54020;
	}

	public override Pt createNew() {
		return new pt_gift_recharge_info_d304();
	}
	
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		// The six values carry no tag, so only their position identifies them; the read order here
		// must equal the write order in toBinary.
		startTime = reader.Read_uint();
		endTime = reader.Read_uint();
		allRecharge = reader.Read_uint();
		allSpend = reader.Read_uint();
		dayRecharge = reader.Read_uint();
		daySpend = reader.Read_uint();
		// The gift count sits right after daySpend.
		ushort gifts_len = reader.Read_ushort();
		gifts = new List<gift_des>();
		for(int gifts_i = 0; gifts_i < gifts_len; gifts_i++) {
			gift_des gift_des_gifts = new gift_des();
			gift_des_gifts.fromBinary(reader);
			gifts.Add(gift_des_gifts);
		}
	}
	
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_int(allRecharge);
		writer.write_int(allSpend);
		writer.write_int(dayRecharge);
		writer.write_int(daySpend);
		ushort gifts_len = (ushort)gifts.Count;
		writer.write_short(gifts_len);
		for(int gifts_i = 0; gifts_i < gifts_len; gifts_i++) {
			gift_des gift_des_gifts = gifts[gifts_i];
			gift_des_gifts.toBinary(writer);
		}
		return writer.data;
	}
}
