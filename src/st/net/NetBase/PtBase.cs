namespace st.net.NetBase
{
    /// <summary>
    /// Base of every protocol message. Id is the message number (the hex suffix of the class name),
    /// seq the request sequence number carried in the frame.
    /// </summary>
    public class Pt
    {
        public int Id;
        public uint seq;
        public ByteReader reader;
        public ByteWriter writer;

        public virtual Pt createNew()
        {
            return new Pt();
        }

        public virtual void fromBinary(byte[] binary)
        {
            reader = new ByteReader(binary);
        }

        public virtual byte[] toBinary()
        {
            writer = new ByteWriter();
            return writer.data;
        }

        public int GetID()
        {
            return Id;
        }
    }
}
