/*
 * Tests the message window end to end. A fresh data folder gets a hand-written server-message
 * table, which ConfigMng loads. The MESSAGE window is generated, and DevilTeamMng's abandon check
 * queues a confirm. The test checks the confirm's text, its held callback and the action sent when
 * Yes is clicked. A pushed server error is then looked up by id in the same table and shown with
 * its placeholder filled from the error's data.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The message window (GUIType.MESSAGE) shows what MessageInstanceMng queues; a confirm's Yes runs its callback.
/// </summary>
[Collection("Engine")]
public class MessageTests
{
    /// <summary>
    /// Path prefix of the generated message window in the scene; the label and Yes button are found
    /// under it.
    /// </summary>
    const string Wnd = "GameCenter/UIRoot/MESSAGE/";

    [Fact]
    public void ConfirmShowsItsTextAndYesRunsTheCallbackAndServerErrorsShowTheirMessage()
    {
        // the repository's message view and a message table with the devil-match confirm
        EngineHost.DataFolder = Path.Combine(Path.GetTempPath(), "message-" + Path.GetRandomFileName());
        Wire.Views("UI/MESSAGE");
        Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Config"));
        // Two rows are used: 1039 gives the confirm text, and 7 is the error template whose #0# is
        // filled from the error's first data entry.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "Config", "serverMSG.unity3d"),
            "{\"type\":\"ServerMSGRefTable\",\"fields\":{\"infoList\":[{\"id\":1039,\"refData\":{\"messStr\":\"放弃魔族匹配?\"}},{\"id\":7,\"refData\":{\"messStr\":\"#0#不足\"}}]}}");
        using (Wire wire = new Wire())
        {
            // The asset loader sits under the wire's root so the config file above can be loaded
            // through it.
            GameObject assetObj = new GameObject("AssetLoad");
            assetObj.transform.parent = wire.Root.transform;
            assetObj.AddComponent<AssetMng>().Init();
            GameCenter.messageMng = MessageInstanceMng.CreateNew();
            ConfigMng.Instance.InitServerMSGRefTable();
            // Table loading ends over frames, so waiting for no pendings keeps lookups from
            // running before the rows exist.
            Wire.Until(() => ConfigMng.Instance.Pendings == 0);
            GameCenter.uIMng.GenGUI(GUIType.MESSAGE, true);
            DevilTeamMng devil = DevilTeamMng.CreateNew();
            // With match state 1, IsAbandonDevilMatch asks for confirmation and returns true, and
            // the callback is held until Yes is clicked.
            devil.curDevilMatchState = 1;
            bool abandoned = false;

            Assert.True(devil.IsAbandonDevilMatch(() => abandoned = true));
            // The queued message reaches the window's label only after a frame.
            Wire.Frame();
            Assert.Equal("放弃魔族匹配?", GameObject.Find(Wnd + "Label").GetComponent<UILabel>().text);
            Assert.False(abandoned);
            // Earlier requests are dropped so Sent returns the one the Yes click produces.
            wire.DropSent();
            Assert.True(UIHost.Click(Wnd + "YesBtn"));
            Assert.True(abandoned);
            Assert.Equal(1440, wire.Sent<pt_action_d002>().action);
            Assert.Null(GameObject.Find(Wnd + "YesBtn"));

            // a server error shows its message with the server's words
            wire.Push(new st.net.NetBase.pt_error_info_d001 { error = 7, msg = { new st.net.NetBase.normal_info { data = "金币" } } });
            Wire.Frame();
            Assert.Equal("金币不足", GameObject.Find(Wnd + "Label").GetComponent<UILabel>().text);
        }
    }
}
