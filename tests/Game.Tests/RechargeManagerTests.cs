/*
 * Exercises the recharge, VIP, recharge reward, random chest, rename and ranking managers against
 * the Wire. Each test builds a manager with CreateNew, drives it through its C2S_ calls and pushed
 * server messages, and checks both what was sent and the state and events the manager exposes. The
 * constructor prepares a temporary data folder, an AssetMng, the player config table and a Player,
 * in that order. Tests that need more tables write them with Table, call the matching ConfigMng
 * Init method and wait with Loaded before creating the manager. Dispose clears every GameCenter
 * slot the tests set, because GameCenter is static and shared across the Engine collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// Recharge, VIP, chest, rename and ranking managers, each made by its CreateNew and published to GameCenter as
/// MainPlayerMng.Init does, for a player logged in as LoginMng does it (the other managers left out), on the Wire.
/// </summary>
[Collection("Engine")]
public class RechargeManagerTests : IDisposable
{
    /// <summary>The main player manager with its server time, without the rest of what MainPlayerMng.Init makes</summary>
    class Player : MainPlayerMng
    {
        /// <summary>
        /// Registers S2C_GetTimeResult under message id 53814 (0xD236) in place of the rest of
        /// MainPlayerMng.Init; the guild call test pushes pt_system_time_d236 and then reads
        /// main.CurTime.
        /// </summary>
        public Player(MainPlayerInfo _info)
        {
            mainPlayerInfo = _info;
            MsgHander.Regist(53814, S2C_GetTimeResult);
        }
    }

    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own Wire, AssetMng object
    /// and player, and Dispose tears them down.
    /// </summary>
    readonly Wire wire = new Wire();
    readonly GameObject assetObj = new GameObject("AssetMng");
    /// <summary>
    /// Passed to each CreateNew that takes a player, and the source of CurTime in the cooldown
    /// test.
    /// </summary>
    readonly MainPlayerMng main;

    public RechargeManagerTests()
    {
        // Gives each instance a random folder under the temp path, set before AssetMng.Init runs.
        EngineHost.DataFolder = Path.Combine(Path.GetTempPath(), "recharge-test-" + Path.GetRandomFileName());
        assetObj.AddComponent<AssetMng>().Init();
        // The single row's id 2 matches prof 2 of the player built below, and the table is loaded
        // before that player is made.
        Table("PlayerCharConfig", "PlayerConfigRefTable", "{\"id\":2}");
        ConfigMng.Instance.InitPlayerConfigRefTable();
        Loaded();
        GameCenter.mainPlayerMng = main = new Player(new MainPlayerInfo(new pt_usr_info_b102() { prof = 2, name = "p", guild_name = "" }));
    }

    /// <summary>
    /// Nulls each manager slot a test may set, so later tests in the Engine collection, which run
    /// one at a time, do not see it.
    /// </summary>
    public void Dispose()
    {
        wire.Dispose();
        UnityEngine.Object.DestroyImmediate(assetObj);
        GameCenter.mainPlayerMng = null;
        GameCenter.rechargeMng = null;
        GameCenter.vipRechargeMng = null;
        GameCenter.rechargeRewardMng = null;
        GameCenter.randomChestMng = null;
        GameCenter.changeNameMng = null;
        GameCenter.rankingMng = null;
    }

    /// <summary>Writes a config table's data file (rows as JSON objects); ConfigMng's Init method then loads it</summary>
    static void Table(string file, string type, params string[] rows)
    {
        // Files go under Config in the persistent data path with a .unity3d extension; for example
        // Table("VIPexp", "VIPexpRefTable", row) writes
        // {"type":"VIPexpRefTable","fields":{"infoList":[row]}}, and with no rows infoList is an
        // empty array.
        string dir = Path.Combine(Application.persistentDataPath, "Config");
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, file + ".unity3d"),
            "{\"type\":\"" + type + "\",\"fields\":{\"infoList\":[" + string.Join(",", rows) + "]}}");
    }

    static void Loaded()
    {
        // Blocks until ConfigMng.Instance.Pendings reaches zero; each test calls it after an Init
        // method and before creating a manager that reads the table.
        Wire.Until(() => ConfigMng.Instance.Pendings == 0);
    }

    [Fact]
    public void PurchaseOrderGoesToTheSdkAndOnlyTheServersSuccessMarksThePackBought()
    {
        Table("ChargeConfig", "ChargeRefTable", "{\"id\":6,\"chargeAmount\":600}");
        ConfigMng.Instance.InitRechargeRefTable();
        Loaded();
        RechargeMng mng = GameCenter.rechargeMng = RechargeMng.CreateNew(main);
        int succ = 0;
        mng.OnRechargeSuccEvent = () => succ++;
        // Cleared so that the one-entry assertion below sees only this test's SDK call.
        LanreroSdkManager.Instance.Sent.Clear();

        mng.C2S_RequestRecharge(6);
        Assert.Equal(6, wire.Sent<pt_gen_order_e11e>().recharge_id);
        wire.Push(new pt_recharge_orderid_d507() { orderid = "A17" });
        Wire.Frame();

        // The SDK has the order id A17, yet the pack is not marked bought and OnRechargeSuccEvent
        // has not fired; only the pt_recharge_succ_d232 for id 6 below changes both.
        Assert.Equal(new[] { "U3dToSdk 25 6|6|A17" }, LanreroSdkManager.Instance.Sent);
        Assert.False(mng.GetRechargeDoubleById(6).IsDouble);
        Assert.Equal(0, succ);

        wire.Push(new pt_recharge_succ_d232() { recharge_id = 6 });
        Assert.True(mng.GetRechargeDoubleById(6).IsDouble);
        Assert.Equal(1, succ);
    }

    [Fact]
    public void BoughtPacksAreTheServersListAndTheLimitGiftCountsItsPurchases()
    {
        RechargeMng mng = GameCenter.rechargeMng = RechargeMng.CreateNew(main);
        int updates = 0;
        mng.OnRechargeDoubleUpdate = () => updates++;

        // Asks with action 4121; the reply's mutiple_prize 3 turns IsHaveThree on, its datas
        // become RechargeIDList, and OnRechargeDoubleUpdate fires once.
        mng.C2S_RequestRechargeIsDouble();
        Assert.Equal(4121, wire.Sent<pt_action_d002>().action);
        wire.Push(new pt_recharge_data_d233() { mutiple_prize = 3, datas = new List<recharge_list>() { new recharge_list() { recharge_id = 1 }, new recharge_list() { recharge_id = 2 } } });
        Assert.True(mng.IsHaveThree);
        Assert.Equal(new[] { 1, 2 }, mng.RechargeIDList);
        Assert.Equal(1, updates);

        // d261 gives pack 9 a count of 1. After the successes for 9 and for the already listed 1,
        // LimitNum is 2, and 9 is appended once while 1 is not repeated.
        wire.Push(new pt_recharge_package_data_d261() { recharge_id = 9, num = 1 });
        wire.Push(new pt_recharge_succ_d232() { recharge_id = 9 });
        wire.Push(new pt_recharge_succ_d232() { recharge_id = 1 });
        Assert.Equal(2, mng.LimitNum);
        Assert.Equal(new[] { 1, 2, 9 }, mng.RechargeIDList);

        // A later d233 replaces the earlier state: mutiple_prize 2 turns IsHaveThree off, and the
        // absent datas leave RechargeIDList empty.
        wire.Push(new pt_recharge_data_d233() { mutiple_prize = 2 });
        Assert.False(mng.IsHaveThree);
        Assert.Empty(mng.RechargeIDList);
    }

    [Fact]
    public void RechargeRedBagShowsAndIsGrabbedById()
    {
        RechargeMng mng = GameCenter.rechargeMng = RechargeMng.CreateNew(main);
        int shown = 0;
        mng.OnRechargeRedBagEvent = () => shown++;

        // One push sets HasChargeRedBag and the name and fires the event once; its id 31 is what
        // the grab sends with action 4122.
        wire.Push(new pt_recharge_red_packet_d42d() { recharge_red_id = 31, recharge_red_name = "Ann" });
        Assert.True(mng.HasChargeRedBag);
        Assert.Equal("Ann", mng.RechargeRedName);
        Assert.Equal(1, shown);

        mng.C2S_ReqRechargeRedBag(mng.RechargeRedId);
        pt_action_int_d003 grab = wire.Sent<pt_action_int_d003>();
        Assert.Equal(4122, grab.action);
        Assert.Equal(31UL, grab.data);
    }

    [Fact]
    public void VipLevelsComeFromTheTableAndClaimedLevelsFromTheServer()
    {
        Table("VIPexp", "VIPexpRefTable", "{\"level\":1,\"vipexp\":10}", "{\"level\":2,\"vipexp\":50}", "{\"level\":3,\"vipexp\":90}");
        ConfigMng.Instance.InitVipRefTable();
        Loaded();
        VipRechargeMng mng = GameCenter.vipRechargeMng = VipRechargeMng.CreateNew(main);
        int infos = 0, claims = 0;
        mng.OnVipRewardInfoEvent = () => infos++;
        mng.OnVIPReceiveSuccUpdate = () => claims++;
        // The level list comes from the table alone, before any server message.
        Assert.Equal(new[] { 1, 2, 3 }, mng.vipChargeList.ConvertAll(x => x.Level));

        mng.C2S_RequestVip();
        Assert.Equal(4111, wire.Sent<pt_action_d002>().action);
        // Claimed levels are the server's list, and OnVipRewardInfoEvent fires once for it.
        wire.Push(new pt_vip_rewards_d149() { vip_rewards_list = new List<vip_rewards_list>() { new vip_rewards_list() { vip_rewards_id = 1 } } });
        Assert.Equal(new[] { 1 }, mng.vipIDList);
        Assert.Equal(1, infos);

        // Index 2 is level 3 in table order. The claim sends action 4112 with that level, and d150
        // appends 3 to vipIDList, sets VipReceiveID and fires OnVIPReceiveSuccUpdate once.
        mng.C2S_RequestReceiveVIPReward(mng.vipChargeList[2]);
        pt_action_int_d003 ask = wire.Sent<pt_action_int_d003>();
        Assert.Equal(4112, ask.action);
        Assert.Equal(3UL, ask.data);
        wire.Push(new pt_vip_succeed_d150() { vip_succeed_id = 3 });
        Assert.Equal(new[] { 1, 3 }, mng.vipIDList);
        Assert.Equal(3, mng.VipReceiveID);
        Assert.Equal(1, claims);
    }

    [Fact]
    public void ActivityRewardsShowRedWhenOpenReachedAndNotClaimed()
    {
        Table("chargeLoginRewardConfig", "ChargeLoginRedRewardRefTable", "{\"id\":1,\"day\":1}", "{\"id\":2,\"day\":3}", "{\"id\":3,\"day\":5}");
        ConfigMng.Instance.InitRechargeLoginRefTable();
        Loaded();
        RechargeRewardMng mng = GameCenter.rechargeRewardMng = RechargeRewardMng.CreateNew(main);
        int infos = 0, received = 0;
        mng.OnRechargeRewardEvent = () => infos++;
        mng.OnReceiveEvent = () => received++;
        byte sort = (byte)ChargeRewardType.ChargeLoginReward;

        // With state 0, a reach of 5 lights nothing. With state 1 and reach 3, ids 1 and 2 (days 1
        // and 3) are red and id 3 (day 5) is not, so UpdateFirstRewardCanGet gives 1. Each e11c
        // fires OnRechargeRewardEvent, hence 2.
        wire.Push(new pt_ret_charge_active_e11c() { sort = sort, state = 0, reach = 5 });
        Assert.Empty(mng.LoginRedPoint);
        wire.Push(new pt_ret_charge_active_e11c() { sort = sort, state = 1, reach = 3 });
        Assert.Equal(new[] { 1, 2 }, mng.LoginRedPoint);
        Assert.Equal(1, mng.UpdateFirstRewardCanGet(ChargeRewardType.ChargeLoginReward));
        Assert.Equal(2, infos);

        // The claim sends 4135 with the sort and id 1. e11d for reward 1 drops it from
        // LoginRedPoint, leaving 2 as the first claimable, and fires OnReceiveEvent once.
        mng.C2S_AskGetRedReward(mng.chargeLoginRedList[0]);
        pt_action_two_int_d012 ask = wire.Sent<pt_action_two_int_d012>();
        Assert.Equal(4135, ask.action);
        Assert.Equal(new[] { (ulong)ChargeRewardType.ChargeLoginReward, 1UL }, new[] { ask.data_One, ask.data_Two });
        wire.Push(new pt_update_charge_active_e11d() { sort = sort, reward = 1 });
        Assert.Equal(new[] { 2 }, mng.LoginRedPoint);
        Assert.Equal(2, mng.UpdateFirstRewardCanGet(ChargeRewardType.ChargeLoginReward));
        Assert.Equal(1, received);
    }

    [Fact]
    public void DailyTierNeeds300DiamondsTodayWhileContinuousTiersNeedTheirDays()
    {
        Table("rechargeDaysReward", "RechargeDaysRewardRefTable", "{\"id\":1,\"rechargeDays\":1}", "{\"id\":2,\"rechargeDays\":2}", "{\"id\":3,\"rechargeDays\":3}");
        ConfigMng.Instance.InitRechargeDaysRewardRefTable();
        Loaded();
        RechargeRewardMng mng = GameCenter.rechargeRewardMng = RechargeRewardMng.CreateNew(main);

        // Row 1 is the daily tier, judged by today's amount: 299 lights nothing and 300 lights it.
        // A continuous reach of 2 days lights row 2 but not row 3 (3 days), and row 1 stays out of
        // the continuous list.
        wire.Push(new pt_ret_charge_active_e11c() { sort = (byte)ChargeRewardType.DaysCharge, state = 1, reach = 299 });
        wire.Push(new pt_ret_charge_active_e11c() { sort = (byte)ChargeRewardType.ContinueReward, state = 1, reach = 2 });
        Assert.Empty(mng.DayRedPoint);
        Assert.Equal(new[] { 2 }, mng.ContinueRedPoint);

        wire.Push(new pt_ret_charge_active_e11c() { sort = (byte)ChargeRewardType.DaysCharge, state = 1, reach = 300 });
        Assert.Equal(new[] { 1 }, mng.DayRedPoint);
    }

    [Fact]
    public void SingleRechargeTierIsRedWhileReachedMoreThanPickedAndAClaimAsksForTheCountsAgain()
    {
        RechargeRewardMng mng = GameCenter.rechargeRewardMng = RechargeRewardMng.CreateNew(main);
        int red = 0;
        mng.GMchargeRedPiontEvent = () => red++;

        // Only 300 ends up red: 60 has as many picks as gets, and 600, though got 3 times, has
        // already reached its max_times of 1 in picks.
        wire.Push(new pt_single_recharge_info_d302()
        {
            singles = new List<single_des>()
            {
                new single_des() { type = 60, max_times = 2, get_times = 1, pick_times = 1 },
                new single_des() { type = 300, max_times = 2, get_times = 2, pick_times = 1 },
                new single_des() { type = 600, max_times = 1, get_times = 3, pick_times = 1 },
            }
        });
        Assert.Equal(new[] { 300 }, mng.SingleRedPoint);
        Assert.Equal(2, mng.UpdateRewardCanGet(GmRechargeType.SingleRecharge));
        // The d302 push fires GMchargeRedPiontEvent once.
        Assert.Equal(1, red);

        // The claim sends 4141 with the tier; the server's d307 for it makes the manager ask for
        // all the counts again with action 4136.
        mng.C2S_RequestReceiveSingleReward(300, null);
        pt_action_int_d003 claim = wire.Sent<pt_action_int_d003>();
        Assert.Equal(new[] { 4141UL, 300UL }, new[] { (ulong)claim.action, claim.data });
        wire.Push(new pt_picked_single_recharge_d307() { type = 300 });
        Assert.Equal(4136, wire.Sent<pt_action_d002>().action);
    }

    [Fact]
    public void WheelSlotsAreBigWheelFirstInIdOrderAndADrawStopsEachWheelOnItsLastHit()
    {
        RandomChestMng mng = GameCenter.randomChestMng = RandomChestMng.CreateNew(main);
        int draws = 0;
        mng.GetPlayCircleDataEvent = () => draws++;
        List<turning_wheel_config_list> slots = new List<turning_wheel_config_list>();
        // Slots arrive interleaved and in falling id order: 207, 107, 206, 106 and so on.
        for (uint i = 0; i < 8; i++)
        {
            slots.Add(new turning_wheel_config_list() { config_id = 200 + (7 - i), wheelType = 2 });
            slots.Add(new turning_wheel_config_list() { config_id = 100 + (7 - i), wheelType = 1 });
        }
        wire.Push(new pt_turning_wheel_config_d25f() { data = slots });
        // NewRewardIDList is sorted: wheelType 1 (100 to 107) fills indexes 0 to 7 in rising id
        // order, then wheelType 2 (200 to 207) fills 8 to 15.
        Assert.Equal(new[] { 100, 101, 107, 200, 207 }, new[] { mng.NewRewardIDList[0].id, mng.NewRewardIDList[1].id, mng.NewRewardIDList[7].id, mng.NewRewardIDList[8].id, mng.NewRewardIDList[15].id });

        mng.C2S_AskPlayCircle(10);
        pt_action_int_d003 ask = wire.Sent<pt_action_int_d003>();
        Assert.Equal(new[] { 4165UL, 10UL }, new[] { (ulong)ask.action, ask.data });
        // For hits 106, 202 and 103, the last wheelType 1 hit is 103, index 3 in its wheel, and
        // the last wheelType 2 hit is 202, index 2. The reply fires GetPlayCircleDataEvent once.
        wire.Push(new pt_ret_wheel_info_e128() { pool = 500, ids = new List<id_list>() { new id_list() { id = 106 }, new id_list() { id = 202 }, new id_list() { id = 103 } } });
        Assert.Equal(1, draws);
        Assert.Equal(3, mng.BigCircleLastSelect());
        Assert.Equal(2, mng.SmallCircleLastSelect());
        Assert.True(mng.IsCanStartSmallCricle());

        // A reply without ids only updates the pool: no event fires and rewardIDList keeps the
        // last draw's ids. A later draw with only a wheelType 1 hit makes IsCanStartSmallCricle
        // false.
        wire.Push(new pt_ret_wheel_info_e128() { pool = 700 });
        Assert.Equal(700, mng.CurJackPotCount);
        Assert.Equal(1, draws);
        Assert.Equal(new[] { 106, 202, 103 }, mng.rewardIDList);
        wire.Push(new pt_ret_wheel_info_e128() { pool = 700, ids = new List<id_list>() { new id_list() { id = 105 } } });
        Assert.False(mng.IsCanStartSmallCricle());
    }

    [Fact]
    public void RenameSendsTheNameAndItsSuccessClosesTheRenameWindow()
    {
        // Writes a minimal CHANGENAME view holding only a GUIBase, then unloads unused assets
        // before the window is opened from it.
        Directory.CreateDirectory(Path.Combine(Application.dataPath, "Resources", "UI"));
        File.WriteAllText(Path.Combine(Application.dataPath, "Resources", "UI", "CHANGENAME.json"),
            "{\"name\":\"CHANGENAME\",\"components\":[{\"type\":\"GUIBase\"}]}");
        Resources.UnloadUnusedAssets();
        ChangeNameMng mng = GameCenter.changeNameMng = ChangeNameMng.CreateNew();
        int done = 0;
        mng.OnChangeNameSucceed = () => done++;
        GameCenter.uIMng.SwitchToUI(GUIType.CHANGENAME);
        GUIBase wnd = GameCenter.uIMng.GetGui<GUIBase>("CHANGENAME");
        Assert.NotNull(wnd);

        // The name is sent with action 4101; the success push closes the open rename window and
        // fires OnChangeNameSucceed once.
        mng.C2S_NameRequire("新名字");
        pt_action_string_d004 ask = wire.Sent<pt_action_string_d004>();
        Assert.Equal(4101, ask.action);
        Assert.Equal("新名字", ask.data);
        wire.Push(new pt_update_name_succeed_d175());
        Assert.False(wnd.IsOpen);
        Assert.Equal(1, done);
    }

    [Fact]
    public void GuildCallSendsTheIdAndStartsTheCooldownAtServerTime()
    {
        ChangeNameMng mng = GameCenter.changeNameMng = ChangeNameMng.CreateNew();
        // The server time is pushed before the call; SynchroTime, where the cooldown starts, must
        // lie between that pushed time and the player's CurTime.
        wire.Push(new pt_system_time_d236() { time = 1700000000 });

        mng.C2S_RequestUseItemCall(7);
        pt_action_int_d003 call = wire.Sent<pt_action_int_d003>();
        Assert.Equal(new[] { 4102UL, 7UL }, new[] { (ulong)call.action, call.data });
        Assert.InRange(mng.SynchroTime, 1700000000, main.CurTime);
    }

    [Fact]
    public void RankBoardKeepsServerOrderAsRanksSplitsByCampAndIsKeptPerType()
    {
        RankingMng mng = GameCenter.rankingMng = RankingMng.CreateNew();
        List<RankingInfo> shown = null;
        mng.OnRankUpdate = x => shown = x;

        // Asks with 4151, passing the board type as data.
        mng.C2S_RequestRankDate(NewRankType.LEVTOTAL);
        pt_action_int_d003 ask = wire.Sent<pt_action_int_d003>();
        Assert.Equal(new[] { 4151UL, (ulong)NewRankType.LEVTOTAL }, new[] { (ulong)ask.action, ask.data });
        wire.Push(new pt_ranklist_d120()
        {
            type = (uint)NewRankType.LEVTOTAL,
            my_rank = 2,
            ranks = new List<pt_ranklist_d120.rank_info>()
            {
                new pt_ranklist_d120.rank_info() { uid = 11, name = "a", camp = 1, lev = 90, other_name = "" },
                new pt_ranklist_d120.rank_info() { uid = 12, name = "b", camp = 2, lev = 80, other_name = "" },
                new pt_ranklist_d120.rank_info() { uid = 13, name = "c", camp = 1, lev = 70, other_name = "" },
            }
        });
        // OnRankUpdate receives curRankList itself. Rank follows the server's order 1, 2, 3, and
        // the rows split by camp: camp 1 gives 11 and 13, camp 2 gives 12.
        Assert.Same(mng.curRankList, shown);
        Assert.Equal(2, mng.MyRanking);
        Assert.Equal(new[] { 1, 2, 3 }, shown.ConvertAll(x => x.Rank));
        Assert.Equal(new[] { 11UL, 13UL }, mng.curOneRankList.ConvertAll(x => x.RankID));
        Assert.Equal(new[] { 12UL }, mng.curTwoRankList.ConvertAll(x => x.RankID));

        // An empty FIGHTTOTAL board empties curRankList, while newRankDic still holds the three
        // LEVTOTAL rows, so boards are kept per type.
        wire.Push(new pt_ranklist_d120() { type = (uint)NewRankType.FIGHTTOTAL });
        Assert.Empty(mng.curRankList);
        Assert.Equal(3, mng.newRankDic[NewRankType.LEVTOTAL].Count);
    }
}
