/*
 * Carries a counted list of the nested mail_info entries. The packet writes the ushort count, then
 * each mail_info writes its own six fields through the same writer, and decoding mirrors this with
 * the shared reader.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_req_mail_d20a : Pt
{
	public List<mail_info> mails = new List<mail_info>();

	public pt_req_mail_d20a() { Id = 53770; }
	public override Pt createNew() { return new pt_req_mail_d20a(); }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort mails_count = reader.Read_ushort();
		// The list is replaced rather than cleared, so a previous decode's mails do not survive.
		mails = new List<mail_info>();
		for (int i = 0; i < mails_count; ++i) { mail_info sv_item = new mail_info(); sv_item.fromBinary(reader); mails.Add(sv_item); }
	}
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// More than 65535 mails would wrap in this cast and be partly dropped.
		ushort mails_count = (ushort)mails.Count;
		writer.write_short(mails_count);
		for (int i = 0; i < mails_count; ++i) mails[i].toBinary(writer);
		return writer.data;
	}

	/// <summary>
	/// Describes one mail entry, with five uints and one string title. It is read and written in
	/// place on the packet's shared reader or writer.
	/// </summary>
	public class mail_info
	{
		public uint mail_id;
		public string title;
		public uint config_id;
		public uint resoure;
		public uint is_read;
		public uint s_time;
		/// <summary>
		/// The title string sits between mail_id and config_id, so the offset of every later field
		/// depends on how many bytes Read_str consumes.
		/// </summary>
		public void fromBinary(ByteReader reader)
		{
			mail_id = reader.Read_uint();
			title = reader.Read_str();
			config_id = reader.Read_uint();
			resoure = reader.Read_uint();
			is_read = reader.Read_uint();
			s_time = reader.Read_uint();
		}
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(mail_id);
			writer.write_str(title);
			writer.write_int(config_id);
			writer.write_int(resoure);
			writer.write_int(is_read);
			writer.write_int(s_time);
		}
	}
}
