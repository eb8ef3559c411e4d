using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The message centre (GUIType.MESSAGEBEHAVIOR) opened as the main screen's behavior button does: the level-up
/// boasts the server's level changes file show a page each, and a page's go button runs its jump behaviour.
/// </summary>
[Collection("Engine")]
public class MessageBehaviorWindowTests
{
    const string Wnd = "GameCenter/UIRoot/MESSAGEBEHAVIOR/";

    [Fact]
    public void LevelUpsShowAsPagesAndGoOpensTheJumpWindowAndClearsThePagesRead()
    {
        using (Wire wire = JobTests.Enter(c => { c.InitPlayerExpRefTable(); c.InitServerMSGRefTable(); c.InitBehaviorRefTable(); },
            "playerExpConfig", "PlayerExpRefTable", "{\"level\":0},{\"level\":1,\"alertMsg\":7},{\"level\":2,\"alertMsg\":8}",
            "serverMSG", "ServerMSGRefTable", "{\"id\":7,\"refData\":{\"messStr\":\"Lv1\"}},{\"id\":8,\"refData\":{\"messStr\":\"Lv2\"}}",
            "behavior", "BehaviorRefTable", "{\"id\":7,\"type\":3,\"sysId1\":" + (int)GUIType.TRIALS + "}"))
        {
            Wire.Views("UI/MESSAGEBEHAVIOR", "UI/TRIALS");
            GameCenter.sceneMng = SceneMng.CreateNew();
            wire.Push(new pt_update_base_d01d { uid = 1000, property_list = {
                new property { sort = (uint)AttrType.basic, type = (uint)ActorBaseTag.Level, data = 1 },
                new property { sort = (uint)AttrType.basic, type = (uint)ActorBaseTag.Level, data = 2 } } });

            GameCenter.uIMng.SwitchToUI(GUIType.MESSAGEBEHAVIOR);
            MessageBehaviorWnd wnd = GameCenter.uIMng.GetGui<MessageBehaviorWnd>();
            Assert.Equal(new[] { "1/2", "Lv1" }, new[] { wnd.numLab.text, wnd.textLab.text });
            Assert.False(wnd.leftBtn.activeSelf);
            Assert.True(UIHost.Click(Wnd + "RightBtn"));
            Assert.Equal(new[] { "2/2", "Lv2" }, new[] { wnd.numLab.text, wnd.textLab.text });
            Assert.False(wnd.rightBtn.activeSelf);
            Assert.True(UIHost.Click(Wnd + "LeftBtn"));
            wire.DropSent();

            // page 1 jumps to the trial window (which asks its free entries); both pages were read, so both go
            Assert.True(UIHost.Click(Wnd + "GoBtn"));
            JobTests.Request<pt_action_d002>(wire, p => p.action == 4017);
            Assert.True(GameCenter.uIMng.GetGui<TrialFarmMainWnd>().IsOpen);
            Assert.False(wnd.IsOpen);
            Assert.Empty(GameCenter.messageMng.MessageBehaviorDic);
        }
    }
}
