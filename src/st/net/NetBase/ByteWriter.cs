using System;
using System.IO;
using System.Text;

namespace st.net.NetBase
{
    /// <summary>
    /// Writes message fields in the order of ByteReader: big-endian integers and floats, a string
    /// as a ushort byte count and its UTF-8 bytes. Unsigned values go out through the same
    /// write_* methods as the signed ones of their width.
    /// </summary>
    public class ByteWriter
    {
        private readonly MemoryStream stream = new MemoryStream();

        public byte[] data
        {
            get { return stream.ToArray(); }
        }

        private void Put(byte[] bytes)
        {
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            stream.Write(bytes, 0, bytes.Length);
        }

        public void write_byte(byte value)
        {
            stream.WriteByte(value);
        }

        public void write_short(short value)
        {
            Put(BitConverter.GetBytes(value));
        }

        public void write_short(ushort value)
        {
            Put(BitConverter.GetBytes(value));
        }

        public void write_int(int value)
        {
            Put(BitConverter.GetBytes(value));
        }

        public void write_int(uint value)
        {
            Put(BitConverter.GetBytes(value));
        }

        public void write_long(ulong value)
        {
            Put(BitConverter.GetBytes(value));
        }

        public void write_float(float value)
        {
            Put(BitConverter.GetBytes(value));
        }

        public void write_str(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
            write_short((ushort)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
