/*
 * Draws the beginner-guide overlay for whichever step the guide manager currently holds: a
 * clickable hotspot goes over the target widget, an arrow and/or text tip is filled in, and
 * locking steps get a masked highlight around the widget. Coroutines stage the display.
 * DelaySecond waits delayTimes before SetStyle lays the step out, and SetSelayShow waits times
 * before the tip and mask become visible. A step ends through Finish, Update or SetSelayDisplay,
 * each of which writes the next id (or 0) into CurGuildInstanceID. The skip button, skip events
 * and scene changes go through SkipAll.
 */
using UnityEngine;
using System.Collections;

public class NewBieWnd : GUIBase
{
    /// <summary>
    /// Hotspot placed over the guided widget; its click runs Finish, and its BoxCollider is resized
    /// to the widget's size in SetStyle.
    /// </summary>
    public GameObject clickObj;
    /// <summary>
    /// Shown for locking steps (islock 1) and hidden only when the guide ends or is skipped, never
    /// between steps.
    /// </summary>
    public GameObject lockObj;
    public NewBieArrowTip arrowAndText;
    public NewBieTip onlyText;
    public NewBieTip onlyArrow;
    public UIPanelEx circularPanel;
    public UIPanelEx rectPanel;
	public UIPanelEx cardPanel;
    public UISprite circular;
    public UISprite rect;
    public GameObject skipObj;

    /// <summary>
    /// Step being shown; null means nothing is displayed. The coroutines read it again after their
    /// waits, so it may have changed by then.
    /// </summary>
    NewGuideRef curGuideRef;
	/// <summary>
	/// Copied from the step's nextId in ShowGuide; 0 marks the last step, so finishing it ends the
	/// guide.
	/// </summary>
	int nextID = 0;


#region init
    /// <summary>
    /// Click handlers are attached once here, so they exist before the first OnOpen and are not
    /// stacked on later opens.
    /// </summary>
    private void Awake()
    {
        mutualExclusion = false;
        Layer = (GUIZLayer)6300;
        transform.localPosition = Vector3.zero;

        if (clickObj != null)
        {
            UIEventListener.Get(clickObj).onClick = Finish;
        }
        if (skipObj != null)
        {
            UIEventListener.Get(skipObj).onClick = SkipAll;
        }
    }

    /// <summary>
    /// Each handler added here is removed in OnClose, so a closed window no longer reacts to guide
    /// or scene events. The scene-change event goes to whichever SkipAllEvent overload its delegate
    /// type matches.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.newbieGuideMng.DoGuide += ShowGuide;
        GameCenter.newbieGuideMng.SkipGuideEvent += SkipAllEvent;
        GameCenter.sceneMng.SceneStateChange += SkipAllEvent;
        GameCenter.newbieGuideMng.SetTaskTeamToggle += SetStyle;
    }

    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.newbieGuideMng.DoGuide -= ShowGuide;
        GameCenter.newbieGuideMng.SetTaskTeamToggle -= SetStyle;
        GameCenter.sceneMng.SceneStateChange -= SkipAllEvent;
        GameCenter.newbieGuideMng.SkipGuideEvent -= SkipAllEvent;
    }
#endregion


#region Setinfo
    /// <summary>
    /// Entry point for the DoGuide event. It picks up the manager's current step, prepares the
    /// scene for it and schedules the layout.
    /// </summary>
    protected void ShowGuide(int ID)
    {
        // On the first call with no step yet, anything left visible from an earlier run is hidden.
        if (curGuideRef == null)
        {
            DisPlayAll();
        }
        // Either the guide is over (instance id 0) or the step's widget is not registered in
        // NewGuideWidget. In both cases no position can be looked up, so the overlay is cleared
        // instead.
        if (GameCenter.newbieGuideMng.CurGuildInstanceID == 0 || (GameCenter.newbieGuideMng.CurGuide != null && !GameCenter.newbieGuideMng.NewGuideWidget.ContainsKey(GameCenter.newbieGuideMng.CurGuide.widgetID)))
        {
            curGuideRef = null;
            DisPlayAll();
            return;
        }
        curGuideRef = GameCenter.newbieGuideMng.CurGuide;
        if (curGuideRef == null)
            return;
        //有圈圈挡住了，怕如果出现任务对话框，还是先关掉奖励罐子，所以这样做
        if (curGuideRef.guildstep == 1)
        {
            GameCenter.uIMng.HideGUI(GUIType.BOXREWARD);
        }
        nextID = curGuideRef.nextId;
        GameCenter.curMainPlayer.StopMovingTowards();
        if (GameCenter.newbieGuideMng.OpenLittleMap!=null)
        {
            GameCenter.newbieGuideMng.OpenLittleMap();
        }
        // SetStyle is subscribed to this event in OnOpen, and curGuideRef is already set. Raising
        // it therefore lays the step out once right away, and DelaySecond lays it out again after
        // the delay.
        if (GameCenter.newbieGuideMng != null && GameCenter.newbieGuideMng.SetTaskTeamToggle != null)
        {
            GameCenter.newbieGuideMng.SetTaskTeamToggle();
        }

        StartCoroutine(DelaySecond());
       
    }

    IEnumerator DelaySecond()
    {
        // If delayTimes is 0, the wait still yields once, so SetStyle runs on a later frame.
        yield return new WaitForSeconds(curGuideRef.delayTimes);
        SetStyle();
    }

    /// <summary>
    /// Lays out the current step without showing the tip or mask yet; SetSelayShow reveals them
    /// later.
    /// </summary>
    protected void SetStyle()
    {
        Vector3 sonPos = new Vector3();
        if (curGuideRef == null)
            return;
        Vector3 ranges;
        ranges = GameCenter.newbieGuideMng.GetSizeByWidgetID(curGuideRef.widgetID);
        // The hotspot first takes the widget's world position. Its local position is then shifted
        // by the widget's collider offset. Example: local (100,50) plus offset (10,-5) gives
        // (110,45), and that point becomes sonPos, the centre for the tips and the mask.
        clickObj.transform.position = GameCenter.newbieGuideMng.GetPosByWidgetID(curGuideRef.widgetID);
        Vector3 vector1 = clickObj.transform.localPosition;
        Vector3 vector2 = GameCenter.newbieGuideMng.GetBoxColliderByWidgetID(curGuideRef.widgetID);
        clickObj.transform.localPosition = new Vector3(vector1.x + vector2.x, vector1.y + vector2.y, vector1.z);
        sonPos = clickObj.transform.localPosition;//获取目标物体的中心点中心点
        // Locking steps show the blocker and hotspot at once. Other steps restart the auto-advance
        // timer by name, stopping it first so only one timeout is pending.
        if (curGuideRef.islock == 1)
        {
            lockObj.SetActive(true);
            clickObj.SetActive(true);
        }
        else
        {
            lockObj.SetActive(false);
            StopCoroutine("SetSelayDisplay");
            StartCoroutine("SetSelayDisplay");
        }
        // The click area is set to the widget's size so it covers exactly the highlighted region.
        BoxCollider boColl = clickObj.GetComponent<BoxCollider>();
        if (boColl != null)
        {
            boColl.size = ranges;
        }
        
        if (curGuideRef != null)
        {
            // expression picks which tip receives the position and size. SLIDE and unknown values
            // fill none.
            switch ((GuideTipType)curGuideRef.expression)
            {
                case GuideTipType.ARROW:
                    onlyArrow.FillInfo(curGuideRef, sonPos, ranges);
                    break;
                case GuideTipType.TEXT:
                    onlyText.FillInfo(curGuideRef, sonPos, ranges);
                    break;
                case GuideTipType.ARROWANDTEXT:
                    arrowAndText.FillInfo(curGuideRef, sonPos, ranges);
                    break;
                case GuideTipType.SLIDE:
                    break;
                default:
                    break;
            }
            // The mask clip is set only for locking steps; non-locking steps show no mask.
            if (curGuideRef.islock == 1)
                SetBackShadow(sonPos, ranges);
        }
        
        StartCoroutine(SetSelayShow(sonPos, ranges));
    }


    /// <summary>
    /// After the step's times delay, activates the tip type chosen in SetStyle. For locking steps
    /// it also activates the matching mask panel and frame sprite. CARD uses cardPanel with the
    /// rect sprite.
    /// </summary>
    IEnumerator SetSelayShow(Vector3 sonPos, Vector3 range) 
    {
        yield return new WaitForSeconds(curGuideRef.times);
        if (curGuideRef != null)
        {
            switch ((GuideTipType)curGuideRef.expression)
            {
                case GuideTipType.ARROW:
                    onlyArrow.gameObject.SetActive(true);
                    break;
                case GuideTipType.TEXT:
                    onlyText.gameObject.SetActive(true);
                    break;
                case GuideTipType.ARROWANDTEXT:
                    arrowAndText.gameObject.SetActive(true);
                    break;
                case GuideTipType.SLIDE:
                    break;
                default:
                    break;
            }
            if (curGuideRef.islock == 1)
            {
                GameObject panel = null;
                switch ((GuideEffectType)curGuideRef.eType)
                {
                    case GuideEffectType.RECT:
                        panel = rectPanel.gameObject;
                        rect.gameObject.SetActive(true);
                        break;
                    case GuideEffectType.CARD:
                        panel = cardPanel.gameObject;
                        rect.gameObject.SetActive(true);
                        break;
                    case GuideEffectType.CIRCULAR:
                        panel = circularPanel.gameObject;
                        circular.gameObject.SetActive(true);
                        break;
                    default:
                        break;
                }
                panel.gameObject.SetActive(true);
                // The fade is reset before playing so it replays from the start on every step.
                TweenAlpha alpha = panel.GetComponent<TweenAlpha>();
                if (alpha != null)
                {
                    alpha.ResetToBeginning();
                    alpha.PlayForward();
                }
            }
        }
        StopCoroutine("SetSelayShow");
    }

    /// <summary>
    /// Cuts the highlight hole. The clip region takes the widget centre as x,y and its size as
    /// width,height. Example: sonPos (110,45) and range (200,80) clip a 200×80 area at (110,45) and
    /// size the frame sprite to 200×80. The int casts drop fractions, so 200.7 becomes 200.
    /// </summary>
    private void SetBackShadow(Vector3 sonPos, Vector3 range)
    {
        if (curGuideRef != null)
        {
            switch ((GuideEffectType)curGuideRef.eType)
            {
                case GuideEffectType.RECT:
                    rectPanel.baseClipRegion = new Vector4(sonPos.x, sonPos.y, range.x, range.y);
                    rect.width = (int)range.x;
                    rect.height = (int)range.y;
                    break;
                case GuideEffectType.CARD:
                    cardPanel.baseClipRegion = new Vector4(sonPos.x, sonPos.y, range.x, range.y);
                    rect.width = (int)range.x;
                    rect.height = (int)range.y;
                    break;
                case GuideEffectType.CIRCULAR:
                    circularPanel.baseClipRegion = new Vector4(sonPos.x, sonPos.y, range.x, range.y);
                    circular.width = (int)range.x;
                    circular.height = (int)range.y;
                    break;
                default:
                    break;
            }
        }
    }

#endregion

    void Update()
    {
        // For islock 2 steps, any left press anywhere ends the step, not only a press on the
        // hotspot. The pending timeout is stopped so it cannot advance the guide a second time.
        if (curGuideRef != null && Input.GetMouseButtonDown(0))
        {
            if (curGuideRef.islock == 2)
            {
                DisPlayAll();
                StopCoroutine("SetSelayDisplay");
                if(nextID != 0)
                {
                    GameCenter.newbieGuideMng.CurGuildInstanceID = curGuideRef.nextId;
                }
                else
                {
                    lockObj.SetActive(false);
                    GameCenter.newbieGuideMng.CurGuildInstanceID = 0;
                }
                
            }
        }
    }

    #region OBJCLICKFUNCITON
    /// <summary>
    /// Handles a click on the hotspot. When tureClick is set, the click is passed on to the real
    /// widget, or the step's sub-window is opened instead. Then the guide moves to nextID, or ends
    /// at 0.
    /// </summary>
    protected void Finish(GameObject obj)
    {
        DisPlayAll();
        if (curGuideRef.subWndType == SubGUIType.NONE)
        {
            // Widget id 0 has nothing to forward to, so only the overlay is hidden.
            if (curGuideRef.widgetID != 0 && curGuideRef.tureClick)
            {
                GameCenter.newbieGuideMng.OnClickWidget(curGuideRef.widgetID);
            }
        }
        else
        {
            if (curGuideRef.tureClick)
            {
                GameCenter.uIMng.SwitchToSubUI(curGuideRef.subWndType, GUIType.NONE);
            }
        }


        if (nextID != 0)
        {
            GameCenter.newbieGuideMng.CurGuildInstanceID = nextID;
        }
        else
        {
            lockObj.SetActive(false);
            GameCenter.newbieGuideMng.CurGuildInstanceID = 0;
        }
    }

    /// <summary>
    /// Auto-advance for islock 2 steps. It fires 2 s after the tip appears; with times 1.5 that is
    /// 3.5 s after SetStyle.
    /// </summary>
    IEnumerator SetSelayDisplay() {
        yield return new WaitForSeconds(2.0f + curGuideRef.times);
        // Checked again because the step may have ended or changed during the wait.
        if (curGuideRef != null && curGuideRef.islock == 2)
        {
            DisPlayAll();
            if (nextID != 0)
            {
                GameCenter.newbieGuideMng.CurGuildInstanceID = curGuideRef.nextId;
            }
            else
            {
                lockObj.SetActive(false);
                GameCenter.newbieGuideMng.CurGuildInstanceID = 0;
            }
            StopCoroutine("SetSelayDisplay");
        }
    }

    /// <summary>
    /// Hides every tip, mask, frame and the hotspot. lockObj is left alone; only the end-of-guide
    /// paths hide it.
    /// </summary>
    protected void DisPlayAll()
    {
        arrowAndText.gameObject.SetActive(false);
        onlyText.gameObject.SetActive(false);
        onlyArrow.gameObject.SetActive(false);
        circularPanel.gameObject.SetActive(false);
		cardPanel.gameObject.SetActive(false);
        rectPanel.gameObject.SetActive(false);
        clickObj.SetActive(false);
        circular.gameObject.SetActive(false);
        rect.gameObject.SetActive(false);
    }

    /// <summary>
    /// Ends the guide only when the event passes true.
    /// </summary>
    protected void SkipAllEvent(bool _flag)
    {
        if (_flag)
            SkipAll(gameObject);
    }

    protected void SkipAllEvent()
    {
        SkipAll(gameObject);
    }

    /// <summary>
    /// The clicked object is ignored. Setting the instance id to 0 ends the guide and hides the
    /// blocker.
    /// </summary>
    protected void SkipAll(GameObject obj)
    {
        DisPlayAll();
        lockObj.SetActive(false);
        GameCenter.newbieGuideMng.CurGuildInstanceID = 0;
    }
    #endregion
}
