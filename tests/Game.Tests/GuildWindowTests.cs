using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The guild window (GUIType.GUILDMAIN) opened from its view on the member page as the main screen's join-request button does:
/// it lists the members GuildMng gets, the info tab shows the guild's public info, and leaving (once confirmed) asks the
/// server, whose reply takes the player out of the guild and the window away; the create window that opens then lists the
/// guilds to join and creates one by name. On the storehouse page a stored item's tooltip takes it out, and on the give panel a
/// bag armour's tooltip donates it. The chairman's applicant list shows the join requests, and agreeing to one replies.
/// </summary>
[Collection("Engine")]
public class GuildWindowTests
{
    const string Wnd = "GameCenter/UIRoot/GUILDMAIN/";

    [Fact]
    public void GuildWindowListsMembersShowsTheGuildAndLeavesOnConfirm()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitGuildLevRefTable(); c.InitGuildPowerRefTable(); c.InitServerMSGRefTable(); },
            "Authority", "AuthorityRefTable", "{\"id\":4,\"approval\":0,\"notice\":0}",
            "guildLevel", "GuildLevelRefTable", "{\"level\":1,\"experience\":100,\"maxPlayers\":10},{\"level\":2,\"experience\":300,\"maxPlayers\":20}",
            "serverMSG", "ServerMSGRefTable", "{\"id\":92,\"refData\":{\"messStr\":\"Leave?\"}}"))
        {
            Wire.Views("UI/GUILDMAIN", "UI/MESSAGE", "UI/GUILDCREATE");

            // opened on the member page (MainFightWnd.TurnToGuildApply); its member request is answered, chairman first
            GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN, SubGUIType.GuildMember);
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)GuildAction.MEMBER);
            wire.Push(new pt_guild_member_info_d112 { guild_member_list = {
                new guild_member_list { uid = 1000, name = "Me", lev = 30, position = 4, online = 1 },
                new guild_member_list { uid = 8, name = "Boss", lev = 50, position = 1, online = 1 } } });
            gonghuichengyuana members = (gonghuichengyuana)GameCenter.uIMng.GetGui<GuildMainWnd>().subWndArray[5];
            Assert.Equal(new[] { "[b]Boss", "[b]Me" }, members.guildMemberGrid.GetChildList().Select(t => t.GetComponent<GuildMemberItem>().memberName.text));
            Assert.True(members.tuichu.activeSelf && !members.jiesan.activeSelf && !members.zidong.gameObject.activeSelf);

            // the info tab asks for the guild's public info and shows it
            Assert.True(UIHost.Click(Wnd + "InfoTab"));
            Assert.False(members.gameObject.activeSelf);
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)GuildAction.PUBLICINFO);
            wire.Push(new pt_guild_commonality_d114 { guild_id = 7, guild_name = "Dragons", guild_level = 1, guild_exp = 30, member_amount = 2 });
            GuildBaseWnd info = GameCenter.uIMng.GetGui<GuildMainWnd>().subWndArray[0] as GuildBaseWnd;
            Assert.Equal(new[] { "[b]Dragons", "[b]1", "[b]2/10", "[b]30/100" }, new[] { info.guildName.text, info.guildLv.text, info.memberNum.text, info.guildExpLab.text });
            // a plain member has no right to revise the notice (Authority row 4): the editor stays shut
            Assert.True(UIHost.Click(Wnd + "Info/ReviseNoticeBtn"));
            Assert.False(info.modifyNoticePanel.activeSelf);

            // back on the member page, leave asks to confirm, then asks the server; its reply ends the guild and closes the window
            Assert.True(UIHost.Click(Wnd + "MemberTab"));
            Assert.True(UIHost.Click(Wnd + "Member/LeaveBtn"));
            Wire.Until(() => GameObject.Find("GameCenter/UIRoot/MESSAGE/Label") != null && GameObject.Find("GameCenter/UIRoot/MESSAGE/Label").GetComponent<UILabel>().text == "Leave?");
            Assert.True(UIHost.Click("GameCenter/UIRoot/MESSAGE/YesBtn"));
            Assert.Equal(0ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)GuildAction.OUTGUILD).data);
            wire.Push(new pt_guild_succeed_d115 { get_success_list = { new get_success_list { success_action = 4 } } });
            Assert.Null(GameCenter.guildMng.MyGuildInfo);
            Assert.Null(GameCenter.uIMng.GetGui<GuildMainWnd>());

            // without a guild the create window opens: it lists the guilds, a row asks to join, the name creates one
            GuildCreateWnd create = GameCenter.uIMng.GetGui<GuildCreateWnd>();
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)GuildAction.GUILDLIST);
            wire.Push(new pt_all_guild_list_info_d111 { guild_info_list = { new guild_info_list { guild_id = 9, guild_name = "Wolves", guild_level = 2 } } });
            Assert.Equal("[b]Wolves", create.grid.GetChildList().Single().GetComponent<GuildListItem>().guildName.text);
            Assert.True(UIHost.Click("GameCenter/UIRoot/GUILDCREATE/Grid/Row(Clone)/JoinBtn"));
            Assert.Equal(9ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)GuildAction.JOINGUILD).data);
            Assert.True(UIHost.Type("GameCenter/UIRoot/GUILDCREATE/NameInput", "Foxes"));
            Assert.True(UIHost.Click("GameCenter/UIRoot/GUILDCREATE/CreateBtn"));
            Assert.Equal("Foxes", JobTests.Request<pt_action_string_d004>(wire, p => p.action == (int)GuildAction.CREATEGUILD).data);
        }
    }

    [Fact]
    public void ApplicantListShowsTheRequestsAndAgreeRepliesToTheServer()
    {
        using (Wire wire = JobTests.Enter(c => c.InitGuildLevRefTable()))
        {
            Wire.Views("UI/GUILDMAIN");
            wire.Push(new pt_guild_commonality_d114 { guild_id = 7, guild_level = 1 });
            GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN, SubGUIType.GuildMember);
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)GuildAction.MEMBER);
            wire.Push(new pt_guild_member_info_d112 { guild_member_list = { new guild_member_list { uid = 1000, name = "Me", lev = 30, position = 1, online = 1 } } });

            // the chairman's list button opens the panel, which asks the requests; the answer shows a row each
            Assert.True(UIHost.Click(Wnd + "Member/ApplyListBtn"));
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)GuildAction.NEWMEMBER);
            wire.Push(new pt_members_entry_d113 { guild_members_entry_list = {
                new guild_member_list { uid = 31, name = "Ann", lev = 21 }, new guild_member_list { uid = 32, name = "Bob", lev = 22 } } });
            GuildNewMemberItem[] rows = GameCenter.uIMng.GetGui<GuildMainWnd>().GetComponentInChildren<ApplyForGuild>().parent.GetChildList().Select(t => t.GetComponent<GuildNewMemberItem>()).ToArray();
            Assert.Equal(new[] { "[b]Ann", "[b]21", "[b]Bob", "[b]22" }, rows.SelectMany(r => new[] { r.nameLab.text, r.lvLab.text }));

            // agreeing replies to the server with the applicant and AGREE
            Assert.True(UIHost.Click(rows[0].agreeBtn.gameObject));
            pt_action_two_int_d012 reply = JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == (int)GuildAction.REPLY);
            Assert.Equal((31ul, 1ul), (reply.data_One, reply.data_Two));
        }
    }

    [Fact]
    public void StorehouseTooltipTakesAStoredItemAndDonatesABagArmour()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitGuildLevRefTable(); c.InitEquipmentRefTable(); c.InitParaRefTable(); },
            "guildLevel", "GuildLevelRefTable", "{\"level\":1,\"experience\":100,\"maxPlayers\":10,\"depotNum\":2}",
            "ItemConfig", "EquipmentRefTable", "{\"id\":2001,\"family\":1,\"quality\":3,\"propLv\":100}",
            "paraConfig", "ParaConfigRefTable", "{\"id\":1007,\"val\":3}"))
        {
            try
            {
                Wire.Views("UI/GUILDMAIN", "GUI/Tooltip/Equipment_tooltip");
                MainPlayer.CreateDummy(GameCenter.mainPlayerMng.MainPlayerInfo); // a bag armour's buttons check the player's class
                wire.Push(new pt_guild_commonality_d114 { guild_id = 7, guild_level = 1 });
                wire.Push(new pt_item_info_d007 { bag_lev = 1, item_list = { new item_des { id = 41, type = 2001, num = 1, pos = 1 } } });
                GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN);

                // a stored item's tooltip takes it out by its storehouse id
                Assert.True(UIHost.Click(Wnd + "BoxTab"));
                wire.Push(new pt_guild_storehouse_info_d426 { guild_storehouse_info = { new item_des { id = 31, type = 2001, num = 1 } } });
                GuildBoxWnd box = GameCenter.uIMng.GetGui<GuildMainWnd>().GetComponentInChildren<GuildBoxWnd>();
                Assert.True(UIHost.Click(box.gridParent.GetChildList()[0].gameObject));
                Assert.True(UIHost.Click(Object.FindObjectOfType<EquipmentTooltip>().takeGuildBox));
                Assert.Equal(31ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)GuildAction.GET_ITEM).data);

                // the give panel lists the bag armour; its tooltip (clicked twice: the first is hidden at once, so ItemUI lights
                // the donate button of the one showing) gives it by its instance
                Assert.True(UIHost.Click(Wnd + "Box/GiveBtn"));
                Wire.Frame(); // the listed cell starts listening to clicks
                GameObject armour = box.donateWnd.parent.GetChildList().Single().gameObject;
                Assert.True(UIHost.Click(armour) && UIHost.Click(armour));
                Assert.True(UIHost.Click(Object.FindObjectsOfType<EquipmentTooltip>().Single().donate));
                Assert.Equal(41ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)GuildAction.PUT_INTO_ITEM).data);
            }
            finally
            {
                if (GameCenter.curMainPlayer != null) Object.DestroyImmediate(GameCenter.curMainPlayer.gameObject);
                GameCenter.curMainPlayer = null;
            }
        }
    }
}
