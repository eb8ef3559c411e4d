/*
 * Checks three message classes against hand-built big-endian byte arrays: each test decodes with
 * fromBinary, checks the fields, then requires toBinary to give back exactly the same bytes.
 */
using System.Collections.Generic;
using System.Text;
using st.net.NetBase;
using Xunit;

public class ProtocolTests
{
    [Fact]
    public void TaskListDecodesUshortPrefixedListAndEncodesItBack()
    {
        // After the two-byte count, each task takes 11 bytes: two-byte fields except a one-byte
        // state, high byte first, so 0x01 0x2C reads as 300.
        byte[] wire =
        {
            0x00, 0x02,                                     // two tasks
            0x01, 0x2C, 0x00, 0x03, 0x02, 0x00, 0x05, 0x00, 0x00, 0x01, 0x00, // taskid 300, step 3, state 2, c1 5, c2 0, c3 256
            0x00, 0x07, 0x00, 0x01, 0x01, 0x00, 0x00, 0xFF, 0xFF, 0x00, 0x01,  // taskid 7, step 1, state 1, c1 0, c2 65535, c3 1
        };
        var message = new pt_task_list_d013();
        message.fromBinary(wire);

        Assert.Equal(0xD013, message.GetID());
        Assert.Equal(2, message.tasks.Count);
        Assert.Equal(300, message.tasks[0].taskid);
        Assert.Equal(3, message.tasks[0].taskstep);
        Assert.Equal(2, message.tasks[0].state);
        Assert.Equal(5, message.tasks[0].c1_num);
        Assert.Equal(256, message.tasks[0].c3_num);
        Assert.Equal(65535, message.tasks[1].c2_num);
        // The round trip also shows that the count prefix and every field width are written as
        // they were read.
        Assert.Equal(wire, message.toBinary());
    }

    [Fact]
    public void PassAuditLoginCarriesUtf8StringsBeforeItsUints()
    {
        var wire = new List<byte> { 0x00, 0x03 };
        wire.AddRange(Encoding.UTF8.GetBytes("acc"));
        wire.AddRange(new byte[] { 0x00, 0x06 });
        // The two characters take three UTF-8 bytes each, which is why the prefix above is 0x0006:
        // lengths count bytes, not characters.
        wire.AddRange(Encoding.UTF8.GetBytes("密码"));
        // A zero length with no bytes after it decodes to the empty string asserted for line.
        wire.AddRange(new byte[] { 0x00, 0x00 });
        wire.AddRange(new byte[] { 0x00, 0x00, 0x00, 0x01, 0xFF, 0xFF, 0xFF, 0xFE, 0x00, 0x01, 0x02, 0x03 });

        var message = new pt_pass_audit_login_a111();
        message.fromBinary(wire.ToArray());

        Assert.Equal("acc", message.acc);
        Assert.Equal("密码", message.pwd);
        Assert.Equal("", message.line);
        Assert.Equal(1u, message.type);
        Assert.Equal(0xFFFFFFFEu, message.statusCode);
        Assert.Equal(0x00010203u, message.logPack);
        Assert.Equal(wire.ToArray(), message.toBinary());
    }

    [Fact]
    public void UsrEnterReadsUlongThenUintBigEndian()
    {
        // Eight bytes of uid, then four of key; 0x3039 is 12345.
        byte[] wire = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x00, 0x00, 0x30, 0x39 };
        var message = new pt_usr_enter_b001();
        message.fromBinary(wire);

        Assert.Equal(0x0102030405060708ul, message.uid);
        Assert.Equal(12345u, message.key);
        Assert.Equal(wire, message.toBinary());
    }
}
