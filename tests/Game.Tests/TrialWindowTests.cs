using System.IO;
using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The trial window (GUIType.TRIALS) opened from its view: clicking an open trial shows it in the difficulty sub-window, whose buttons enter it,
/// a trial above the player's level takes no click; an open row shows its free entries used.
/// </summary>
[Collection("Engine")]
public class TrialWindowTests
{
    const string Wnd = "GameCenter/UIRoot/TRIALS/";

    [Fact]
    public void ClickingAnOpenTrialShowsItsDifficultiesAndALockedOneStaysShut()
    {
        using (Wire wire = JobTests.Enter(c => c.InitTrialsGroupRefTable(), "trialsGroup", "TrialsRefTable",
            "{\"trialId\":1,\"trialName\":\"Exp\",\"openLevel\":0,\"intoNum\":2,\"dungeonId\":300001},{\"trialId\":2,\"trialName\":\"Gold\",\"openLevel\":1}"))
        {
            Wire.Views("UI/TRIALS");

            // the entered player is level 0; opened as the hang-up window's trial button does, rows drawn from the free-entry reply
            GameCenter.uIMng.SwitchToUI(GUIType.TRIALS);
            JobTests.Request<pt_action_d002>(wire, p => p.action == 4017);
            pt_ret_trials_info_e115 info = new pt_ret_trials_info_e115();
            info.trials.Add(new trial_nums { trialid = 1, num = 1 });
            info.trials.Add(new trial_nums { trialid = 2 });
            wire.Push(info);
            TrialItemWnd diff = GameCenter.uIMng.GetGui<TrialFarmMainWnd>().trialDiffWnd;

            Assert.False(UIHost.Click(Wnd + "Trial2"));
            Assert.False(diff.gameObject.activeSelf);
            Assert.True(UIHost.Click(Wnd + "Trial1"));
            Assert.True(diff.gameObject.activeSelf);
            Assert.Equal("Exp", diff.nameLab.text);
            Assert.Equal("([DC5839FF]1[F0E0C8FF]/2)", GameObject.Find(Wnd + "Trial1/IntoNum").GetComponent<UILabel>().text);
            // the second difficulty enters the trial's dungeon
            Assert.True(UIHost.Click(Wnd + "Diff/DiffBtn2"));
            JobTests.Request<pt_action_two_int_d012>(wire, p => p.action == 4014 && p.data_One == 300001 && p.data_Two == 2);
        }
    }
}
