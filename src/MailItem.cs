/*
 * One mail row: its toggle, when turned on, asks the manager to select curInfo, and while enabled
 * the row listens for the manager's select and claim events and refills itself when the event's
 * mail id matches its own.
 */
using UnityEngine;

public class MailItem : MonoBehaviour
{
    public UIToggle toggle;
    public UISprite sprite;
    public UILabel titleLable;
    public UILabel titleLableEx;
    public UILabel endTimeLable;
    public GameObject containerAttachmentTip;
    public GameObject containerAttachmentTipEx;
    
    protected MailBoxInfo curInfo;
    
    void Awake()
    {
        // Set replaces any handlers on onChange, so the toggle calls only OpenWndAlongToggle.
        EventDelegate.Set(toggle.onChange, OpenWndAlongToggle);
    }
    
    public void SelectToggle()
    {
        toggle.Set(true);
    }
    
    private void OpenWndAlongToggle()
    {
        if (toggle.value)
        {
            GameCenter.mailBoxMng.SelectMailItem(curInfo);
        }
    }
    
    /// <summary>
    /// Subscribing only while enabled keeps hidden pooled rows from reacting to events.
    /// </summary>
    void OnEnable()
    {
        GameCenter.mailBoxMng.SelectMailItemEvent += FillInfoMailIsReaded;
        GameCenter.mailBoxMng.GotAttachmentSuccessEvent += FillInfoMailIsGotAttachment;
    }
    
    void OnDisable()
    {
        GameCenter.mailBoxMng.SelectMailItemEvent -= FillInfoMailIsReaded;
        GameCenter.mailBoxMng.GotAttachmentSuccessEvent -= FillInfoMailIsGotAttachment;
    }
    
    /// <summary>
    /// After a claim the row refills and, if its toggle is still on, raises selection again so the
    /// open detail panel shows the updated mail.
    /// </summary>
    private void FillInfoMailIsGotAttachment(MailBoxInfo _info)
    {
        if (curInfo != null && _info.mailID == curInfo.mailID)
        {
            FillInfo(_info);
            OpenWndAlongToggle();
        }
    }
    
    private void FillInfoMailIsReaded(MailBoxInfo _info)
    {
        if (curInfo != null && _info.mailID == curInfo.mailID)
        {
            FillInfo(_info);
        }
    }
    
    public void FillInfo(MailBoxInfo _info)
    {
        // A null mail leaves the previous curInfo and labels as they were.
        if (_info == null)
        {
            return;
        }
        curInfo = _info;
        titleLable.text = _info.MailTitle;
        titleLableEx.text = _info.MailTitle;
        endTimeLable.text = _info.EndTime;
        SetTipSprite(_info.IsReaded);
        SetContainAttachmentTipSprite();
    }
    
    /// <summary>
    /// Read mails show titleLable, unread ones titleLableEx; exactly one of the two is active.
    /// </summary>
    private void SetTipSprite(bool _index)
    {
        if (_index)
        {
            titleLable.gameObject.SetActive(true);
            titleLableEx.gameObject.SetActive(false);
        }
        else
        {
            titleLable.gameObject.SetActive(false);
            titleLableEx.gameObject.SetActive(true);
        }
    }
    
    private void SetContainAttachmentTipSprite()
    {
        containerAttachmentTip.gameObject.SetActive(curInfo.isContainAttachment);
        containerAttachmentTipEx.gameObject.SetActive(!curInfo.isContainAttachment);
    }
    
    public MailBoxInfo GetCurInfo()
    {
        return curInfo;
    }
}
