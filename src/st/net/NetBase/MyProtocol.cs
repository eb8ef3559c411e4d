/*
 * Frames messages on a stream. Pack joins a header to a Pt's body. ReadPacket takes one frame back
 * off a stream, with ReadFull gathering bytes that may arrive in pieces. Each ReadPacket call
 * consumes exactly the length field and the bytes it announces, so frames are read one call at a
 * time in sequence.
 */
using System;
using System.IO;

namespace st.net.NetBase
{
    /// <summary>
    /// 包格式, 收发两个方向一样, 全部大端:
    /// 4 字节长度 (后面的字节数) + 2 字节协议号 + 4 字节序列号 + 包体 (Pt.toBinary).
    /// MsgHander.PutCmd 收到的是长度后面的部分 (协议号, 序列号, 包体).
    /// </summary>
    public static class MyProtocol
    {
        public const int LengthSize = 4;
        public const int HeadSize = 6;

        /// <summary>一条消息打成一个完整的包 (含长度)</summary>
        public static byte[] Pack(Pt _pt)
        {
            byte[] body = _pt.toBinary();
            ByteWriter head = new ByteWriter();
            // The length counts the 6 header bytes after it plus the body: a 10-byte body gives
            // 16, and the whole frame is 20 bytes.
            head.write_int(HeadSize + body.Length);
            head.write_short((ushort)_pt.GetID());
            head.write_int(_pt.seq);
            byte[] headBytes = head.data;
            byte[] frame = new byte[headBytes.Length + body.Length];
            Array.Copy(headBytes, frame, headBytes.Length);
            Array.Copy(body, 0, frame, headBytes.Length, body.Length);
            return frame;
        }

        /// <summary>
        /// 读一个包, 返回长度后面的部分; 对方关闭连接时返回 null.
        /// </summary>
        public static byte[] ReadPacket(Stream _stream)
        {
            byte[] lengthBytes = new byte[LengthSize];
            if (!ReadFull(_stream, lengthBytes))
            {
                return null;
            }
            uint length = ByteAr_b.b2ui(lengthBytes);
            // A frame shorter than protocol id plus sequence number cannot hold its header.
            if (length < HeadSize)
            {
                throw new IOException("bad packet length " + length);
            }
            byte[] packet = new byte[length];
            if (!ReadFull(_stream, packet))
            {
                return null;
            }
            return packet;
        }

        static bool ReadFull(Stream _stream, byte[] _buffer)
        {
            int read = 0;
            while (read < _buffer.Length)
            {
                int n = _stream.Read(_buffer, read, _buffer.Length - read);
                // Stream.Read returns 0 at end of stream; a frame cut off part-way is discarded
                // and null is returned.
                if (n <= 0)
                {
                    return false;
                }
                read += n;
            }
            return true;
        }
    }
}
