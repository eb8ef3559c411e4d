/*
 * Runs more single-subsystem tests on JobTests.Enter and JobTests.Request, plus one that drives
 * GameCenter's private NetUpdate by reflection to check ping timing and disconnection. Each test
 * pushes server messages into the Wire, checks the manager's fields and events, and reads the
 * client's requests in the order they were sent. The ping test builds its own Wire without Enter.
 * It swaps GameCenter.loginMng for a new one and puts the old one back in finally, because
 * GameCenter statics are shared across the "Engine" collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// More jobs, one test each, entered as JobTests enters the game (JobTests.Enter / JobTests.Request).
/// </summary>
[Collection("Engine")]
public class JobTests2
{
    [Fact]
    public void NetUpdatePingsMeasuresTheAnswerAndClosesTheConnectionAtTheFifthMissedPing()
    {
        // Saved so the finally block can restore it even when an assertion fails.
        LoginMng before = GameCenter.loginMng;
        using (Wire wire = new Wire())
        {
            try
            {
                GameCenter.loginMng = LoginMng.CreateNew();
                GameCenter game = GameCenter.instance;
                // NetUpdate is non-public, so it is fetched by reflection and invoked with true on
                // each frame.
                MethodInfo netUpdate = typeof(GameCenter).GetMethod("NetUpdate", BindingFlags.Instance | BindingFlags.NonPublic);
                // One test frame is one NetUpdate call followed by one 0.033 s engine frame.
                Action frame = () =>
                {
                    netUpdate.Invoke(game, new object[] { true });
                    EngineHost.RunFrame(0.033f);
                };
                // Up to 151 frames, about 5 s of frame time, are run until the first ping is
                // recorded. Exactly one ping should be pending, and it should be on the wire.
                for (int i = 0; i < 151 && game.PingListNum.Count == 0; i++) frame();
                Assert.Single(game.PingListNum);
                wire.Sent<pt_ping_a10a>();

                // the server answers over the socket: the count clears and the delay is smoothed
                Stream server = (Stream)typeof(Wire).GetField("stream", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(wire);
                // The Wire's private stream is the server side of the socket. Writing a packed
                // ping there delivers the answer as if from the server.
                byte[] answer = MyProtocol.Pack(new pt_ping_a10a());
                server.Write(answer, 0, answer.Length);
                // The 2 ms sleeps give the socket time to deliver between frames, for up to 500
                // frames.
                for (int i = 0; i < 500 && game.PingListNum.Count > 0; i++)
                {
                    System.Threading.Thread.Sleep(2);
                    frame();
                }
                Assert.Empty(game.PingListNum);
                // The new delay is a starting 10 weighted four to one against the measured
                // PingTime. For example, a PingTime of 35 gives (40 + 35) / 5 = 15.
                Assert.Equal((10 * 4 + game.PingTime) / 5, game.NetDelayTime);

                // no more answers: once 2 s late a ping goes every 30th frame; the fifth unanswered one closes the connection
                List<int> pings = new List<int>();
                // Each frame records the frame number taken before it, whenever the pending-ping
                // count grew during that frame. The loop runs until the connection closes, or for
                // at most 2000 frames.
                for (int i = 0; i < 2000 && NetCenter.Connected; i++)
                {
                    int count = game.PingListNum.Count, at = Time.frameCount;
                    frame();
                    if (game.PingListNum.Count > count) pings.Add(at);
                }
                Assert.False(NetCenter.Connected);
                // The connection is expected to close with exactly five pings unanswered.
                Assert.Equal(5, game.PingListNum.Count);
                Assert.Equal(5, pings.Count);
                for (int i = 1; i < pings.Count; i++)
                {
                    // Every ping after the first falls on a frame number divisible by 30.
                    // Consecutive pings are between 1 and 91 frames apart.
                    Assert.Equal(0, pings[i] % 30);
                    Assert.InRange(pings[i] - pings[i - 1], 1, 91);
                }
            }
            finally
            {
                GameCenter.loginMng = before;
            }
        }
    }

    [Fact]
    public void RecastSendsTheLockedAttributesAndTakesEachRolledResultWhole()
    {
        using (Wire wire = JobTests.Enter())
        {
            InventoryMng mng = GameCenter.inventoryMng;
            int got = 0;
            mng.GetRecast += () => got++;
            // Item 12 is sent with attributes 1 and 3 in its property list.
            mng.C2S_AskRecast(12, new List<uint> { 1, 3 });
            pt_item_recoin_d116 ask = JobTests.Request<pt_item_recoin_d116>(wire, p => true);
            Assert.Equal(12, ask.item_id);
            Assert.Equal(new uint[] { 1, 3 }, ask.item_prop_list.ToArray());

            pt_item_recoin_return_d117 rolled = new pt_item_recoin_return_d117();
            rolled.item_prop_list.AddRange(new uint[] { 5, 6, 7 });
            // Each result replaces the list whole. After [5, 6, 7] and then [8], RecastList is
            // [8], and GetRecast has been raised twice.
            wire.Push(rolled);
            pt_item_recoin_return_d117 again = new pt_item_recoin_return_d117();
            again.item_prop_list.Add(8);
            wire.Push(again);
            Assert.Equal(2, got);
            Assert.Equal(new[] { 8 }, mng.RecastList.ToArray());

            // Confirming sends action 1051 with the item id.
            mng.C2S_SureRecast(12);
            Assert.Equal(12ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 1051).data);
        }
    }

    [Fact]
    public void GemsComeWithTheSubDataSocketsFillByPartAndSeatAndAGemIsInlaid()
    {
        using (Wire wire = JobTests.Enter())
        {
            GemMng mng = GameCenter.gemMng;
            // ApplySubData sends the gem request, action 1022.
            GameCenter.mainPlayerMng.ApplySubData();
            JobTests.Request<pt_action_d002>(wire, p => p.action == 1022);
            int gems = 0, sockets = 0;
            mng.OnUpdateGem += () => gems++;
            mng.OnGetGemIntoInfo += () => sockets++;
            pt_return_gem_update_d103 list = new pt_return_gem_update_d103();
            list.gem_list.Add(new other_gem_list { gem_id = 3, gem_lev = 2 });
            list.gem_list.Add(new other_gem_list { gem_id = 4, gem_lev = 0 });
            wire.Push(list);
            Assert.Equal(1, gems);
            Assert.Equal(2, mng.GemDictionary[3].LV);
            // Gem 3 at level 2 counts as open. Gem 4 at level 0 and gem 9, which is not in the
            // list, do not.
            Assert.True(mng.JugeAdvanceGemIsOpen(new GemInfo(3)));
            Assert.False(mng.JugeAdvanceGemIsOpen(new GemInfo(4)));
            Assert.False(mng.JugeAdvanceGemIsOpen(new GemInfo(9)));

            mng.C2S_GetGemPartInfo(1);
            Assert.Equal(1ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 4026).data);
            // Sockets are keyed first by part, then by seat. Part 1 holds seats 1 and 2, and seat
            // 2 holds gem 32.
            pt_equ_gem_info_d511 part = new pt_equ_gem_info_d511();
            part.equ_gem_list.Add(new equ_gem_list { equ_part = 1, gemid = 31, seat = 1 });
            part.equ_gem_list.Add(new equ_gem_list { equ_part = 1, gemid = 32, seat = 2 });
            wire.Push(part);
            Assert.Equal(1, sockets);
            Assert.Equal(32, mng.GemIntoDic[1][2].GemIntoData);
            Assert.Equal(2, mng.GemIntoDic[1].Count);

            // Inlaying sends part, seat and gem id as three separate fields: 1, 3 and 33.
            mng.C2S_ReqIntoGem(1, 3, 33);
            pt_req_equ_gem_update_d512 inlay = JobTests.Request<pt_req_equ_gem_update_d512>(wire, p => true);
            Assert.Equal(new uint[] { 1, 3, 33 }, new[] { inlay.part, inlay.seat, inlay.gemid });
            // Unloading sends part and seat as the two values of action 4027.
            mng.C2S_UnlodGem(1, 2);
            pt_action_two_int_d012 unload = JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == 4027);
            Assert.Equal(new ulong[] { 1, 2 }, new[] { unload.data_One, unload.data_Two });
        }
    }

    [Fact]
    public void MallAsksTheMysteryStoreReplacesAStoreByIdBuysAndKeepsOneMysteryItemAType()
    {
        using (Wire wire = JobTests.Enter())
        {
            MallMng mng = GameCenter.mallMng;
            // Enter alone makes the mall ask for the mystery store.
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)RequestType.MysteryStoreData);
            List<int> refreshed = new List<int>();
            mng.OnRefreshMallEvent += refreshed.Add;
            pt_store_info_d033 store = new pt_store_info_d033 { store_id = 2, fresh_times = 1 };
            store.cell_list.Add(new store_cell_info { cell_id = 7, config_id = 100 });
            store.cell_list.Add(new store_cell_info { cell_id = 8, config_id = 101 });
            wire.Push(store);
            // A second message for store 2 replaces its cells whole, leaving only cell 9, and sets
            // freshTimes to 2. The refresh event fires once per message, carrying the store id.
            pt_store_info_d033 fresh = new pt_store_info_d033 { store_id = 2, fresh_times = 2 };
            fresh.cell_list.Add(new store_cell_info { cell_id = 9, config_id = 102 });
            wire.Push(fresh);
            Assert.Equal(new[] { 2, 2 }, refreshed.ToArray());
            Assert.Equal(2, mng.CurMallID);
            MallMngData data = mng.GetMallDicByMallId(2);
            Assert.Equal(2, data.freshTimes);
            Assert.Equal(9u, Assert.Single(data.mallCellDic).Value.cell_id);

            // Buying sends store id, cell id and count: 2, 9 and 3.
            mng.C2S_BuyItem(2, 9, 3);
            pt_store_buy_d034 buy = JobTests.Request<pt_store_buy_d034>(wire, p => true);
            Assert.Equal(new uint[] { 2, 9, 3 }, new[] { buy.store_id, buy.cell_id, buy.buy_num });

            int mystery = 0;
            mng.OnAdventureStoreUpdate += () => mystery++;
            // Both entries of item type 5 collapse to one, keeping the first one's count of 1, so
            // the counts come out [1, 4]. FreshTimes takes the finish time, 600.
            pt_mystery_store_data_d413 items = new pt_mystery_store_data_d413 { mystery_store_finish_time = 600 };
            items.mystery_store_item_list.Add(new mystery_store_item_list { item_type = 5, item_num = 1 });
            items.mystery_store_item_list.Add(new mystery_store_item_list { item_type = 5, item_num = 2 });
            items.mystery_store_item_list.Add(new mystery_store_item_list { item_type = 6, item_num = 4 });
            wire.Push(items);
            Assert.Equal(1, mystery);
            Assert.Equal(600, mng.FreshTimes);
            Assert.Equal(new[] { 1, 4 }, mng.AdventureMallList.ConvertAll(i => i.ItemNum).ToArray());
        }
    }

    [Fact]
    public void MarketSearchesDropsSoldOutListingsShelvesThenAsksOwnGoodsAndBuys()
    {
        using (Wire wire = JobTests.Enter())
        {
            MarketMng mng = GameCenter.marketMng;
            int shop = 0, mine = 0;
            mng.OnAutionShopUpdate += () => shop++;
            mng.OnMyGoodsUpdate += () => mine++;
            // The four arguments map to sort, color, pages and order_by, in that order.
            mng.C2S_ReqAutionItem(1, 4, 0, 2);
            pt_req_auction_shop_d42b search = JobTests.Request<pt_req_auction_shop_d42b>(wire, p => true);
            Assert.Equal(new uint[] { 1, 4, 0, 2 }, new[] { search.sort, search.color, search.pages, search.order_by });
            pt_auction_shop_d429 listings = new pt_auction_shop_d429();
            listings.auction_shop_list.Add(new auction_shop_list { shop_id = 1, item_type = 1001, item_num = 2, item_unitPrice = 50 });
            listings.auction_shop_list.Add(new auction_shop_list { shop_id = 2, item_type = 1001, item_num = 1, item_unitPrice = 60 });
            wire.Push(listings);
            // Listings merge by shop_id: shop 1 arriving with count 0 is removed, while shop 2
            // stays even though this message omits it.
            pt_auction_shop_d429 soldOut = new pt_auction_shop_d429();
            soldOut.auction_shop_list.Add(new auction_shop_list { shop_id = 1, item_type = 1001, item_num = 0 });
            wire.Push(soldOut);
            Assert.Equal(2, shop);
            Assert.Equal(new object[] { 2 }, new List<object>(mng.AutionShopDic.Keys).ToArray());

            // Shelving sends item id, count and unit price. The client then asks for its own
            // goods, which the next Request expects.
            mng.C2S_ReqShelves(11, 2, 70);
            pt_item_auction_d428 shelve = JobTests.Request<pt_item_auction_d428>(wire, p => true);
            Assert.Equal(new uint[] { 11, 2, 70 }, new[] { shelve.item_id, shelve.item_num, shelve.item_unitPrice });
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)RequestType.ReqGetMyGoods);
            pt_putaway_data_d42a goods = new pt_putaway_data_d42a();
            goods.putaway_data_info.Add(new putaway_data_list { shop_id = 9, item_type = 1001, item_num = 2, item_unitPrice = 70 });
            wire.Push(goods);
            Assert.Equal(1, mine);
            Assert.True(mng.MyGoodsDic.ContainsKey(9));

            // Buying sends the listing's shop id and the count.
            mng.C2S_ReqBuyGoods(2, 1);
            pt_action_two_int_d012 buy = JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == (int)RequestType.ReqBuyGoods);
            Assert.Equal(new ulong[] { 2, 1 }, new[] { buy.data_One, buy.data_Two });
        }
    }

    [Fact]
    public void SevenDayLoginAsksItsStateMarksClaimedAndReachableDaysAndTakesAClaim()
    {
        using (Wire wire = JobTests.Enter(c => c.InitDailyRewardRefTable(), "dailyReward", "DailyRewardRefTable",
            "{\"day\":1},{\"day\":2},{\"day\":3}"))
        {
            CommonRewardMng mng = GameCenter.commonRewardMng;
            // Enter alone sends action 1071 with the seven-day reward type as its data.
            JobTests.Request<pt_action_int_d003>(wire, p => p.action == 1071 && p.data == (ulong)RewardSystemType.SevenDaysReward);
            int got = 0;
            SevenDaysRewardInfo claimed = null;
            mng.OnGetSevenDaysDate += () => got++;
            mng.GetSevenDaysSuccessEvent += i => claimed = i;
            // With state 2 and day 1 in the received list, day 1 is claimed, day 2 can be claimed
            // and day 3 cannot.
            pt_rewards_return_d122 state = new pt_rewards_return_d122 { rewards_type = (uint)RewardSystemType.SevenDaysReward, rewards_state = 2 };
            state.rewards_receive_list.Add(new pt_rewards_return_d122.rewards_receive { rewards_id = 1 });
            wire.Push(state);
            Assert.Equal(1, got);
            Assert.Equal(2, mng.CurLoginSevenDays);
            Assert.Equal(new[] { RewardState.IsGoted, RewardState.CanGet, RewardState.CannotGet },
                mng.sevenDaysInfoList.ConvertAll(i => i.rewardState).ToArray());

            mng.C2S_AskGetSevenDaysReward(2);
            Assert.Equal(2ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 1070).data);
            // A success entry carrying the seven-day type and day 2 raises the success event with
            // day 2's info, now claimed.
            pt_receive_rewards_succeed_d121 success = new pt_receive_rewards_succeed_d121();
            success.get_success_list.Add(new get_success_list { success_action = (ulong)RewardSystemType.SevenDaysReward, success_data = 2 });
            wire.Push(success);
            Assert.Equal(2, claimed.Days);
            Assert.Equal(RewardState.IsGoted, claimed.rewardState);
        }
    }

    [Fact]
    public void BoxingClubTakesItsFloorsPicksAFirstRewardSweepsAndResets()
    {
        using (Wire wire = JobTests.Enter())
        {
            BoxingClubMng mng = GameCenter.boxingClubMng;
            mng.C2S_GetClimbTowerData();
            JobTests.Request<pt_action_d002>(wire, p => p.action == 70);
            int got = 0, swept = 0, reset = 0;
            mng.OnGetBoxClubInfo += () => got++;
            mng.OnBoxClubSweep += () => swept++;
            mng.OnBoxClubReset += () => reset++;
            // curr_tower 4 yields CurrentTower 5. Floor 3's can-pick first reward turns the reward
            // dot on.
            pt_climb_tower_data_d252 data = new pt_climb_tower_data_d252 { curr_tower = 4, max_tower = 6, times = 2 };
            data.rewards.Add(new climb_tower_first_reward { tower_id = 3, stat = (uint)CLIMB_TOWER_FIRST_REWARD_STAT.CLIMB_TOWER_CAN_PICK });
            wire.Push(data);
            Assert.Equal(1, got);
            Assert.Equal(5, mng.BoxClubInfo.CurrentTower);
            Assert.True(mng.BoxClubInfo.GetRewardDot());

            // An empty equipment list still sends action 71 with floor 3. The floor 3 reply turns
            // the dot off.
            mng.C2S_ClimbTowerFirstReward(3, new List<EquipmentInfo>());
            Assert.Equal(3ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 71).data);
            wire.Push(new pt_climb_tower_first_reward_d255 { tower_id = 3 });
            Assert.False(mng.BoxClubInfo.GetRewardDot());

            mng.C2S_ClimbTowerSweep();
            JobTests.Request<pt_action_d002>(wire, p => p.action == 74);
            // A sweep reply for tower 6 raises the sweep event and sets CurrentTower to 7.
            wire.Push(new pt_climb_tower_fast_d254 { tower_id = 6 });
            Assert.Equal(1, swept);
            Assert.Equal(7, mng.BoxClubInfo.CurrentTower);

            // A reset puts CurrentTower back to 1, and Times goes from 2 to 1.
            wire.Push(new pt_climb_tower_reset_d253());
            Assert.Equal(1, reset);
            Assert.Equal(1, mng.BoxClubInfo.CurrentTower);
            Assert.Equal(1, mng.BoxClubInfo.Times);
        }
    }

    [Fact]
    public void EscortTakesTheRewardLevelShowsTheAlongPanelFollowsTheCartAndOpensTheFinishWindow()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitParaRefTable(); c.InitPlayerExpRefTable(); }, "playerExpConfig", "PlayerExpRefTable", "{\"level\":0,\"exp\":100}",
            "paraConfig", "ParaConfigRefTable", "{\"id\":2,\"val\":30},{\"id\":3,\"val\":5},{\"id\":13,\"val\":10},{\"id\":14,\"val\":10},{\"id\":1077,\"des\":\"19:00\"},{\"id\":1078,\"des\":\"19:30\"}"))
        {
            DartMng mng = GameCenter.dartMng;
            int lev = 0, hidden = 0;
            float height = -1;
            mng.OnGetDartRewardLevEvent += () => lev++;
            mng.OnGetDartPosEvent += y => height = y;
            mng.OnGetHideDartUIEvent += () => hidden++;
            // The refresh request is action 134. A reward-level reply of 3 is stored and raises
            // its event once.
            mng.C2S_ReqRefreshDartCar();
            JobTests.Request<pt_action_d002>(wire, p => p.action == 134);
            wire.Push(new pt_escort_reward_lev_d27c { lev = 3 });
            Assert.Equal(1, lev);
            Assert.Equal(3, mng.curRewardLev);

            // the main screen's along-escort panel (MAINFIGHT/DartAlong) shows the server's state; its go button asks the cart's place
            Wire.Views("UI/MAINFIGHT");
            // The scene manager, game stage and dummy main player are set up before MAINFIGHT
            // opens.
            GameCenter.sceneMng = SceneMng.CreateNew();
            GameCenter.curGameStage = wire.Root.AddComponent<GameStage>(); // the main screen opens in a scene
            MainPlayer.CreateDummy(GameCenter.mainPlayerMng.MainPlayerInfo).transform.parent = wire.Root.transform;
            GameCenter.uIMng.SwitchToUI(GUIType.MAINFIGHT, GUIType.NONE);
            // Car info with num 1 shows the panel with reward count "2/3".
            wire.Push(new pt_escort_car_info_d288 { num = 1, time = 600, x = 7 });
            DartAlongUI along = GameCenter.uIMng.GetGui<MainFightWnd>().dartAlongUI;
            Assert.True(along.gameObject.activeSelf);
            Assert.Equal("2/3", along.rewardNum.text);
            // The go button sends action 147. The position reply stores x and z with y set to 0,
            // and passes y (2) to the position event.
            Assert.True(UIHost.Click("GameCenter/UIRoot/MAINFIGHT/DartAlong/GoToBtn"));
            JobTests.Request<pt_action_d002>(wire, p => p.action == 147);
            wire.Push(new pt_escort_car_pos_d289 { x = 10, y = 2, z = 20 });
            Assert.Equal(new Vector3(10, 0, 20), mng.newDartPos);
            Assert.Equal(2f, height);

            // the finish window (view DARTACTFINSH): protected carts on its protected label, destroyed ones on the other
            Wire.Views("UI/DARTACTFINSH", "GUI/Item_icon/Item_icon_p11");
            // A spawner is set before the finish message arrives.
            GameCenter.spawner = wire.Root.AddComponent<Spawner>();
            // Two protected and one destroyed cart fill the two labels. The one reward item gives
            // one icon and raises the hide event once.
            pt_escort_reward_d27d finish = new pt_escort_reward_d27d { succ_num = 2, destroy_num = 1 };
            finish.items.Add(new item_list { item_id = 1001, item_num = 2 });
            wire.Push(finish);
            Assert.Single(mng.finishGetItem);
            Assert.Equal(1, hidden);
            DartFinishWnd wnd = GameCenter.uIMng.GetGui<DartFinishWnd>();
            Assert.Equal(new[] { "2", "1" }, new[] { wnd.protectedCar.text, wnd.killDartCar.text });
            Assert.Single(wnd.itemGrid.GetComponentsInChildren<ItemUI>());
            // The sure button closes the finish window.
            Assert.True(UIHost.Click("GameCenter/UIRoot/DARTACTFINSH/SureBtn"));
            Assert.False(wnd.IsOpen);
            // The main screen, the dummy player and the stage are torn down and the statics
            // cleared, so later tests in the collection do not see them.
            GameCenter.uIMng.HideGUI(GUIType.MAINFIGHT);
            UnityEngine.Object.DestroyImmediate(GameCenter.curMainPlayer.gameObject);
            GameCenter.curMainPlayer = null;
            GameCenter.curGameStage = null;
        }
    }
}
