using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The mount window (GUIType.MOUNT) opened from its view as the menu's mount button does: its feed page shows the mount
/// MountMng holds, the feed button asks the server to feed one item, and the experience sent back redraws the page.
/// </summary>
[Collection("Engine")]
public class MountWindowTests
{
    [Fact]
    public void MountWindowShowsTheMountAndFeedingAsksTheServerAndRedraws()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitMountRefTable(); c.InitEquipmentRefTable(); },
            "MOUNT", "MountRefTable", "{\"mountId\":1,\"mountName\":\"Pony\",\"feedID\":3001,\"explain\":100},{\"mountId\":2,\"mountName\":\"Horse\",\"feedID\":3001,\"explain\":200}",
            "ItemConfig", "EquipmentRefTable", "{\"id\":3001,\"max\":99}"))
        {
            Wire.Views("UI/MOUNT");
            GameCenter.spawner = wire.Root.AddComponent<Spawner>(); // as GameCenter's awake state makes it; the feed page returns its item cell on destroy
            // feeding needs a player above the mount's level and the feed item in the bag
            GameCenter.mainPlayerMng.MainPlayerInfo.UpdateBaseValue(ActorBaseTag.Level, 5);
            wire.Push(new pt_item_info_d007 { bag_lev = 1, item_list = { new item_des { id = 11, type = 3001, num = 5, pos = 1 } } });
            wire.Push(new pt_ret_ride_info_e111 { ride_id = 7, ride_type = 1, exp = 30 });

            GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, GUIType.MENU);
            MountFeedWnd feed = (MountFeedWnd)GameCenter.uIMng.GetGui<MountWnd>().subWndArray[0];
            Assert.True(feed.gameObject.activeSelf);
            Assert.Equal("[b]Pony", feed.nameLab.text);
            Assert.Equal("[b]30/100", feed.expLab.text);

            Assert.True(UIHost.Click("GameCenter/UIRoot/MOUNT/Feed/FeedBtn"));
            Assert.Equal(1ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)MountAction.FEEDMOUNT).data);
            wire.Push(new pt_ret_ride_prop_e112 { propertys = { new property_list { propertyId = (uint)MountPropChangeType.EXP, propertyVal = 40 } } });
            Assert.Equal("[b]40/100", feed.expLab.text);
            // the mount rises to the next config id: its table row (keyed by mount id) gives the name and the exp cap
            wire.Push(new pt_ret_ride_prop_e112 { propertys = { new property_list { propertyId = (uint)MountPropChangeType.ID, propertyVal = 2 },
                new property_list { propertyId = (uint)MountPropChangeType.EXP, propertyVal = 0 } } });
            Assert.Equal("[b]Horse", feed.nameLab.text);
            Assert.Equal("[b]0/200", feed.expLab.text);
        }
    }
}
