using st.net.NetBase;
using UnityEngine;
using Xunit;

/// <summary>
/// The chapter window (GUIType.CHAPTER, ChapterWnd) opened as the task panel's chapter button does once the server has named
/// the current chapter: it shows the chapter's text and the progress of its condition; with the condition met its reward
/// button asks for the reward.
/// </summary>
[Collection("Engine")]
public class ChapterWindowTests
{
    [Fact]
    public void TheCurrentChapterShowsItsProgressAndItsRewardIsAskedForOnceMet()
    {
        using (Wire wire = JobTests.Enter(c => c.InitChapterRefTable(), "ChapterConfig", "ChapterRefTable",
            "{\"id\":1,\"chapName\":\"Dawn\",\"chapTaskName\":\"Hunt\",\"chapRewardItem\":{\"eid\":0,\"count\":0},\"maxConditionNum\":[5],\"chapTaskDes\":[\"Kill wolves\"]}"))
        {
            Wire.Views("UI/CHAPTER");
            wire.Push(new pt_chapter_info_d502 { chapterid = 1, chapt_num = { 5 } });
            GameCenter.uIMng.SwitchToUI(GUIType.CHAPTER);
            ChapterWnd wnd = GameCenter.uIMng.GetGui<ChapterWnd>();
            Assert.Equal(new[] { "Dawn", "Hunt", "Kill wolves", "5/5" }, new[] { wnd.chapName.text, wnd.taskName.text, wnd.taskConditonLabel[0].text, wnd.taskConditionNum[0].text });
            Assert.True(wnd.getRewardBtn.gameObject.activeSelf && !wnd.goToDoTaskBtn.gameObject.activeSelf);

            Assert.True(UIHost.Click(wnd.getRewardBtn.gameObject));
            Assert.Equal(1ul, JobTests.Request<pt_action_int_d003>(wire, p => p.action == 1212).data);
            Assert.True(UIHost.Click("GameCenter/UIRoot/CHAPTER/CloseBtn"));
            Assert.False(wnd.IsOpen);
        }
    }
}
