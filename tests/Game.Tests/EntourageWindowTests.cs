using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The entourage window (GUIType.ENTOURAGE_MAIN) opened as the menu's entourage button does: it asks for the entourage list,
/// shows the list the server sends (owned ones with their level, others with the souls they need), selects the first; with an exp
/// item held its add-exp button shows and, the hero being above the player's level, says so (message 375); its
/// fight button sends EntourageMng's fight request; the reply that puts it in the fight swaps fight for cancel. The brief page
/// counts the soul stones the player holds (the Wolf's needSoulId item as a resource); with the player above the Wolf the add-exp
/// panel shows the exp items 5015-5017 and its first use button feeds one (d012), whose replies redraw the count and the level.
/// </summary>
[Collection("Engine")]
public class EntourageWindowTests
{
    const string Wnd = "GameCenter/UIRoot/ENTOURAGE_MAIN/";

    [Fact]
    public void EntourageWindowShowsTheListAndTheFightButtonSendsTheFightRequest()
    {
        using (Wire wire = JobTests.Enter(c => { Wire.Tables("Entourage", "ItemConfig", "paraConfig"); c.InitEntourageRefTable(); c.InitEquipmentRefTable(); c.InitParaRefTable(); c.InitPlayerExpRefTable(); },
            "playerExpConfig", "PlayerExpRefTable", string.Join(",", Enumerable.Range(0, 10).Select(l => "{\"level\":" + l + ",\"exp\":100}"))))
        {
            Wire.Views("UI/ENTOURAGE_MAIN", "GUI/Mercenary/Single_headShot_p11");
            // 4 of the Wolf's soul stones: its soul item (needSoulId 9101) counts as the resource 9001
            GameCenter.mainPlayerMng.MainPlayerInfo.ChangeValue(new property { sort = (uint)AttrType.basic, type = 9001, data = 4 });

            GameCenter.uIMng.SwitchToUI(GUIType.ENTOURAGE_MAIN, GUIType.MENU);
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)EntourageActionType.ASKALL);
            wire.Push(new pt_entourage_list_d010 { entourage_list = {
                new entourage_list { etype = 3 },
                new entourage_list { etype = 2, lev = 5, estar = 1, fightType = (byte)FightType.GET } } });
            NewEntourageWnd wnd = GameCenter.uIMng.GetGui<NewEntourageWnd>();
            Assert.Equal("[b]5,[b]0/10", string.Join(",", wnd.uiFather.GetChildList().Select(t => t.GetComponent<NewEntourageItem>())
                .Select(i => i.lvObj.activeSelf ? i.lvLab.text : i.stoneNumLab.text)));
            Assert.Equal("[b]战狼", wnd.nameLab.text);
            Assert.Equal("[b]4/10", GameObject.Find(Wnd + "Brief/StoneNum").GetComponent<UILabel>().text);
            Assert.True(wnd.fightBtn.gameObject.activeSelf && !wnd.cancelFightBtn.gameObject.activeSelf);
            // no soul links; the Wolf's 0 souls are short of star 1's need (paraConfig 4): no star-up tip
            Assert.Equal("[b][94E1F5FF]0[-]/[13ef13]0[-]", wnd.linkLab.text);
            Assert.False(wnd.briefTip.activeSelf);

            wire.Push(new pt_item_info_d007 { bag_lev = 1, item_list = { new item_des { id = 31, type = 5015, num = 3, pos = 1 } } });
            Assert.True(UIHost.Click(Wnd + "AddExpBtn"));
            Assert.Equal(375, GameCenter.messageMng.PopClientMsg().messID);

            Assert.True(UIHost.Click(Wnd + "FightBtn"));
            Assert.Equal(2ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)EntourageActionType.ASKTOFIGHT).data);
            wire.Push(new pt_entourage_info_d011 { eType = 2, fightType = 2, lev = 5, eStar = 1 });
            Assert.True(!wnd.fightBtn.gameObject.activeSelf && wnd.cancelFightBtn.gameObject.activeSelf);

            // the player at level 10, above the Wolf: the add-exp panel's cells are the exp items 5015-5017, and feeding
            // one (Use1) asks for entourage 2 and item 5015; the reply's bag count and level redraw the panel
            GameCenter.mainPlayerMng.MainPlayerInfo.ChangeValue(new property { sort = (uint)AttrType.basic, type = (uint)ActorBaseTag.Level, data = 10 });
            Assert.True(UIHost.Click(Wnd + "AddExpBtn"));
            System.Func<string> panel = () => wnd.expLevelLab.text + "," + wnd.addExpItems[0].itemCount.text.Trim();
            Assert.Equal("[b]LV.5,[ffffff]3", panel());
            Assert.Equal(new[] { "英雄经验丹", "中级英雄经验丹", "高级英雄经验丹" }, wnd.addExpItems.Select(i => i.itemName.text.Substring("[A4E66F]".Length)));
            Assert.True(UIHost.Click(Wnd + "AddExp/Use1"));
            pt_action_two_int_d012 feed = JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == (int)EntourageActionType.ENTOURAGEADDEXP);
            Assert.Equal(new[] { 2ul, 5015ul }, new[] { feed.data_One, feed.data_Two });
            wire.Push(new pt_item_chg_d008 { item_list = { new item_des { id = 31, type = 5015, num = 2, pos = 1 } } });
            wire.Push(new pt_entourage_info_d011 { eType = 2, fightType = 2, lev = 6, eStar = 1 });
            Assert.Equal("[b]LV.6,[ffffff]2", panel());

            Assert.True(UIHost.Click(Wnd + "CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<NewEntourageWnd>());
        }
    }

    [Fact]
    public void AStarUpOfAListedEntourageIsTakenWithItsPropertyGains()
    {
        using (Wire wire = JobTests.Enter(c => { Wire.Tables("Entourage"); c.InitEntourageRefTable(); }))
        {
            // the Wolf as the list gives it: star 1, no properties
            wire.Push(new pt_entourage_list_d010 { entourage_list = { new entourage_list { etype = 2, lev = 5, estar = 1, fightType = (byte)FightType.GET } } });
            EntourageInfo wolf = GameCenter.entourageMng.GetEntourageInfoById(2);
            System.Collections.Generic.List<ProperSinger> gains = null;
            wolf.OnStarUpdate += (list, from, to, show) => gains = list;
            // star 2 with its new attack (tag 101): the gain counts from 0
            wire.Push(new pt_entourage_info_d011 { eType = 2, fightType = 2, lev = 5, eStar = 2, property_list = { new property_list { propertyId = 101, propertyVal = 50 } } });
            Assert.Equal(2, wolf.CurStarNum);
            Assert.Equal("101:0>50", string.Join(",", gains.Select(g => (int)g.tag + ":" + g.before + ">" + g.after)));
        }
    }

    [Fact]
    public void TheBriefPageFollowsTheEntourageSelectedWhileItIsOpen()
    {
        using (Wire wire = JobTests.Enter(c => { Wire.Tables("Entourage"); c.InitEntourageRefTable(); }))
        {
            Wire.Views("UI/ENTOURAGE_MAIN", "GUI/Mercenary/Single_headShot_p11");
            GameCenter.uIMng.SwitchToUI(GUIType.ENTOURAGE_MAIN, GUIType.MENU);
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)EntourageActionType.ASKALL);
            wire.Push(new pt_entourage_list_d010 { entourage_list = {
                new entourage_list { etype = 3 },
                new entourage_list { etype = 2, lev = 5, estar = 1, fightType = (byte)FightType.GET } } });
            NewEntourageWnd wnd = GameCenter.uIMng.GetGui<NewEntourageWnd>();

            // the brief page shows the Wolf; picking the Bear in the list moves the page's handlers to the Bear
            Assert.True(UIHost.Click(wnd.uiFather.GetChildList()[1].gameObject));
            EntourageInfo bear = GameCenter.entourageMng.GetEntourageInfoById(3);
            Assert.Contains(bear.OnStateUpdata.GetInvocationList(), d => ReferenceEquals(d.Target, wnd.briefWnd));
            Assert.Equal("[b]" + bear.EntourageDes, wnd.briefWnd.storyLab.text);
        }
    }

    [Fact]
    public void SoulStonesOfAnEntourageNotYetOwnedCountAgainstTen()
    {
        using (Wire wire = JobTests.Enter(c => { Wire.Tables("Entourage", "ItemConfig"); c.InitEntourageRefTable(); c.InitEquipmentRefTable(); }))
        {
            Wire.Views("UI/ENTOURAGE_MAIN", "GUI/Mercenary/Single_headShot_p11");
            GameCenter.uIMng.SwitchToUI(GUIType.ENTOURAGE_MAIN, GUIType.MENU);
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)EntourageActionType.ASKALL);
            wire.Push(new pt_entourage_list_d010 { entourage_list = { new entourage_list { etype = 2 } } });
            Assert.Equal("[b]0/10", GameObject.Find(Wnd + "Brief/StoneNum").GetComponent<UILabel>().text);

            // 4 of the Wolf's soul stones come while its brief page is open
            GameCenter.mainPlayerMng.MainPlayerInfo.ChangeValue(new property { sort = (uint)AttrType.basic, type = 9001, data = 4 });
            Assert.Equal("[b]4/10", GameObject.Find(Wnd + "Brief/StoneNum").GetComponent<UILabel>().text);
        }
    }

    [Fact]
    public void TheSoulLinkPageOpensWithNoEntourage()
    {
        using (Wire wire = JobTests.Enter(c => { Wire.Tables("Entourage", "soulLink"); c.InitEntourageRefTable(); c.InitSoulLinkRefTable(); }))
        {
            Wire.Views("UI/ENTOURAGE_MAIN", "GUI/Mercenary/Single_headShot_p11");
            GameCenter.uIMng.SwitchToUI(GUIType.ENTOURAGE_MAIN, GUIType.MENU);
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)EntourageActionType.ASKALL);
            wire.Push(new pt_entourage_list_d010());

            // no hero to show: the page says none fights, and its handlers are bound (the link event redraws it)
            Assert.True(UIHost.Click(Wnd + "SoulLinkTab"));
            SoulLinkWnd page = GameCenter.uIMng.GetGui<NewEntourageWnd>().soullinkWnd;
            Assert.True(page.gameObject.activeSelf);
            Assert.True(page.noFightGo.activeSelf && !page.FightGo.activeSelf);
            Assert.Contains(GameCenter.entourageMng.OnSoulLinkEvent.GetInvocationList(), d => ReferenceEquals(d.Target, page));
        }
    }
}
