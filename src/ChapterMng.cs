/*
 * Keeps the current chapter and its condition progress from 0xD502 messages and decides whether
 * its reward can be claimed. CreateNew reuses the existing instance, clearing state and
 * re-registering the handler. Each message replaces curChapterId and the progress list and raises
 * OnUpdateChapter.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 章节管理器：当前章节与各条件进度(D502)，条件达成后领取章节奖励。
/// </summary>
public class ChapterMng
{
    /// <summary> 章节或进度更新 </summary>
    public Action OnUpdateChapter;
    /// <summary> 当前章节ID，0为无 </summary>
    public int curChapterId = 0;
    /// <summary> 当前章节各条件的完成数，与 ChapterRef.maxConditionNum 一一对应 </summary>
    public List<int> curChapterTaskData = new List<int>();
    protected MainPlayerMng mainPlayerMng;

    public static ChapterMng CreateNew(MainPlayerMng _main)
    {
        if (GameCenter.chapterMng == null)
        {
            ChapterMng chapterMng = new ChapterMng();
            chapterMng.Init(_main);
            return chapterMng;
        }
        GameCenter.chapterMng.UnRegist();
        GameCenter.chapterMng.Init(_main);
        return GameCenter.chapterMng;
    }

    protected void Init(MainPlayerMng _main)
    {
        mainPlayerMng = _main;
        MsgHander.Regist(0xD502, S2C_GetChapterInfo);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD502, S2C_GetChapterInfo);
        curChapterId = 0;
        curChapterTaskData.Clear();
    }

    protected void S2C_GetChapterInfo(Pt _pt)
    {
        pt_chapter_info_d502 msg = _pt as pt_chapter_info_d502;
        if (msg == null) return;
        curChapterId = msg.chapterid;
        curChapterTaskData.Clear();
        for (int i = 0; i < msg.chapt_num.Count; i++)
        {
            curChapterTaskData.Add((int)msg.chapt_num[i]);
        }
        if (OnUpdateChapter != null) OnUpdateChapter();
    }

    /// <summary>
    /// 当前章节、达到开放等级且每个条件的完成数都到了上限时可领奖
    /// </summary>
    public bool IsCanGetReward(ChapterRef _chapter)
    {
        if (_chapter == null || _chapter.id != curChapterId) return false;
        // Relies on mainPlayerMng from Init, so CreateNew must have run first.
        if (mainPlayerMng.MainPlayerInfo.Level < _chapter.lev) return false;
        // Index i of the progress list pairs with maxConditionNum[i]. With limits [5, 3] and
        // progress [5, 2] the check fails at index 1, and a progress list shorter than the limits
        // also fails.
        for (int i = 0; i < _chapter.maxConditionNum.Count; i++)
        {
            if (i >= curChapterTaskData.Count || curChapterTaskData[i] < _chapter.maxConditionNum[i]) return false;
        }
        // A chapter with no conditions passes once its id and level match.
        return true;
    }

    /// <summary> 领取章节奖励 </summary>
    public void C2S_GetChapterReward(int _chapterID)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 1212, data = (ulong)_chapterID });
    }
}
