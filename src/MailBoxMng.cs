/*
 * Keeps the client's mail list in step with server messages. Init registers four packet handlers
 * by opcode and asks for the mail list at once. UnRegist removes those handlers and clears the
 * list, and CreateNew runs it before Init on an existing manager so the same handlers are not
 * registered a second time. Incoming lists are merged into curMailList by mail ID, sorted, and the
 * unread count is recounted. Content, delete and attachment replies update or remove the matching
 * MailBoxInfo and raise the events the UI listens to. The request methods turn MailBoxInfo
 * selections into ID lists and send them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 邮箱的管理器
/// 收发邮件信息，处理等功能
/// </summary>
public class MailBoxMng
{
    #region 邮箱事件属性
    /// <summary> 获取附件成功后的执行事件 </summary>
    public Action<MailBoxInfo> GotAttachmentSuccessEvent;
    /// <summary> 删除成功后的执行事件 </summary>
    public Action DeleteMailItemSuccessEvent;
    public Action<MailBoxInfo> SelectMailItemEvent;
    public Action ContainerMailIsnotRewardEvent;

    /// <summary> 未读邮件数量 </summary>
    protected int mailIsNotReadNum;
    public Action MailIsNotReadNumEvent;
    #endregion

    /// <summary>
    /// 当前邮件列表数据
    /// </summary>
    public List<MailBoxInfo> curMailList = new List<MailBoxInfo>();

    /// <summary>  邮箱的最大数量 </summary>
    public int MaxMailNum { get { return 30; } }

    #region 管理器构造创建等基础方法
    /// <summary>
    /// 工厂模式构造函数
    /// </summary>
    public static MailBoxMng CreateNew()
    {
        if (GameCenter.mailBoxMng == null)
        {
            MailBoxMng mailBoxMng = new MailBoxMng();
            mailBoxMng.Init();
            return mailBoxMng;
        }
        GameCenter.mailBoxMng.UnRegist();

        GameCenter.mailBoxMng.Init();
        return GameCenter.mailBoxMng;
    }

    /// <summary>
    /// 初始化相关数据
    /// </summary>
    protected void Init()
    {
        MsgHander.Regist(0xD20A, S2C_MailList);//邮件列表
        MsgHander.Regist(0xD20C, S2C_MailContent);//邮件内容
        MsgHander.Regist(0xD20D, S2C_DeleteMailItemSuccess);
        MsgHander.Regist(0xD211, S2C_GotAttachmentSuccess);

        // The list request goes out after the handlers are registered, so S2C_MailList can handle
        // its reply.
        C2S_AskMailList();
    }

    /// <summary>
    /// 释放管理器相关的东西
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD20A, S2C_MailList);//邮件列表
        MsgHander.UnRegist(0xD20C, S2C_MailContent);//邮件内容
        MsgHander.UnRegist(0xD20D, S2C_DeleteMailItemSuccess);
        MsgHander.UnRegist(0xD211, S2C_GotAttachmentSuccess);

        // Emptying the list means a re-initialised manager starts with no mails until the next
        // list reply refills it.
        curMailList.Clear();
        if (GameCenter.messageMng != null)
            GameCenter.messageMng.ClearMessageTangent();
    }
    #endregion

    #region 收到服务端数据更新消息
    /// <summary>
    /// 收到邮件列表消息
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_MailList(st.net.NetBase.Pt _pt)
    {
        pt_req_mail_d20a mailList = _pt as pt_req_mail_d20a;
        for (int i = 0; i < mailList.mails.Count; i++)
        {
            MailBoxInfo mailInfo = new MailBoxInfo();
            mailInfo.mailID = (int)mailList.mails[i].mail_id;
            mailInfo.mailTitle = mailList.mails[i].title;
            mailInfo.mailIconID = (int)mailList.mails[i].config_id;
            // Any nonzero resoure value marks the mail as carrying an attachment.
            mailInfo.isContainAttachment = mailList.mails[i].resoure != 0;
            mailInfo.isReaded = mailList.mails[i].is_read == 1;
            mailInfo.sendTime = (int)mailList.mails[i].s_time;
            // Expiry is the send time plus maxDay days in seconds. For example, if maxDay were 7,
            // 7*24*60*60 = 604800 seconds would be added to s_time.
            mailInfo.endTime = (int)mailList.mails[i].s_time + MailBoxInfo.maxDay * 24 * 60 * 60;
            // SortMail orders the list by the priority set here.
            mailInfo.SetPriority();

            // Only IDs not yet in the list are added. An existing entry with the same ID is kept
            // unchanged, so a later list does not overwrite its read flag or title.
            if (curMailList.Find(delegate(MailBoxInfo temp) { return temp.mailID == mailInfo.mailID; }) == null)
                curMailList.Add(mailInfo);

        }
        // Sorting runs first, then the unread count is recounted and ContainerMailIsnotRewardEvent
        // is raised.
        SortMail();
        ContainerMailIsnotReward();
    }

    /// <summary>
    /// 收到邮件消息内容消息
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_MailContent(st.net.NetBase.Pt _pt)
    {
        pt_mail_content_d20c mailInfo = _pt as pt_mail_content_d20c;
        int mailID = (int)mailInfo.mail_id;
        string content = mailInfo.content;
        // Content for an ID that is not in curMailList is ignored and raises no event.
        MailBoxInfo mail = curMailList.Find(delegate(MailBoxInfo temp) { return temp.mailID == mailID; });
        if (mail != null)
        {
            List<EquipmentInfo> rewardList = new List<EquipmentInfo>();
            for (int i = 0; i < mailInfo.items.Count; i++)
            {
                int item_id = (int)mailInfo.items[i].item_id;
                int item_num = (int)mailInfo.items[i].item_num;
                // Items with a zero or negative count are left out of the preview list.
                if (item_num > 0)
                    rewardList.Add(new EquipmentInfo(item_id, item_num, EquipmentBelongTo.PREVIEW));
            }

            mail.UpdateMailContent(rewardList, content);
            // The mail is marked read only after its content and rewards are stored.
            // SelectMailItemEvent then receives the updated mail.
            mail.SetMailIsReaded();
            if (SelectMailItemEvent != null)
                SelectMailItemEvent(mail);
        }
    }

    /// <summary>
    /// 获得附件成功
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_GotAttachmentSuccess(st.net.NetBase.Pt _pt)
    {
        pt_update_mail_d211 mailInfo = _pt as pt_update_mail_d211;
        int nullAttachmentMail = 0;
        for (int i = 0; i < mailInfo.update_data.Count; i++)
        {
            st.net.NetBase.update_mails temp = mailInfo.update_data[i];
            int mailID = (int)temp.mail_id;
            MailBoxInfo mail = curMailList.Find(delegate(MailBoxInfo _mailInfo) { return _mailInfo.mailID == mailID; });
            if (mail != null)
            {
                List<EquipmentInfo> rewardList = new List<EquipmentInfo>();
                for (int j = 0; j < temp.items.Count; j++)
                {
                    int item_id = (int)temp.items[j].item_id;
                    int item_num = (int)temp.items[j].item_num;
                    // Unlike the content reply, items here are not filtered by count.
                    rewardList.Add(new EquipmentInfo(item_id, item_num, EquipmentBelongTo.PREVIEW));
                }
                mail.SetMailIsGotAttachment(rewardList);

                nullAttachmentMail = rewardList.Count == 0 ? nullAttachmentMail : nullAttachmentMail + 1;
                // The event fires once for each updated mail that is found in the list.
                if (GotAttachmentSuccessEvent != null && mail != null)
                    GotAttachmentSuccessEvent(mail);
            }
        }
    }

    /// <summary>
    /// 返回的删除成功消息
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_DeleteMailItemSuccess(st.net.NetBase.Pt _pt)
    {
        pt_del_mail_d20d mailList = _pt as pt_del_mail_d20d;
        for (int i = 0; i < mailList.mails.Count; i++)
        {
            // If no mail has the ID, Find returns null and Remove(null) removes nothing, so
            // unknown IDs are harmless.
            curMailList.Remove(
                curMailList.Find(
                    delegate(MailBoxInfo temp) { return temp.mailID == (int)mailList.mails[i].id; }
                    )
                 );
        }

        // The event fires even when none of the IDs matched a local mail.
        if (DeleteMailItemSuccessEvent != null)
            DeleteMailItemSuccessEvent();
    }
    #endregion

    #region 向服务端发送数据请求消息
    /// <summary> 请求邮件列表  </summary>
    public void C2S_AskMailList()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)pk.Action.MAIL_LIST });
    }
    /// <summary> 请求邮件内容  </summary>
    public void C2S_AskMailConetent(int _mailID)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)pk.Action.MAIL_CONTENT, data = (ulong)_mailID });
    }

    /// <summary>
    /// 批量删除邮件
    /// </summary>
    public void C2S_DeleteMail(List<MailBoxInfo> _infoList)
    {
        List<int> mailIDList = new List<int>();
        for (int i = 0; i < _infoList.Count; i++)
        {
            // One mail with an attachment anywhere in the batch stops the whole batch, and no
            // request is sent.
            if(!_infoList[i].isContainAttachment)
                  mailIDList.Add(_infoList[i].mailID);
            else
            {
                GameCenter.messageMng.AddClientMsg(1000);//含附件的邮件无法删除
                return;
            }
        }
        if (mailIDList.Count == 0) return;

        // Sending waits for the confirmation message. Only the first callback sends the delete
        // request with the IDs it holds, and the second does nothing.
        GameCenter.messageMng.AddClientMsg(0x0066,
            (object[] a) => { C2S_AskDeleteMail(mailIDList);  },
            (object[] b) => {  });
    }

    /// <summary> 请求删除邮件 </summary>
    public void C2S_AskDeleteMail(List<int> _mailID)
    {
        // The request reuses the same packet type that the server uses for its delete reply.
        pt_del_mail_d20d mailInfo = new pt_del_mail_d20d();
        mailInfo.mails = new List<st.net.NetBase.id_list>();
        for (int i = 0; i < _mailID.Count; i++)
        {
            st.net.NetBase.id_list temp = new st.net.NetBase.id_list();
            temp.id = (uint)_mailID[i];
            mailInfo.mails.Add(temp);
        }

        NetMsgMng.SendMsg(mailInfo);
    }

    /// <summary>
    /// 批量获得附件
    /// </summary>
    /// <param name="_infoList"></param>
    public void C2S_GetAttachment(List<MailBoxInfo> _infoList)
    {
        // Every selected ID is sent, including mails without attachments, as long as at least one
        // mail has an attachment. For example, three mails with one attachment send all three IDs;
        // three without send nothing.
        List<int> mailIDList = new List<int>();
        List<int> mailNotNullIDList = new List<int>();
        for (int i = 0; i < _infoList.Count; i++)
        {
            mailIDList.Add(_infoList[i].mailID);
            if (_infoList[i].isContainAttachment)
                mailNotNullIDList.Add(_infoList[i].mailID);
        }
        if (mailNotNullIDList.Count == 0)
        {
            return;
        }
        C2S_AskGetAttachment(mailIDList);
    }

    /// <summary> 请求领取邮件附件 </summary>
    public void C2S_AskGetAttachment(List<int> _mailID)
    {
        pt_read_mail_item_d210 mailInfo = new pt_read_mail_item_d210();
        mailInfo.mails = new List<st.net.NetBase.id_list>();
        for (int i = 0; i < _mailID.Count; i++)
        {
            st.net.NetBase.id_list temp = new st.net.NetBase.id_list();
            temp.id = (uint)_mailID[i];
            mailInfo.mails.Add(temp);
        }

        NetMsgMng.SendMsg(mailInfo);
    }

    /// <summary> 选中了邮件 </summary>
    public void SelectMailItem(MailBoxInfo _info)
    {
        // On the first selection the content is requested, and the event comes later from
        // S2C_MailContent. Once content is held, the event fires at once.
        if (!_info.askContentSuccess)
        {
            C2S_AskMailConetent(_info.mailID);
        }
        else
        {
            if (SelectMailItemEvent != null)
                SelectMailItemEvent(_info);
        }

    }

    /// <summary>
    /// 对邮件的操作，0为删除邮件，1为领取物品
    /// </summary>
    /// <param name="_infoList"></param>
    /// <param name="_operateType"></param>
    public void OperetaMail(List<MailBoxInfo> _infoList, int _operateType)
    {
        // An empty selection does nothing, and so does any operate type other than 0 or 1.
        if (_infoList.Count == 0) return;

        if (_operateType == 0)
            C2S_DeleteMail(_infoList);//请求删除邮件
        else if (_operateType == 1)
            C2S_GetAttachment(_infoList);//领取物品
    }

    /// <summary> 邮件排序 </summary>
    public void SortMail()
    {
        curMailList.Sort(SortMail);
    }

    protected int SortMail(MailBoxInfo _e1, MailBoxInfo _e2)
    {
        // When priorities differ, the extreme return values put the lower priority value first.
        // When they are equal, the newer mail comes first: send times 100 and 200 give 200-100 =
        // 100, so the 200 mail is placed before the 100 mail.
        if (_e1.priority < _e2.priority)
            return int.MinValue;
        else if (_e1.priority == _e2.priority)
            return _e2.sendTime - _e1.sendTime;
        else
            return int.MaxValue;
    }

    /// <summary>
    /// 更新未读邮件数量并通知
    /// </summary>
    public void ContainerMailIsnotReward()
    {
        SetNotReadMailNum();
        if (ContainerMailIsnotRewardEvent != null)
            ContainerMailIsnotRewardEvent();
    }

    /// <summary>
    /// 有未读邮件返回TRUE
    /// </summary>
    /// <returns></returns>
    public bool IsContainernotReader()
    {
        // Scans the live list instead of the cached count, so it is correct even before
        // SetNotReadMailNum has run.
        for (int i = 0; i < curMailList.Count; i++)
        {
            if (!curMailList[i].IsReaded)
                return true;
        }
        return false;
    }

    /// <summary> 未读邮件数量 </summary>
    public int MailIsNotReadNum {get{ return mailIsNotReadNum;}}
    
    /// <summary> 设置未读邮件数量 </summary>
    protected void SetNotReadMailNum()
    {
        // The cached count that MailIsNotReadNum returns is refreshed only by this full recount.
        mailIsNotReadNum = 0;
        for (int i = 0; i < curMailList.Count; i++)
        {
            if (!curMailList[i].IsReaded)
                mailIsNotReadNum++;
        }
    }

    /// <summary> 有附件返回“TRUE” </summary>
    public bool IsContainAttachment
    {
        get
        {
            // Returns true as soon as any mail in the current list has an attachment.
            for (int i = 0; i < curMailList.Count; i++)
            {
                if (curMailList[i].isContainAttachment)
                    return true;
            }
            return false;
        }
    }

    #endregion
}
