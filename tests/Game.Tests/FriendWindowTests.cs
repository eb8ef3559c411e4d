using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The friends window (GUIType.FRIEND) opened from its view: it asks for friends and enemies, shows the praise counts
/// the friend list brings with a row a friend, adds by name from any tab, and a list that grew brings it back to the friends tab;
/// the enemy tab lists the enemies with a row each, and the delete button removes the selected one.
/// </summary>
[Collection("Engine")]
public class FriendWindowTests
{
    const string Wnd = "GameCenter/UIRoot/FRIEND/";

    [Fact]
    public void FriendWindowShowsPraisesAddsByNameAndGoesBackToFriendsWhenOneIsAdded()
    {
        using (Wire wire = JobTests.Enter())
        {
            Wire.Views("UI/FRIEND", "GUI/Friend_pane/Single_friend_p11");

            // opened as the menu's friend button does; the window asks for friend scenes and enemies
            GameCenter.uIMng.SwitchToUI(GUIType.FRIEND, GUIType.MENU);
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)MyFriendActionType.AskFriendsScene);
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)MyFriendActionType.AskForEnemyInfo);
            MyFriendsWnd wnd = GameCenter.uIMng.GetGui<MyFriendsWnd>();
            wire.Push(new pt_friends_info_d107 { friends_info = { new friends_info { uid = 5, name = "five" } }, by_thumb_up = 4, thumb_up = 3 });
            Assert.Equal("[b]4", wnd.myselfPraiseNum.text);
            Assert.Equal("[b]7", wnd.praiseRemainderNum.text);
            System.Func<string> rows = () => string.Join(",", wnd.friendgrid.GetChildList().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<MyFriendItem>().personname.text));
            Assert.Equal("[f2c875]five", rows());

            // on the enemies tab a typed name is still searched for as a friend
            Assert.True(UIHost.Click(Wnd + "EnemyTab"));
            Assert.True(wnd.enemyObj.activeSelf && !wnd.friendObj.activeSelf);
            Assert.True(UIHost.Type(Wnd + "AddInput", "Bob"));
            Assert.True(UIHost.Click(Wnd + "AddBtn"));
            Assert.Equal("Bob", JobTests.Request<pt_action_string_d004>(wire, p => p.action == (int)MyFriendActionType.AskForAddSearchFriend).data);
            Assert.Equal("", wnd.addInput.value);

            // the server adds Bob: the window goes back to the friends tab with the new praise counts
            wire.Push(new pt_friends_info_d107 { friends_info = { new friends_info { uid = 5, name = "five" }, new friends_info { uid = 6, name = "Bob" } }, by_thumb_up = 4, thumb_up = 4 });
            Assert.True(wnd.friendToggle.value && wnd.friendObj.activeSelf && !wnd.enemyObj.activeSelf);
            Assert.Equal("[b]6", wnd.praiseRemainderNum.text);
            Assert.Equal("[f2c875]five,[f2c875]Bob", rows());
        }
    }

    [Fact]
    public void EnemyTabListsTheEnemiesAndDeletesTheSelectedOne()
    {
        using (Wire wire = JobTests.Enter())
        {
            Wire.Views("UI/FRIEND", "GUI/Friend_pane/Single_enemy_p11", "UI/MESSAGE");
            GameCenter.uIMng.SwitchToUI(GUIType.FRIEND, GUIType.MENU);
            MyFriendsWnd wnd = GameCenter.uIMng.GetGui<MyFriendsWnd>();
            wire.Push(new pt_friends_info_d107 { enemy_info = { new enemy_info { uid = 21, name = "Low", lev = 30, prof = 1, state = 1 }, new enemy_info { uid = 22, name = "High", lev = 40, prof = 1, camp = 2, state = 1 } } });
            Assert.True(UIHost.Click(Wnd + "EnemyTab"));
            MyFriendSingle[] rows = wnd.enemygrid.GetChildList().Select(t => t.GetComponent<MyFriendSingle>()).ToArray();
            Assert.Equal(new[] { "[95d8e8]High", "[f2c875]Low" }, rows.Select(r => r.personname.text));

            // the selected enemy is deleted once confirmed
            Assert.True(UIHost.Click(rows[0].gameObject));
            Assert.True(UIHost.Click(Wnd + "DelBtn"));
            Wire.Frame();
            Assert.True(UIHost.Click("GameCenter/UIRoot/MESSAGE/YesBtn"));
            Assert.Equal(22ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)MyFriendActionType.AskForDelRevenge).data);
        }
    }

    [Fact]
    public void DeleteOnTheEnemyTabAfterAFriendWasSelectedAsksNothing()
    {
        using (Wire wire = JobTests.Enter())
        {
            Wire.Views("UI/FRIEND", "GUI/Friend_pane/Single_friend_p11", "GUI/Friend_pane/Single_enemy_p11", "UI/MESSAGE");
            GameCenter.uIMng.SwitchToUI(GUIType.FRIEND, GUIType.MENU);
            MyFriendsWnd wnd = GameCenter.uIMng.GetGui<MyFriendsWnd>();
            wire.Push(new pt_friends_info_d107 { friends_info = { new friends_info { uid = 5, name = "five" } }, enemy_info = { new enemy_info { uid = 22, name = "High", lev = 40, prof = 1, state = 1 } } });
            Assert.True(UIHost.Click(wnd.friendgrid.GetChildList()[0].GetComponent<MyFriendItem>().friendsObj));

            // the friend selected on the friends tab is no delete target on the enemy tab: no confirm opens
            Assert.True(UIHost.Click(Wnd + "EnemyTab"));
            Assert.True(UIHost.Click(Wnd + "DelBtn"));
            Wire.Frame();
            Assert.False(UIHost.Click("GameCenter/UIRoot/MESSAGE/YesBtn"));
        }
    }
}
