/*
 * Lists the mails in GameCenter.mailBoxMng.curMailList as reusable MailItem rows, shows the
 * selected mail with its attachments, and sends delete and claim requests for it. Rows are kept in
 * mailItemDic by list index; each rebuild hides them all, then refills and shows one per mail.
 * HandEvent binds the manager's events: a row's toggle comes back as SelectMailItemEvent and fills
 * the detail panel, and delete or claim success comes back to rebuild the list or recheck the
 * claim-all button.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MailBoxWnd : GUIBase
{
    public UIButton deleteBtn;
    public UIButton getAttachmentBtn;
    public UIButton deleteOneBtn;
    public UIButton getOneAttachmentBtn;

    public UILabel titleLabel;
    public UILabel contentLabel;
    public UIGrid attachmentContainer;
    public MailItem mailItem;
    public UIGrid mailItemParent;

    public GameObject noneMailObj;
    public GameObject rightMailObj;
    public GameObject rightSelectMailObj;
    public GameObject rightNoneSelectMailObj;
    public UIScrollView view;
    public GameObject closeBtn;
    
    /// <summary>
    /// Keys are positions in CurMailList, not mail ids; a row made for an index is refilled with
    /// whatever mail holds that index on later rebuilds.
    /// </summary>
    protected Dictionary<int, MailItem> mailItemDic = new Dictionary<int, MailItem>();
    protected List<MailBoxInfo> CurMailList
    {
        get
        {
            return GameCenter.mailBoxMng.curMailList;
        }
    }
    
    /// <summary>
    /// Attachment icons by slot index; ShowMailItemContent adds keys in order from 0, so keys stay
    /// 0..Count-1 as the index loops in this class expect.
    /// </summary>
    private Dictionary<int, ItemUI> itemsDic = new Dictionary<int, ItemUI>();
    
    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.TOPWINDOW;
        
        // The bulk buttons pass true to OperetaMail and act on all shown rows; the single buttons
        // pass false and act on toggled rows.
        UIEventListener.Get(deleteBtn.gameObject).onClick = DeleteMailBoxItem;
        UIEventListener.Get(getAttachmentBtn.gameObject).onClick = GetAttachment;
        UIEventListener.Get(deleteOneBtn.gameObject).onClick = DeleteOneMailBoxItem;
        UIEventListener.Get(getOneAttachmentBtn.gameObject).onClick = GetOneAttachment;
        UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
    }
    
    private void DeleteMailBoxItem(GameObject _obj)
    {
        OperetaMail((int)MailOperData.DELETE, true);
    }
    
    private void DeleteOneMailBoxItem(GameObject _obj)
    {
        OperetaMail((int)MailOperData.DELETE, false);
    }
    
    /// <summary>
    /// Runs after the manager reports a delete. DeleteMailSuccess forces the unselected prompt on,
    /// so SetMailVisial must come after it to hide that prompt again when no mail is left.
    /// </summary>
    private void DeleteMailBoxItemSuccess()
    {
        HideMailItemBox();
        CreateMailItem();
        view.ResetPosition();
        if (CurMailList.Count <= 0)
        {
            SetOperatorBtn(false);
        }
        DeleteMailSuccess();
        SetMailVisial();
    }
    
    private void GetAttachment(GameObject _obj)
    {
        OperetaMail((int)MailOperData.GOT_ATTACHMENT, true);
    }
    
    private void GetOneAttachment(GameObject _obj)
    {
        OperetaMail((int)MailOperData.GOT_ATTACHMENT, false);
    }
    
    /// <summary>
    /// Only the claim-all button is rechecked here; each MailItem refreshes its own row on the same
    /// event.
    /// </summary>
    private void GetAttachmentSuccess(MailBoxInfo _info)
    {
        if (getAttachmentBtn != null)
        {
            getAttachmentBtn.gameObject.SetActive(GameCenter.mailBoxMng.IsContainAttachment);
        }
    }
    
    /// <summary>
    /// True collects every row active in the hierarchy that holds a mail, which skips rows hidden
    /// past the list end; false collects only rows whose toggle is on. The list, possibly empty,
    /// goes to the manager, and results return through its success events.
    /// </summary>
    private void OperetaMail(int _operate,bool _isOneClick)
    {
        List<MailBoxInfo> _list = new List<MailBoxInfo>();
        foreach (MailItem item in mailItemDic.Values)
        {
            MailBoxInfo _info = item.GetCurInfo();
            if(_isOneClick)
            {
                if (item.toggle.gameObject.activeInHierarchy && _info != null)
                {
                    _list.Add(item.GetCurInfo());
                }
            }
            else
            {
                if (item.toggle.value)
                {
                    _list.Add(item.GetCurInfo());
                }
            }
           
        }
        GameCenter.mailBoxMng.OperetaMail(_list, _operate);
    }
    
    void OnEnable()
    {
       
    }
    
    void OnDisable()
    {
        
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        OpenWnd();
    }

    private void OpenWnd()
    {
        CreateMailItem();
        SetMailVisial();
        SelectSetMailVisial(true);
        SetOperatorBtn(true);
    }

    protected override void OnClose()
    {
        base.OnClose();
        // The manager re-sorts its list and runs ContainerMailIsnotReward each time the window
        // closes.
        GameCenter.mailBoxMng.SortMail();
        GameCenter.mailBoxMng.ContainerMailIsnotReward();
    }
    void OnDestroy()
    {
        for (int i = 0; i < itemsDic.Count; i++)
        {
            GameCenter.spawner.DespawnItemUI(itemsDic[i]);
        }
    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        
        if (_bind)
        {
            GameCenter.mailBoxMng.SelectMailItemEvent += ShowMailItemContent;
            GameCenter.mailBoxMng.DeleteMailItemSuccessEvent += DeleteMailBoxItemSuccess;
            GameCenter.mailBoxMng.GotAttachmentSuccessEvent += GetAttachmentSuccess;
        }
        else
        {
            GameCenter.mailBoxMng.SelectMailItemEvent -= ShowMailItemContent;
            GameCenter.mailBoxMng.DeleteMailItemSuccessEvent -= DeleteMailBoxItemSuccess;
            GameCenter.mailBoxMng.GotAttachmentSuccessEvent -= GetAttachmentSuccess;
        }
    }
    
    private void CreateMailItem()
    {
        // All rows are hidden first, so rows past the new list length stay hidden. Example: 5 rows
        // and 3 mails refill and show rows 0-2 while rows 3-4 stay inactive; a null mail also
        // leaves its row hidden.
        HideMailItemBox();
        int count = CurMailList.Count;
        for (int i = 0; i < count; i++)
        {
            MailBoxInfo _info = CurMailList[i];
            if (!mailItemDic.ContainsKey(i))
            {
                MailItem _item = InstantiateMailItem(i);
                if (_item != null)
                {
                    mailItemDic[i] = _item;
                }

            }
            if (_info != null)
            {
                mailItemDic[i].gameObject.SetActive(true);
                mailItemDic[i].FillInfo(_info);
                mailItemDic[i].toggle.Set(false);
                mailItemDic[i].toggle.value = false;
            }
        }
        mailItemParent.Reposition();
        if (getAttachmentBtn != null)
        {
            getAttachmentBtn.gameObject.SetActive(GameCenter.mailBoxMng.IsContainAttachment);
        }
    }
    
    /// <summary>
    /// The clone starts inactive until CreateMailItem fills it; the grid's Reposition sets its
    /// final place. Returns null when no grid parent is set.
    /// </summary>
    protected MailItem InstantiateMailItem(int _index)
    {
        if (mailItemParent != null)
        {
            MailItem _obj = GameObject.Instantiate(mailItem) as MailItem;
            Transform _parent = mailItemParent.gameObject.transform;
            _obj.transform.parent = _parent;
            _obj.transform.localScale = Vector3.one;
            _obj.transform.localPosition = Vector3.one;
            _obj.gameObject.SetActive(false);
            return _obj;
        }
        return null;
    }
    
    /// <summary>
    /// Hides all attachment slots, then refills and shows one per attachment, spawning a slot when
    /// its index is new. Example: after a mail with 3 attachments, a mail with 1 reuses slot 0 and
    /// leaves slots 1 and 2 hidden.
    /// </summary>
    private void ShowMailItemContent(MailBoxInfo _info)
    {
        SelectSetMailVisial(false);
        titleLabel.text = _info.MailTitle;
        contentLabel.text = _info.MailContent;
        
        for (int i = 0; i < itemsDic.Count; i++)
        {
            itemsDic[i].gameObject.SetActive(false);
        }
        if (_info.isContainAttachment)
        {
            attachmentContainer.gameObject.SetActive(true);
            for (int i = 0; i < _info.attachmentList.Count; i++)
            {
                EquipmentInfo equip = _info.attachmentList[i];
                if (!itemsDic.ContainsKey(i))
                {
                    ItemUI item = GameCenter.spawner.SpawnItemUI(attachmentContainer.transform, Vector3.zero, Vector3.one, true);
                    item.FillInfo(equip);
                    itemsDic.Add(i, item);
                }
                else
                {
                    itemsDic[i].FillInfo(equip);
                    itemsDic[i].gameObject.SetActive(true);
                }
            }
        }
        else
        {
            attachmentContainer.gameObject.SetActive(false);
        }
        attachmentContainer.Reposition();
        deleteOneBtn.gameObject.SetActive(true);
        // Claim-one is offered only when the shown mail has attachments.
        getOneAttachmentBtn.gameObject.SetActive(_info.isContainAttachment);
    }
    
    private void SetOperatorBtn(bool _flag)
    {
        getAttachmentBtn.gameObject.SetActive(_flag);
        deleteBtn.gameObject.SetActive(_flag);
    }
    
    private void HideMailItemBox()
    {
        for (int i = 0; i < mailItemDic.Count; i++)
        {
            mailItemDic[i].toggle.value = false;
            mailItemDic[i].gameObject.SetActive(false);
        }
    }
    
    private void SetMailVisial()
    {
        noneMailObj.SetActive(CurMailList.Count <= 0);
        rightNoneSelectMailObj.SetActive(CurMailList.Count > 0);
    }
    
    private void DeleteMailSuccess()
    {
        foreach (MailItem item in mailItemDic.Values)
        {
            item.toggle.value = false;
        }
        rightSelectMailObj.SetActive(false);
        rightNoneSelectMailObj.SetActive(true);
    }
    
    /// <summary>
    /// True hides the detail panel and shows the unselected prompt, the prompt only when mail
    /// exists; false does the reverse.
    /// </summary>
    private void SelectSetMailVisial(bool _isVisiual)
    {
        if (CurMailList.Count > 0)
        {
            rightNoneSelectMailObj.SetActive(_isVisiual);
        }
        rightSelectMailObj.SetActive(!_isVisiual);
    }
}
