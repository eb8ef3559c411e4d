/*
 * Window for the sand-moving task of the NPC the main player is targeting. Awake finds that NPC's
 * MoveSandInfo by NpcID, resets the chosen quality to none and asks the server for fresh data.
 * OnOpen and each OnMoveSandNumUpdate call Refresh, which writes the remaining uses and the reward
 * icons and amounts for four quality rows. Confirm accepts the configured task step while uses
 * remain; otherwise it shows client message 271.
 */
using UnityEngine;
public class MoveSandWnd : GUIBase
{

    /// <summary>
    /// 当前搬沙次数
    /// </summary>
    public UILabel times;
    /// <summary>
    /// 关闭窗口按钮
    /// </summary>
    public UIButton closeBtn;

    /// <summary>
    /// Confirm button, wired to SureTask.
    /// </summary>
    public UIButton sureBtn;
    /// <summary>
    /// 金币图片
    /// </summary>
    public UISprite[] oneSprite;
    /// <summary>
    /// 第一个奖励描述
    /// </summary>
    public UILabel[] oneDes;
     /// <summary>
    /// 金币图片
    /// </summary>
    public UISprite[] twoSprite;
    /// <summary>
    /// 第二个奖励描述
    /// </summary>
    public UILabel[] twoDes;
    /// <summary>
    /// 金币图片
    /// </summary>
    public UISprite[] threeSprite;
    /// <summary>
    /// 第三个奖励描述
    /// </summary>
    public UILabel[] threeDes;

    /// <summary>
    /// 金币图片
    /// </summary>
    public UISprite[] fourSprite;
    /// <summary>
    /// 第四个奖励描述
    /// </summary>
    public UILabel[] fourDes;

    /// <summary>
    /// Read once in Awake from the main player's current target.
    /// </summary>
    protected ulong npcid;
    protected MoveSandInfo curMoveSandInfo;
    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = false;
     NPC npc = null;
        npc = GameCenter.curMainPlayer.CurTarget as NPC;
        // Awake expects the current target to be an NPC; its id picks the config row.
        npcid = npc.id;
        //通过表找配置信息
        curMoveSandInfo = GameCenter.moveSandMng.moveSandList.Find((info) => info.NpcID == (long)npcid);
        if (curMoveSandInfo != null)
        {
            //清空当策划选中的品质默认为不选中
            GameCenter.moveSandMng.CurMoveSandBetterID = 0;
            //打开界面之后通知服务器刷新界面需要的数据
            GameCenter.moveSandMng.C2S_RequestMoveSandData();
        }
        else
        {
            Debug.LogError("搬沙表中找不到npcid为：" + npcid + " 的配置");
        }
        //关闭窗口事件
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;
        }
        if (sureBtn != null)
        {
            // Both button handlers are set once in Awake.
            UIEventListener.Get(sureBtn.gameObject).onClick = SureTask;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind == true)
        {
            //搬沙剩余次数更新
            GameCenter.moveSandMng.OnMoveSandNumUpdate += Refresh;

        }
        else
        {
            //搬沙剩余次数更新
            GameCenter.moveSandMng.OnMoveSandNumUpdate -= Refresh;

        }
    }

    void CloseWnd(GameObject _obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.MOVESAND);
    }

    /// <summary>
    /// 确定
    /// </summary>
    /// <param name="_obj"></param>
    void SureTask(GameObject _obj)
    {
        //搬沙次数小于配置次数
        if (curMoveSandInfo.HasTimes < curMoveSandInfo.Times)
        {
            //界面关闭
            GameCenter.uIMng.HideGUI(GUIType.MOVESAND);
            //所有界面关闭切换到主界面
            GameCenter.uIMng.SwitchToUI(GUIType.NONE);
            //开始搬沙(寻找到npc直接开始搬沙)
            GameCenter.taskMng.C2S_ReqAcceptTask(curMoveSandInfo.TaskId, curMoveSandInfo.TaskStep);
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(271);
        }
    }

    void Refresh()
    {
        // Without a matching config, Refresh writes nothing.
        if (curMoveSandInfo != null)
        {
            if (times != null)
            {
                // Remaining over total. Example: Times 5 and HasTimes 2 gives "3" in green, then
                // "/5" in red.
                times.text = "[b][33ff1f]" + (curMoveSandInfo.Times - curMoveSandInfo.HasTimes) + "[-][ff331f]/" + curMoveSandInfo.Times;
            }
            // One counter is shared by all loops, and each for resets it to 0.
            int i;
            for (i = 0; i < oneSprite.Length; i++)
            {
                // Example: 4 sprites and OneCount 2. Slots 0 and 1 get OneIcon(0) and OneIcon(1);
                // slots 2 and 3 are hidden.
                if (i < curMoveSandInfo.OneCount)
                {
                    if (oneSprite != null)
                    {
                        oneSprite[i].spriteName = curMoveSandInfo.OneIcon(i);
                    }
                }
                if (oneSprite != null)
                {
                    oneSprite[i].gameObject.SetActive((i < curMoveSandInfo.OneCount));
                }
            }
            // The second to fourth rows take their slot count and icons from OneCount and OneIcon,
            // like the first, so all four rows show the same items.
            for (i = 0; i < twoSprite.Length; i++)
            {
                if (i < curMoveSandInfo.OneCount)
                {
                    if (twoSprite != null)
                    {
                        twoSprite[i].spriteName = curMoveSandInfo.OneIcon(i);
                    }
                }
                if (twoSprite != null)
                {
                    twoSprite[i].gameObject.SetActive((i < curMoveSandInfo.OneCount));
                }
            }
            for (i = 0; i < threeSprite.Length; i++)
            {
                if (i < curMoveSandInfo.OneCount)
                {
                    if (threeSprite != null)
                    {
                        threeSprite[i].spriteName = curMoveSandInfo.OneIcon(i);
                    }
                }
                if (threeSprite != null)
                {
                    threeSprite[i].gameObject.SetActive((i < curMoveSandInfo.OneCount));
                }
            }
            for (i = 0; i < fourSprite.Length; i++)
            {
                if (i < curMoveSandInfo.OneCount)
                {
                    if (fourSprite != null)
                    {
                        fourSprite[i].spriteName = curMoveSandInfo.OneIcon(i);
                    }
                }
                if (fourSprite != null)
                {
                    fourSprite[i].gameObject.SetActive((i < curMoveSandInfo.OneCount));
                }
            }


            //品质一
            for (i = 0; i < oneDes.Length; i++)
            {
                //金币奖励
                if (i < curMoveSandInfo.OneCount)
                {
                    if (oneDes != null)
                    {
                        // Amount is the base value times the row's quality factor. Example:
                        // OneDes(0) = 100 and QualityOne = 2 shows "200".
                        oneDes[i].text = (curMoveSandInfo.OneDes(i) * curMoveSandInfo.QualityOne).ToString();
                    }
                }
            }
            //品质二
            for (i = 0; i < twoDes.Length; i++)
            {
                //金币奖励
                if (i < curMoveSandInfo.OneCount)
                {
                    if (twoDes != null)
                    {
                        // The same base values are scaled by QualityTwo. Labels at or beyond
                        // OneCount are not changed or hidden.
                        twoDes[i].text = (curMoveSandInfo.OneDes(i) * curMoveSandInfo.QualityTwo).ToString();
                    }
                }
            }
            //品质三
            for (i = 0; i < threeDes.Length; i++)
            {
                //金币奖励
                if (i < curMoveSandInfo.OneCount)
                {
                    if (threeDes != null)
                    {
                        // Third row, scaled by QualityThree.
                        threeDes[i].text = (curMoveSandInfo.OneDes(i) * curMoveSandInfo.QualityThree).ToString();
                    }
                }
            }
            //品质四
            for (i = 0; i < fourDes.Length; i++)
            {
                //金币奖励
                if (i < curMoveSandInfo.OneCount)
                {
                    if (fourDes != null)
                    {
                        // Fourth row, scaled by QualityFour.
                        fourDes[i].text = (curMoveSandInfo.OneDes(i) * curMoveSandInfo.QualityFour).ToString();
                    }
                }
            }
        }
    }
}
