/*
 * Decodes a received message field by field. One cursor moves through the buffer on each Read_*
 * call, so fields must be read in exactly the order they were written. Fixed-width reads go
 * through Take, which bounds-checks, copies and flips the bytes to host order. Strings read a
 * length prefix, then decode in place.
 */
using System;
using System.Text;

namespace st.net.NetBase
{
    /// <summary>
    /// Reads message fields in order: integers and floats in network byte order (big-endian),
    /// a string as a ushort byte count followed by its UTF-8 bytes.
    /// </summary>
    public class ByteReader
    {
        private readonly byte[] buffer;
        private int position;

        public ByteReader(byte[] binary)
        {
            // A null input is treated as an empty message, so the first read throws.
            buffer = binary ?? new byte[0];
        }

        private byte[] Take(int count)
        {
            if (position + count > buffer.Length)
            {
                throw new IndexOutOfRangeException("message ends before its field");
            }
            byte[] bytes = new byte[count];
            Array.Copy(buffer, position, bytes, 0, count);
            position += count;
            // On little-endian hosts the big-endian wire order is reversed first: wire bytes 0x01
            // 0x02 become 0x02 0x01, which BitConverter reads as 258.
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            return bytes;
        }

        public byte Read_byte()
        {
            return Take(1)[0];
        }

        public short Read_short()
        {
            return BitConverter.ToInt16(Take(2), 0);
        }

        public ushort Read_ushort()
        {
            return BitConverter.ToUInt16(Take(2), 0);
        }

        public int Read_int()
        {
            return BitConverter.ToInt32(Take(4), 0);
        }

        public uint Read_uint()
        {
            return BitConverter.ToUInt32(Take(4), 0);
        }

        public ulong Read_ulong()
        {
            return BitConverter.ToUInt64(Take(8), 0);
        }

        public float Read_float()
        {
            return BitConverter.ToSingle(Take(4), 0);
        }

        public string Read_str()
        {
            int length = Read_ushort();
            if (position + length > buffer.Length)
            {
                throw new IndexOutOfRangeException("message ends before its string");
            }
            // String bytes are decoded in place rather than through Take, so their order is kept;
            // a length of 0 yields an empty string.
            string text = Encoding.UTF8.GetString(buffer, position, length);
            position += length;
            return text;
        }
    }
}
