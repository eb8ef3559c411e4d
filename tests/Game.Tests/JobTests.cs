/*
 * Tests one game subsystem at a time through its wire protocol. Enter writes the given config rows
 * as table files, loads them through ConfigMng.Instance and creates the main player, so every
 * manager exists before the test body runs. The test then pushes server messages into the Wire,
 * checks the manager's state and events, and uses Request to pick the client's outgoing frames.
 * Request passes over any frame that does not fit, so each test asks for requests in the order the
 * client sends them. The managers and the player live in GameCenter statics, and xUnit does not
 * run tests in the shared "Engine" collection in parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job: the character enters as LoginMng.S2C_OnPlayerInfo makes it (MainPlayerMng.CreateNew
/// creates every manager), then server messages go in through the protocol and requests come out on the wire.
/// </summary>
[Collection("Engine")]
public class JobTests
{
    /// <summary>
    /// The awake-state pieces the managers reach (AssetMng, messages, settings), the config rows given as
    /// (data file, table type, rows json) loaded by load as GameCenter.InitConfigTable does, and the
    /// character of profession 1 entered.
    /// </summary>
    internal static Wire Enter(Action<ConfigMng> load = null, params string[] tables)
    {
        // Each call gets a new random folder under the temp path. It is set before any path below
        // is built.
        EngineHost.DataFolder = Path.Combine(Path.GetTempPath(), "jobs-" + Path.GetRandomFileName());
        string dir = Path.Combine(Application.persistentDataPath, "Config");
        // CreateDirectory does nothing if the folder already exists, so a repeated path does not
        // throw.
        Directory.CreateDirectory(dir);
        Wire wire = new Wire();
        // The asset manager is parented under wire.Root, so it sits in the object tree the Wire
        // returned here holds.
        GameObject assetObj = new GameObject("AssetLoad");
        assetObj.transform.parent = wire.Root.transform;
        assetObj.AddComponent<AssetMng>().Init();
        GameCenter.messageMng = MessageInstanceMng.CreateNew();
        GameCenter.systemSettingMng = SystemSettingMng.CreateNew();
        // The player table row is always appended last, so a call with no tables still loads
        // profession row id 1 for the character created below.
        List<string> all = new List<string>(tables) { "PlayerCharConfig", "PlayerConfigRefTable", "{\"id\":1}" };
        // The list is read in triples: file name, table type, rows. If a caller's tables count is
        // not a multiple of three, the triples shift. For example, four strings plus the three
        // appended make seven, and i = 6 reads all[7], which throws ArgumentOutOfRangeException.
        for (int i = 0; i < all.Count; i += 3)
        {
            // For the triple ("paraConfig", "ParaConfigRefTable", "{\"id\":2}"), this writes
            // paraConfig.unity3d holding
            // {"type":"ParaConfigRefTable","fields":{"infoList":[{"id":2}]}}. Rows are pasted
            // between the brackets as given, so callers pass comma-separated JSON objects with no
            // outer brackets.
            File.WriteAllText(Path.Combine(dir, all[i] + ".unity3d"),
                "{\"type\":\"" + all[i + 1] + "\",\"fields\":{\"infoList\":[" + all[i + 2] + "]}}");
        }
        // The player table is always loaded, and it is loaded before the caller's loader runs.
        ConfigMng.Instance.InitPlayerConfigRefTable();
        if (load != null)
        {
            load(ConfigMng.Instance);
        }
        // Loading can still be pending when the calls return. Waiting for Pendings to reach zero
        // makes the managers created next see filled tables.
        Wire.Until(() => ConfigMng.Instance.Pendings == 0);
        // Id 1000, profession 1 and the name "Me" recur later: the guild member uid 1000, the chat
        // receiver "Me" and the "Bob|Me" key.
        GameCenter.mainPlayerMng = MainPlayerMng.CreateNew(new MainPlayerInfo(new pt_usr_info_b102() { id = 1000, prof = 1, name = "Me" }));
        return wire;
    }

    /// <summary>The next request of type T that matches, skipping the frames sent before it</summary>
    internal static T Request<T>(Wire wire, Func<T, bool> match) where T : Pt, new()
    {
        // Bounded at 1000 tries, so a request that is never sent ends in "no such request" rather
        // than an endless loop.
        for (int i = 0; i < 1000; i++)
        {
            T pt;
            try
            {
                // Sent<T> throws EqualException when the next frame is not a T. That frame is
                // passed over and the loop tries the next one.
                pt = wire.Sent<T>();
            }
            catch (Xunit.Sdk.EqualException)
            {
                continue;
            }
            // A T that fails match is also passed over. For example, a test asking for action 8001
            // skips an earlier pt_action_int_d003 with another action.
            if (match(pt))
            {
                return pt;
            }
        }
        throw new Xunit.Sdk.XunitException("no such request");
    }

    /// <summary>
    /// Enter alone makes the mail manager ask for its list, with no call from the test.
    /// </summary>
    [Fact]
    public void MailBoxAsksItsListSortsUnreadWithAttachmentFirstAndOpensAMail()
    {
        using (Wire wire = Enter())
        {
            MailBoxMng mng = GameCenter.mailBoxMng;
            Request<pt_action_d002>(wire, p => p.action == (int)pk.Action.MAIL_LIST);
            int notified = 0;
            mng.ContainerMailIsnotRewardEvent += () => notified++;
            pt_req_mail_d20a list = new pt_req_mail_d20a();
            list.mails.Add(new pt_req_mail_d20a.mail_info { mail_id = 1, title = "read", resoure = 0, is_read = 1, s_time = 100 });
            list.mails.Add(new pt_req_mail_d20a.mail_info { mail_id = 2, title = "plain", resoure = 0, is_read = 0, s_time = 300 });
            list.mails.Add(new pt_req_mail_d20a.mail_info { mail_id = 3, title = "gift", resoure = 5, is_read = 0, s_time = 200 });
            wire.Push(list);

            // The order 3, 2, 1 puts unread mail with an attachment (resoure 5) first, then unread
            // mail 2, then read mail 1. This holds even though mail 2 (s_time 300) is newer than
            // mail 3 (s_time 200).
            Assert.Equal(new[] { 3, 2, 1 }, mng.curMailList.ConvertAll(m => m.mailID).ToArray());
            Assert.Equal(2, mng.MailIsNotReadNum);
            // The event is raised once for the whole list push, not once per mail.
            Assert.Equal(1, notified);

            MailBoxInfo opened = null;
            mng.SelectMailItemEvent += m => opened = m;
            mng.SelectMailItem(mng.curMailList[0]);
            // Selecting a mail asks for its content by mail id: 3 for the first mail in the sorted
            // list.
            Assert.Equal(3ul, Request<pt_action_int_d003>(wire, p => p.action == (int)pk.Action.MAIL_CONTENT).data);
            pt_mail_content_d20c content = new pt_mail_content_d20c { mail_id = 3, content = "hello" };
            content.items.Add(new item_list { item_id = 7, item_num = 2 });
            // The zero-count attachment is expected to be dropped, which the single-attachment
            // assertion below checks.
            content.items.Add(new item_list { item_id = 8, item_num = 0 });
            wire.Push(content);

            // The content reply fills the same MailBoxInfo object held in curMailList and marks it
            // read.
            Assert.Same(mng.curMailList[0], opened);
            Assert.Equal("hello", opened.mailContent);
            Assert.True(opened.IsReaded);
            Assert.Single(opened.attachmentList);
        }
    }

    [Fact]
    public void BackpackFillsFromTheServerUnequipsByDeltaAndSells()
    {
        // Item row 2001 carries slot 5. The paraConfig rows are loaded alongside it.
        using (Wire wire = Enter(c => { c.InitEquipmentRefTable(); c.InitParaRefTable(); },
            "ItemConfig", "EquipmentRefTable", "{\"id\":1001,\"max\":99},{\"id\":2001,\"slot\":5,\"family\":1}",
            "paraConfig", "ParaConfigRefTable", "{\"id\":2,\"val\":30,\"des\":\"a\"},{\"id\":3,\"val\":5,\"des\":\"b\"}"))
        {
            InventoryMng mng = GameCenter.inventoryMng;
            // ApplySubData is what sends the backpack request, action 2.
            GameCenter.mainPlayerMng.ApplySubData();
            Request<pt_action_d002>(wire, p => p.action == 2);
            int updates = 0, equipUpdates = 0;
            mng.OnBackpackUpdate += () => updates++;
            mng.OnEquipUpdate += () => equipUpdates++;
            pt_item_info_d007 bag = new pt_item_info_d007 { bag_lev = 3 };
            // The stack at pos 1 goes to the backpack, and the item at pos 10001 is expected in
            // the weapon slot. The item at pos 0 is expected in neither dictionary.
            bag.item_list.Add(new item_des { id = 11, type = 1001, num = 3, pos = 1 });
            bag.item_list.Add(new item_des { id = 12, type = 2001, num = 1, pos = 10001 });
            bag.item_list.Add(new item_des { id = 13, type = 1001, num = 1, pos = 0 });
            wire.Push(bag);

            // A three-item list raises only one backpack update.
            Assert.Equal(1, updates);
            Assert.Equal(12, mng.EquipDictionary[EquipSlot.weapon].InstanceID);
            Assert.False(mng.BackPackDictionary.ContainsKey(13));

            // Moving item 12 from pos 10001 to pos 2 empties the weapon slot. It raises one
            // equipment update and a second backpack update.
            pt_item_chg_d008 change = new pt_item_chg_d008();
            change.item_list.Add(new item_des { id = 12, type = 2001, num = 1, pos = 2 });
            wire.Push(change);
            Assert.Equal(1, equipUpdates);
            Assert.False(mng.EquipDictionary.ContainsKey(EquipSlot.weapon));
            Assert.Equal(2, updates);

            // Selling stack 11 sends its instance id and its full count, 3, as the two values.
            mng.C2S_SellItem(mng.BackPackDictionary[11]);
            pt_action_two_int_d012 sell = Request<pt_action_two_int_d012>(wire, p => p.action == 1007);
            Assert.Equal(11ul, sell.data_One);
            Assert.Equal(3ul, sell.data_Two);
        }
    }

    [Fact]
    public void ChatSendsToTheChannelAndFilesAPrivateMessageUnderItsSender()
    {
        using (Wire wire = Enter())
        {
            ChatMng mng = GameCenter.chatMng;
            // World chat takes an empty receiver name.
            Assert.True(mng.SendChatContent("hi all", (int)ChatInfo.Type.World, string.Empty));
            pt_req_chat_d209 sent = Request<pt_req_chat_d209>(wire, p => true);
            Assert.Equal((uint)ChatInfo.Type.World, sent.chanle);
            Assert.Equal("hi all", sent.content);

            List<ChatInfo> shown = new List<ChatInfo>();
            mng.ChatInfoOutEvent += shown.Add;
            pt_chat_d208 message = new pt_chat_d208 { chanle = (uint)ChatInfo.Type.Private, pid = 9, name = "Bob", rec_name = "Me" };
            message.content.Add("hello");
            wire.Push(message);
            // This world message, with content "416", is expected not to reach ChatInfoOutEvent:
            // only the private "hello" is in shown.
            pt_chat_d208 equipLink = new pt_chat_d208 { chanle = (uint)ChatInfo.Type.World, pid = 9, name = "Bob", rec_name = "" };
            equipLink.content.Add("416");
            wire.Push(equipLink);

            Assert.Equal("hello", Assert.Single(shown).chatContent);
            // Private messages are filed under "sender|receiver", here "Bob|Me", and counted per
            // key.
            Assert.Equal("hello", Assert.Single(mng.GetPrivateInfoList("Bob|Me")).chatContent);
            Assert.Equal(1, mng.privateChatNumDic["Bob|Me"]);
        }
    }

    [Fact]
    public void ArenaTakesItsInfoReplacesChallengersClearsTheCooldownAndChallenges()
    {
        using (Wire wire = Enter())
        {
            ArenaMng mng = GameCenter.arenaMng;
            mng.C2S_AskArenaInfo();
            Request<pt_action_d002>(wire, p => p.action == (int)ArenaAction.ARENAINFO);
            int got = 0, changed = 0;
            mng.OnGetArenaEvent += () => got++;
            mng.OnChallengersChangeEvent += () => changed++;
            // reflushtime 60 leaves the challenge cooldown running, which is why CanChallenge is
            // false below.
            pt_arena_info_d22a info = new pt_arena_info_d22a { rank = 5, fighting = 900, challnum = 3, buynum = 1, reflushtime = 60 };
            info.others.Add(new challenge_list { id = 21, rank = 4, name = "A" });
            wire.Push(info);

            Assert.Equal(1, got);
            Assert.Equal(5, mng.ArenaData.rank);
            Assert.Equal(3, mng.ArenaData.challengeNum);
            Assert.False(mng.CanChallenge);

            // The challenger refresh replaces the enemy list as a whole, so challenger 21 from the
            // info message is gone.
            pt_challenger_reflush_d22b challengers = new pt_challenger_reflush_d22b();
            challengers.challengers.Add(new challenge_list { id = 22, rank = 3, name = "B" });
            challengers.challengers.Add(new challenge_list { id = 23, rank = 2, name = "C" });
            wire.Push(challengers);
            Assert.Equal(1, changed);
            Assert.Equal(new ulong[] { 22, 23 }, mng.ArenaData.enemyList.ConvertAll(c => c.id).ToArray());

            // An empty cooldown-refresh message is enough to make CanChallenge true.
            wire.Push(new pt_arena_reflush_cd_d22d());
            Assert.True(mng.CanChallenge);

            // A challenge sends the chosen enemy's id, here 23 for the second entry.
            mng.C2S_AskChallenge(mng.ArenaData.enemyList[1].id);
            Assert.Equal(23ul, Request<pt_action_int_d003>(wire, p => p.action == (int)ArenaAction.ASKCHALLENGE).data);
        }
    }

    [Fact]
    public void GuildTakesItsInfoAndMembersDropsAMemberAndResetsWhenThePlayerQuits()
    {
        using (Wire wire = Enter())
        {
            GuildMng mng = GameCenter.guildMng;
            // ApplySubData sends the public-info request first and the member request second. The
            // two Request calls follow that order.
            GameCenter.mainPlayerMng.ApplySubData();
            Request<pt_action_d002>(wire, p => p.action == (int)GuildAction.PUBLICINFO);
            Request<pt_action_d002>(wire, p => p.action == (int)GuildAction.MEMBER);
            int members = 0, operated = 0, quit = 0;
            mng.OnGetPublicEvent += () => { };
            mng.OnUpdateMemberEvent += () => members++;
            mng.GuildeOperatorEvent += () => operated++;
            mng.OnQuitGuildEvent += () => quit++;
            // Receiving guild id 77 makes the manager ask for that guild's details with the same
            // id.
            wire.Push(new pt_guild_commonality_d114 { guild_id = 77 });
            Assert.Equal(77, mng.MyGuildInfo.GuildId);
            Assert.Equal(77ul, Request<pt_action_int_d003>(wire, p => p.action == (int)GuildAction.CHECKDETAILS).data);

            pt_guild_member_info_d112 list = new pt_guild_member_info_d112();
            list.guild_member_list.Add(new guild_member_list { uid = 1000, name = "Me" });
            list.guild_member_list.Add(new guild_member_list { uid = 5, name = "A" });
            wire.Push(list);
            Assert.Equal(1, members);
            Assert.Equal(2, mng.GuildMemberDic.Count);

            // success_action 1 with data 5 removes member 5 from the dictionary. It raises both
            // the member update and the operation event.
            pt_guild_succeed_d115 kicked = new pt_guild_succeed_d115();
            kicked.get_success_list.Add(new get_success_list { success_action = 1, success_data = 5 });
            wire.Push(kicked);
            Assert.False(mng.GuildMemberDic.ContainsKey(5ul));
            Assert.Equal(2, members);
            Assert.Equal(1, operated);

            // success_action 2 with data equal to the player's own id (1000) clears the guild info
            // and all members, and raises the quit event once.
            pt_guild_succeed_d115 left = new pt_guild_succeed_d115();
            left.get_success_list.Add(new get_success_list { success_action = 2, success_data = 1000 });
            wire.Push(left);
            Assert.Null(mng.MyGuildInfo);
            Assert.Equal(0, mng.GuildMemberDic.Count);
            Assert.Equal(1, quit);
        }
    }

    [Fact]
    public void MainQuestListKeepsStartedTasksAsksTheirRewardsAndEndsOneOnItsUpdate()
    {
        // Task 300 has two steps and task 7 has one.
        using (Wire wire = Enter(c => c.InitTaskConfigTable(), "taskConfig", "TaskConfigRefTable",
            "{\"task\":300,\"stepList\":[{\"task\":300,\"step\":1,\"sort\":1},{\"task\":300,\"step\":2,\"sort\":1}]},"
            + "{\"task\":7,\"stepList\":[{\"task\":7,\"step\":1,\"sort\":1}]}"))
        {
            // A scene manager is set before the task list arrives.
            GameCenter.sceneMng = SceneMng.CreateNew();
            TaskMng mng = GameCenter.taskMng;
            GameCenter.mainPlayerMng.ApplySubData();
            Request<pt_req_task_list_d01c>(wire, p => true);
            List<TaskDataType> lists = new List<TaskDataType>();
            List<TaskInfo> updated = new List<TaskInfo>();
            mng.OnTaskListUpdate += (data, type) => lists.Add(data);
            mng.updateSingleTask += updated.Add;
            pt_task_list_d013 list = new pt_task_list_d013();
            // Task 300 is in Process at step 2. Task 7 arrives with state 3, which files it as
            // ended.
            list.tasks.Add(new task_list_info { taskid = 300, taskstep = 2, state = (byte)TaskStateType.Process });
            list.tasks.Add(new task_list_info { taskid = 7, taskstep = 1, state = 3 });
            wire.Push(list);

            // The list raises its update twice, for the started list and then for the ended list.
            Assert.Equal(new[] { TaskDataType.Started, TaskDataType.Ended }, lists.ToArray());
            Assert.Equal(2, mng.GetTaskDic(TaskType.Main)[300].Step);
            Assert.True(mng.IsTaskEnded(7, TaskType.Main));
            // Each started task has its rewards asked with action 1236, sending task id and step
            // (300 and 2).
            pt_action_two_int_d012 rewards = Request<pt_action_two_int_d012>(wire, p => p.action == 1236);
            Assert.Equal(300ul, rewards.data_One);
            Assert.Equal(2ul, rewards.data_Two);

            // Committing sends the task id and step. The task stays started until the server's
            // update arrives.
            mng.C2S_ReqCommitTask(300, 2);
            pt_finish_task_d016 commit = Request<pt_finish_task_d016>(wire, p => true);
            Assert.Equal(300u, commit.taskid);
            Assert.Equal(2, commit.taskstep);
            // An update with state 3 for task 300 raises updateSingleTask once, removes 300 from
            // the started tasks and marks it ended.
            pt_update_task_d014 done = new pt_update_task_d014();
            done.tasks.Add(new task_list_info { taskid = 300, taskstep = 2, state = 3 });
            wire.Push(done);

            Assert.Equal(300, Assert.Single(updated).ID);
            Assert.False(mng.GetTaskDic(TaskType.Main).ContainsKey(300));
            Assert.True(mng.IsTaskEnded(300, TaskType.Main));
        }
    }

    [Fact]
    public void TitlesShownByConfigAreUnlockedByTheListTakenOffAndExpireWithTheirWindow()
    {
        using (Wire wire = Enter(c => c.InitTitleRefTable(), "titles", "TitlesRefTable",
            "{\"id\":11,\"isShowTitle\":1,\"name\":\"Hero\",\"type\":1},{\"id\":12,\"isShowTitle\":1,\"name\":\"Lord\",\"type\":1},{\"id\":13,\"isShowTitle\":0}"))
        {
            TitleMng mng = GameCenter.titleMng;
            // Only rows with isShowTitle 1 get entries, so 13 is left out. These entries exist
            // before any server data arrives.
            Assert.Equal(new[] { 11, 12 }, new List<int>(mng.TitleDictionary.Keys).ToArray());
            GameCenter.mainPlayerMng.ApplySubData();
            Request<pt_action_d002>(wire, p => p.action == 8002);
            List<TitleInfo> updates = new List<TitleInfo>();
            int refreshed = 0;
            mng.UpdateTitle += updates.Add;
            mng.RefreshState += () => refreshed++;
            // Title 11 is both owned and in use. Title 12 stays not got because the list does not
            // name it.
            pt_ret_titles_e10b list = new pt_ret_titles_e10b { used = 11 };
            list.titles.Add(new title_obj { title = 11, end_time = 5000 });
            wire.Push(list);

            Assert.True(mng.TitleDictionary[11].HadGot);
            Assert.False(mng.TitleDictionary[12].HadGot);
            Assert.Equal(11, Assert.Single(updates).ID);

            // Using title 0 sends 0 with action 8001. The server's reply of title 0 clears
            // CurUseTitle and raises RefreshState.
            mng.C2S_UseTitle(0);
            Assert.Equal(0ul, Request<pt_action_int_d003>(wire, p => p.action == 8001).data);
            wire.Push(new pt_use_someone_title_e10c { title = 0 });
            Assert.Null(mng.CurUseTitle);
            Assert.Equal(1, refreshed);

            // The views are loaded before the deletion message, so the expiry notice and the title
            // window can open.
            Wire.Views("UI/TITLEEXPIRE", "UI/TITLE");
            // Deleting title 11 stores it as the expiry info, clears its HadGot and opens
            // TITLEEXPIRE showing its name "Hero".
            wire.Push(new pt_del_title_d605 { type = 11 });
            Assert.Equal(11, mng.CurExpireInfo.ID);
            Assert.False(mng.TitleDictionary[11].HadGot);
            Assert.Equal(GUIType.TITLEEXPIRE, GameCenter.uIMng.CurOpenType);
            Assert.Equal("Hero", GameObject.Find("GameCenter/UIRoot/TITLEEXPIRE/Name").GetComponent<UILabel>().text);

            // the notice's get button opens the title window on the first title got; using it shows it as the one in use
            pt_ret_titles_e10b got = new pt_ret_titles_e10b();
            got.titles.Add(new title_obj { title = 12 });
            wire.Push(got);
            Assert.True(UIHost.Click("GameCenter/UIRoot/TITLEEXPIRE/GetBtn"));
            Assert.Equal(GUIType.TITLE, GameCenter.uIMng.CurOpenType);
            Assert.True(UIHost.Click("GameCenter/UIRoot/TITLE/UseBtn"));
            Assert.Equal(12ul, Request<pt_action_int_d003>(wire, p => p.action == 8001).data);
            // The same message is pushed again with used set to 12, so the window's in-use label
            // changes to "Lord".
            got.used = 12;
            wire.Push(got);
            Assert.Equal("Lord", GameObject.Find("GameCenter/UIRoot/TITLE/Using/Name").GetComponent<UILabel>().text);
        }
    }

    [Fact]
    public void PetsFromConfigAreActivatedByLevelBandAndTheSelectedOneIsInUse()
    {
        using (Wire wire = Enter(c => c.InitPetRefTable(), "petConfig", "PetRefTable", "{\"id\":1},{\"id\":2},{\"id\":3}"))
        {
            PetMng mng = GameCenter.petMng;
            // Pet infos come from config before any server data, and they start inactive.
            Assert.False(mng.GetPetInfoById(3).IsActive);
            Request<pt_action_d002>(wire, p => p.action == 11);
            int got = 0;
            mng.OnGetPetEvent += () => got++;
            // At level 51 pet 2 is expected active and pet 3 not, although the list names all
            // three.
            pt_pet_d201 list = new pt_pet_d201 { selected_id = 2, lev = 51, exp = 100 };
            list.pets.Add(new pet_info { config_id = 1 });
            list.pets.Add(new pet_info { config_id = 2 });
            list.pets.Add(new pet_info { config_id = 3 });
            wire.Push(list);

            Assert.Equal(1, got);
            Assert.Same(mng.GetPetInfoById(2), mng.CurPetInfo);
            Assert.True(mng.GetPetInfoById(2).IsActive);
            Assert.False(mng.GetPetInfoById(3).IsActive);

            // The call sends action 12 with pet id 3 as its data.
            mng.C2S_ActivePetList(12, 3);
            Assert.Equal(3ul, Request<pt_action_int_d003>(wire, p => p.action == 12).data);
        }
    }
}
