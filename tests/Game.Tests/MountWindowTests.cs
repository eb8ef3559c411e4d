using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The mount window (GUIType.MOUNT) opened from its view as the menu's mount button does: its feed page shows the mount
/// MountMng holds with its feed item, count and level, and the pieces it wears from the mount-equipment table; the feed button
/// asks the server to feed one item, and the experience sent back redraws the page.
/// </summary>
[Collection("Engine")]
public class MountWindowTests
{
    [Fact]
    public void MountWindowShowsTheMountAndFeedingAsksTheServerAndRedraws()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitMountRefTable(); c.InitEquipmentRefTable(); c.InitMountEqRefTable(); },
            "MOUNT", "MountRefTable", "{\"mountId\":1,\"mountName\":\"Pony\",\"feedID\":3001,\"explain\":100,\"propList\":[{\"tag\":101,\"value\":10}]},"
                + "{\"mountId\":2,\"mountName\":\"Horse\",\"feedID\":3001,\"explain\":200,\"propList\":[{\"tag\":101,\"value\":20}]}",
            "ItemConfig", "EquipmentRefTable", "{\"id\":3001,\"name\":\"Hay\",\"max\":99},{\"id\":6201,\"name\":\"Saddle\",\"max\":1}",
            "monutequipment", "MountequipRefTable", "{\"id\":101,\"itemID\":6201,\"mountequipPropList\":[{\"tag\":101,\"value\":50}]}"))
        {
            Wire.Views("UI/MOUNT", "GUI/Item_icon/Item_icon_p11");
            GameCenter.spawner = wire.Root.AddComponent<Spawner>(); // as GameCenter's awake state makes it; the feed page returns its item cell on destroy
            // feeding needs a player above the mount's level and the feed item in the bag
            GameCenter.mainPlayerMng.MainPlayerInfo.UpdateBaseValue(ActorBaseTag.Level, 5);
            wire.Push(new pt_item_info_d007 { bag_lev = 1, item_list = { new item_des { id = 11, type = 3001, num = 5, pos = 1 } } });
            wire.Push(new pt_ret_ride_info_e111 { ride_id = 7, ride_type = 1, exp = 30, eq1 = 101, eq2 = 101, eq3 = 101, eq4 = 101, eq5 = 101, eq6 = 101 });

            GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, GUIType.MENU);
            MountFeedWnd feed = (MountFeedWnd)GameCenter.uIMng.GetGui<MountWnd>().subWndArray[0];
            Assert.True(feed.gameObject.activeSelf);
            Assert.Equal("[b]Pony", feed.nameLab.text);
            Assert.Equal("[b]30/100", feed.expLab.text);
            Assert.Equal("[b]Hay [b][EECA34FF]5[-][B7D3DDFF]/1[-] [b]1", feed.feedItemLab.text + " " + feed.foodNum.text + " " + feed.levelLab.text);
            // each of the six pieces adds its 50 % of the mount's own attack: 10 + 6 * 5
            Assert.Equal(6, GameCenter.mountMng.CurMountInfo.EqDic.Count);
            Assert.Equal(40, GameCenter.mountMng.CurMountInfo.PropDic[ActorPropertyTag.ATK].before);

            Assert.True(UIHost.Click("GameCenter/UIRoot/MOUNT/Feed/FeedBtn"));
            Assert.Equal(1ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)MountAction.FEEDMOUNT).data);
            wire.Push(new pt_ret_ride_prop_e112 { propertys = { new property_list { propertyId = (uint)MountPropChangeType.EXP, propertyVal = 40 } } });
            Assert.Equal("[b]40/100", feed.expLab.text);
            // the mount rises to the next config id: its table row (keyed by mount id) gives the name and the exp cap
            wire.Push(new pt_ret_ride_prop_e112 { propertys = { new property_list { propertyId = (uint)MountPropChangeType.ID, propertyVal = 2 },
                new property_list { propertyId = (uint)MountPropChangeType.EXP, propertyVal = 0 } } });
            Assert.Equal("[b]Horse", feed.nameLab.text);
            Assert.Equal("[b]0/200", feed.expLab.text);
            Assert.Equal("[b]2", feed.levelLab.text);
        }
    }

    [Fact]
    public void TheFeedPageOpensWithNoMount()
    {
        using (Wire wire = JobTests.Enter(c => c.InitMountRefTable(), "MOUNT", "MountRefTable", "{\"mountId\":1,\"mountName\":\"Pony\",\"feedID\":3001,\"explain\":100}"))
        {
            Wire.Views("UI/MOUNT", "GUI/Item_icon/Item_icon_p11");
            GameCenter.spawner = wire.Root.AddComponent<Spawner>();
            // no ride info has come: the manager holds no mount, and the feed page opens empty
            GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, GUIType.MENU);
            MountFeedWnd feed = (MountFeedWnd)GameCenter.uIMng.GetGui<MountWnd>().subWndArray[0];
            Assert.True(feed.gameObject.activeSelf);
        }
    }
}
