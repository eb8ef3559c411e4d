using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The mail box (GUIType.MAILBOX) opened from its view: it lists the mails the server sent, a ticked row asks for and
/// shows its mail, and "take all" asks for every listed mail's attachment, the reply clearing the attachment marks; "delete all"
/// asks to confirm and the reply empties the list; its close button lets it go.
/// </summary>
[Collection("Engine")]
public class MailWindowTests
{
    const string Wnd = "GameCenter/UIRoot/MAILBOX/";

    [Fact]
    public void MailBoxListsTheMailsShowsATickedOneAndTakesAllAttachments()
    {
        using (Wire wire = JobTests.Enter(c => c.InitServerMSGRefTable(),
            "serverMSG", "ServerMSGRefTable", "{\"id\":102,\"refData\":{\"messStr\":\"Delete?\"}}"))
        {
            Wire.Views("UI/MAILBOX", "UI/MESSAGE");
            pt_req_mail_d20a list = new pt_req_mail_d20a();
            list.mails.Add(new pt_req_mail_d20a.mail_info { mail_id = 2, title = "note", is_read = 1, s_time = 100 });
            list.mails.Add(new pt_req_mail_d20a.mail_info { mail_id = 1, title = "gift", resoure = 5, s_time = 200 });
            wire.Push(list);

            // opened as the main screen's new-mail tip does (MainFightWnd.OpenEmail)
            GameCenter.uIMng.SwitchToUI(GUIType.MAILBOX);
            MailBoxWnd wnd = GameCenter.uIMng.GetGui<MailBoxWnd>();
            MailItem[] rows = wnd.mailItemParent.GetChildList().Select(t => t.GetComponent<MailItem>()).ToArray();
            Assert.Equal(new[] { "gift", "note" }, rows.Select(r => r.titleLable.text));
            Assert.True(rows[0].titleLableEx.gameObject.activeSelf && rows[0].containerAttachmentTip.activeSelf);
            Assert.True(rows[1].titleLable.gameObject.activeSelf && !rows[1].containerAttachmentTip.activeSelf);
            Assert.True(wnd.getAttachmentBtn.gameObject.activeSelf && !wnd.rightSelectMailObj.activeSelf);

            // ticking a row asks for its mail, shown when it comes
            Assert.True(UIHost.Click(rows[0].gameObject));
            Assert.Equal(1ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)pk.Action.MAIL_CONTENT).data);
            wire.Push(new pt_mail_content_d20c { mail_id = 1, content = "hello" });
            Assert.True(wnd.rightSelectMailObj.activeSelf && wnd.getOneAttachmentBtn.gameObject.activeSelf);
            Assert.Equal("gift", wnd.titleLabel.text);
            Assert.Equal("hello", wnd.contentLabel.text);
            Assert.True(rows[0].titleLable.gameObject.activeSelf);

            // take all sends every listed mail; the reply clears the attachment marks
            Assert.True(UIHost.Click(Wnd + "GetAllBtn"));
            Assert.Equal(new uint[] { 1, 2 }, JobTests.Request<pt_read_mail_item_d210>(wire, p => true).mails.Select(m => m.id));
            wire.Push(new pt_update_mail_d211 { update_data = { new update_mails { mail_id = 1 } } });
            Assert.False(wnd.getAttachmentBtn.gameObject.activeSelf || rows[0].containerAttachmentTip.activeSelf || wnd.getOneAttachmentBtn.gameObject.activeSelf);

            // delete all asks to confirm (message 102), then asks for both; the reply empties the list
            Assert.True(UIHost.Click(Wnd + "DeleteBtn"));
            Wire.Until(() => GameObject.Find("GameCenter/UIRoot/MESSAGE/Label") != null && GameObject.Find("GameCenter/UIRoot/MESSAGE/Label").GetComponent<UILabel>().text == "Delete?");
            Assert.True(UIHost.Click("GameCenter/UIRoot/MESSAGE/YesBtn"));
            Assert.Equal(new uint[] { 1, 2 }, JobTests.Request<pt_del_mail_d20d>(wire, p => true).mails.Select(m => m.id));
            wire.Push(new pt_del_mail_d20d { mails = { new id_list { id = 1 }, new id_list { id = 2 } } });
            Assert.True(rows.All(r => !r.gameObject.activeSelf) && wnd.noneMailObj.activeSelf);

            // closed by its close button, so it no longer follows the manager
            Assert.True(UIHost.Click(Wnd + "CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<MailBoxWnd>());
        }
    }
}
