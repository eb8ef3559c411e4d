/*
 * One nearby team: fixed header fields, then a ushort-counted list of member_info entries. Each
 * member is decoded and encoded by itself on the same reader or writer. The order of the header
 * fields and the list must be the same in fromBinary and toBinary.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// 附近的队伍.
    /// </summary>
    public class team_info
    {
        public uint tid;  //队伍ID
        public ulong leader_id;  //队长ID
        public byte max_plys;  //人数上限
        public uint fighting;  //战力
        public byte camp;  //阵营
        public List<member_info> members = new List<member_info>();  //成员

        public team_info() { }

        public void fromBinary(ByteReader reader)
        {
            tid = reader.Read_uint();
            leader_id = reader.Read_ulong();
            // max_plys and camp are single bytes, so they carry values from 0 to 255.
            max_plys = reader.Read_byte();
            fighting = reader.Read_uint();
            camp = reader.Read_byte();
            ushort members_n = reader.Read_ushort();
            // The list is rebuilt, so only this message's members remain.
            members = new List<member_info>();
            for (int i = 0; i < members_n; i++)
            {
                member_info item = new member_info();
                item.fromBinary(reader);
                members.Add(item);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(tid);
            writer.write_long(leader_id);
            writer.write_byte(max_plys);
            writer.write_int(fighting);
            writer.write_byte(camp);
            ushort members_n = (ushort)members.Count;
            // The count goes first so the reader knows how many member_info entries follow.
            writer.write_short(members_n);
            for (int i = 0; i < members_n; i++)
            {
                members[i].toBinary(writer);
            }
        }
    }
}
