/*
 * Holds one mail's header fields, its content and attachments once they are fetched, and a sort
 * priority. Reading the mail or claiming its attachments recomputes that priority. For system mail
 * with a config id, the title and content fall back to the config text when the mail's own text is
 * empty. EndTime formats the expiry seconds as a local date string.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 一封邮件
/// </summary>
public class MailBoxInfo
{
    /// <summary>
    /// 邮件保存天数
    /// </summary>
    public static int maxDay = 7;

    public int mailID;
    public string mailTitle = string.Empty;
    public int mailIconID;//系统邮件配置id
    public bool isContainAttachment;
    public bool isReaded;
    public int sendTime;
    public int endTime;
    public int priority;
    /// <summary>
    /// 是否已取得内容
    /// </summary>
    public bool askContentSuccess = false;
    public string mailContent = string.Empty;
    public List<EquipmentInfo> attachmentList = new List<EquipmentInfo>();

    /// <summary>
    /// 排序优先级，小的在前：未读有附件 0，未读 1，已读有附件 2，已读 3
    /// </summary>
    public void SetPriority()
    {
        // Read adds 2 and having no attachment adds 1. For example, a read mail whose attachments
        // were claimed gives 2 + 1 = 3.
        priority = (isReaded ? 2 : 0) + (isContainAttachment ? 0 : 1);
    }

    public void UpdateMailContent(List<EquipmentInfo> _attachmentList, string _content)
    {
        // The fetched attachments replace the list, and askContentSuccess marks that the content
        // should not be fetched again.
        attachmentList = _attachmentList;
        mailContent = _content;
        askContentSuccess = true;
    }

    public void SetMailIsReaded()
    {
        isReaded = true;
        SetPriority();
    }

    /// <summary>
    /// 附件已领取
    /// </summary>
    public void SetMailIsGotAttachment(List<EquipmentInfo> _attachmentList)
    {
        attachmentList = _attachmentList;
        // The attachment flag is re-derived from the returned list, so an empty list clears it and
        // the priority rises by 1.
        isContainAttachment = _attachmentList.Count > 0;
        SetPriority();
    }

    public bool IsReaded { get { return isReaded; } }

    /// <summary>
    /// 系统邮件取配置的名称
    /// </summary>
    public string MailTitle
    {
        get
        {
            // Only a positive config id is looked up. Mail with id 0, or with no matching config,
            // always shows its own title.
            MailRef mailRef = mailIconID > 0 ? ConfigMng.Instance.GetMailRef(mailIconID) : null;
            return mailRef != null && string.IsNullOrEmpty(mailTitle) ? mailRef.mailName : mailTitle;
        }
    }

    public string MailContent
    {
        get
        {
            MailRef mailRef = mailIconID > 0 ? ConfigMng.Instance.GetMailRef(mailIconID) : null;
            // The same fallback rule as MailTitle, applied to the body text.
            return mailRef != null && string.IsNullOrEmpty(mailContent) ? mailRef.text : mailContent;
        }
    }

    /// <summary>
    /// 过期日期
    /// </summary>
    public string EndTime
    {
        // endTime is treated as seconds after the 1970 epoch converted to local time. For example,
        // 86400 gives the date one day after the local epoch.
        get { return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(endTime).ToString("yyyy-MM-dd"); }
    }
}
