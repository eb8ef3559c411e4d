/*
 * Serialises one ring entry of eight uint fields, read by fromBinary and written by toBinary in
 * the same sequence, from ring_id through challenge_num.
 */
using UnityEngine;

namespace st.net.NetBase
{
    public class magicring_list
    {
        public uint ring_id;
        public uint state;
        public uint lev;
        public uint exp;
        public uint soul_lev;
        public uint soul_exp;
        public uint acc_task;
        public uint challenge_num;

        public magicring_list()
        {
        }
        public void fromBinary(ByteReader reader)
        {
            this.ring_id = reader.Read_uint();
            this.state = reader.Read_uint();
            this.lev = reader.Read_uint();
            this.exp = reader.Read_uint();
            // lev/exp and soul_lev/soul_exp are separate pairs that sit back to back. Because all
            // four share one type, swapping either pair's order on one side only would quietly
            // exchange values.
            this.soul_lev = reader.Read_uint();
            this.soul_exp = reader.Read_uint();
            this.acc_task = reader.Read_uint();
            this.challenge_num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(this.ring_id);
            writer.write_int(this.state);
            writer.write_int(this.lev);
            writer.write_int(this.exp);
            writer.write_int(this.soul_lev);
            writer.write_int(this.soul_exp);
            writer.write_int(this.acc_task);
            writer.write_int(this.challenge_num);
        }

    }
}
