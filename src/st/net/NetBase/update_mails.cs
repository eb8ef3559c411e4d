/*
 * One mail whose attachments changed: its id and a ushort-counted list of item_list attachments,
 * each decoded and encoded on the shared reader or writer.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// 领取附件后更新的邮件.
    /// </summary>
    public class update_mails
    {
        public uint mail_id;  //邮件ID
        public List<item_list> items = new List<item_list>();  //附件

        public update_mails() { }

        public void fromBinary(ByteReader reader)
        {
            mail_id = reader.Read_uint();
            ushort items_n = reader.Read_ushort();
            // The list is replaced, not appended to, so it holds only this message's attachments;
            // a count of 0 leaves it empty.
            items = new List<item_list>();
            for (int i = 0; i < items_n; i++)
            {
                item_list item = new item_list();
                item.fromBinary(reader);
                items.Add(item);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(mail_id);
            ushort items_n = (ushort)items.Count;
            writer.write_short(items_n);
            for (int i = 0; i < items_n; i++)
            {
                items[i].toBinary(writer);
            }
        }
    }
}
