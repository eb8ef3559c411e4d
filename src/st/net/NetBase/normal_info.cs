/*
 * Nested record of an int type and string data, using a reader or writer the caller supplies.
 */
namespace st.net.NetBase
{
	public class normal_info
	{
		public int type;		//类型
		public string data;		//json数据串
	
		public normal_info(){}
		public void fromBinary(ByteReader reader)
		{
			type = reader.Read_int();
			data = reader.Read_str();
		}
		
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(type);
			writer.write_str(data);
		}
	}
}
