/*
 * Nested record of three floats, x, y and z, read and written in that order through a reader or
 * writer the caller supplies.
 */
namespace st.net.NetBase
{
	public class point3
	{
		public float x;		//x坐标
		public float y;		//y坐标
		public float z;		//z坐标
	
		public point3(){}
		public void fromBinary(ByteReader reader)
		{
			x = reader.Read_float();
			y = reader.Read_float();
			z = reader.Read_float();
		}
		
		public void toBinary(ByteWriter writer)
		{
			writer.write_float(x);
			writer.write_float(y);
			writer.write_float(z);
		}
	}
}
