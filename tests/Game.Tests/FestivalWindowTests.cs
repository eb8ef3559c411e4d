using System.Linq;
using st.net.NetBase;
using Xunit;

/// <summary>
/// The festival login page (GUIType.FESTIVAL) opened as the Celebration button does, on the festival the server
/// pushed: a reached tier not yet claimed shows its claim button, which claims the tier by its type (d003 4147).
/// </summary>
[Collection("Engine")]
public class FestivalWindowTests
{
    [Fact]
    public void AReachedTierClaimsByItsType()
    {
        using (Wire wire = JobTests.Enter())
        {
            Wire.Views("UI/FESTIVAL");
            wire.Push(new pt_loginact_info_d30c { startTime = 1, endTime = (uint)TimeStamp.TimeNowToInt() + 3600, loginDays = 3, loginacts = { new loginact_des { type = 3 } } });
            GameCenter.uIMng.SwitchToUI(GUIType.FESTIVAL);
            ExchangeFestivalUI tier = GameCenter.uIMng.GetGui<FestivalLoginSubWnd>().grid.GetChildList().Single().GetComponent<ExchangeFestivalUI>();

            Assert.True(UIHost.Click(tier.receiveBtn));
            Assert.Equal(3ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 4147).data);
        }
    }
}
