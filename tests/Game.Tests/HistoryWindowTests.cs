using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The friend history window (GUIType.HISTORYITEMS) opened as the main screen's history button does: it lists who
/// praised me, its row buttons send add-friend and praise, and a friend-list reply redraws the open rows.
/// </summary>
[Collection("Engine")]
public class HistoryWindowTests
{
    static who_thump_up_list Who(ulong _uid, string _name, uint _lev)
    {
        return new who_thump_up_list { by_uid = _uid, by_name = _name, by_lev = _lev };
    }

    [Fact]
    public void HistoryWindowListsPraisersAddsAndPraisesAndFollowsTheFriendList()
    {
        using (Wire wire = JobTests.Enter())
        {
            Wire.Views("UI/HISTORYITEMS");
            wire.Push(new pt_who_thump_up_by_me_d332 { who_thump_up = { Who(7, "Ann", 5), Who(8, "Bob", 9) } });

            GameCenter.uIMng.SwitchToUI(GUIType.HISTORYITEMS);
            JobTests.Request<pt_action_d002>(wire, p => p.action == (int)MyFriendActionType.AskForFriends);
            HistoryItemsWnd wnd = GameCenter.uIMng.GetGui<HistoryItemsWnd>();
            HistorySingle[] rows = wnd.historygrid.GetChildList().Select(t => t.GetComponent<HistorySingle>()).ToArray();
            Assert.Equal("[b]Bob,[b]Ann", string.Join(",", rows.Select(r => r.personName.text)));
            Assert.True(rows[0].addBtn.activeSelf && rows[1].addBtn.activeSelf);

            // add Bob; the friend list that comes back hides his add button and his praise goes straight out
            Assert.True(UIHost.Click(rows[0].addBtn));
            Assert.Equal(8ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)MyFriendActionType.AskForAddFriend).data);
            wire.Push(new pt_friends_info_d107 { friends_info = { new friends_info { uid = 8, name = "Bob" } } });
            Assert.True(!rows[0].addBtn.activeSelf && rows[1].addBtn.activeSelf);
            Assert.True(UIHost.Click(rows[0].pariseBtn));
            Assert.Equal(8ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == (int)MyFriendActionType.AskForPraise).data);

            Assert.True(UIHost.Click("GameCenter/UIRoot/HISTORYITEMS/CloseBtn"));
            Assert.Null(GameCenter.uIMng.GetGui<HistoryItemsWnd>());
        }
    }
}
