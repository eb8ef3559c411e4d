/*
 * Shows the entourage currently in use on the HUD, with its portrait, level and HP bar, a revive
 * countdown after it dies, and a prompt to send one out. On bind it subscribes to the entourage
 * manager, to function unlocks and to scene changes. RefreshBase rebinds OnBaseUpdate to whichever
 * entourage is current and redraws everything, while Refresh patches only level or HP from single
 * attribute updates. EntourageDead compares the manager's cooldown timestamp with Time.time and,
 * if time remains, runs a one-second CountDown coroutine alongside a fill tween on cdSpr.
 * ShowFightTip decides the prompt from the scene type and whether no entourage is out.
 */
using UnityEngine;
using System.Collections;

public class EntourageFightWnd : GUIBase 
{
    public GameObject all;
    public GameObject entourageBtn;
    public UILabel lvLab;
    public UISprite hpSpr;
    public UISpriteEx headIcon;
    public UISprite cdSpr;
    public UILabel cdLab;
    public GameObject clickFightIcon;
    public GameObject tipFightObj;
    public UILabel nameLabel;
    public GameObject noName;
    /// <summary>
    /// Added to cdSpr in Awake and disabled by CountDown when the timer ends; it stays null if
    /// cdSpr was not assigned.
    /// </summary>
    protected TweenFill tweenFill;

    EntourageInfo curInfo;
    protected int hp;
   
    private void Awake()
    {
        if (entourageBtn != null)
        {
            UIEventListener.Get(entourageBtn).onClick = OpenEntourageWnd;
        }
        cdLab.gameObject.SetActive(false);
        cdSpr.gameObject.SetActive(false);
        if (cdSpr != null)
        {
            tweenFill = cdSpr.gameObject.AddComponent<TweenFill>();
        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        // SetSysOpenFun hides the whole panel until the Entourage function is unlocked, then
        // RefreshBase draws the current state.
        SetSysOpenFun();
        RefreshBase();


    }
    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // curInfo is captured here so the unbind branch detaches the same object; RefreshBase
            // may later replace it.
            curInfo = GameCenter.entourageMng.CurUsingEntourageInfo;
            if (curInfo != null)
            {
                curInfo.OnBaseUpdate += Refresh;
            }
            GameCenter.entourageMng.OnEntourageDeadEvent += EntourageDead;
            GameCenter.entourageMng.OnUsingEntourageChangeEvent += RefreshBase;
          
            GameCenter.mainPlayerMng.UpdateOpenFun += SysFunOpen;
            GameCenter.sceneMng.SceneStateChange += ChangeScene;
        }
        else
        {
            if (curInfo != null)
            {
                curInfo.OnBaseUpdate -= Refresh;
            }
            GameCenter.entourageMng.OnEntourageDeadEvent -= EntourageDead;
            GameCenter.entourageMng.OnUsingEntourageChangeEvent -= RefreshBase;
            
            GameCenter.mainPlayerMng.UpdateOpenFun -= SysFunOpen;
            GameCenter.sceneMng.SceneStateChange -= ChangeScene;
        }

    }
    void OnEnable()
    {
        // EntourageCD is compared against whole seconds of Time.time, so it holds the game-time
        // second at which the cooldown ends; enabling the HUD while that moment is still ahead
        // restarts the countdown display.
        if (GameCenter.entourageMng.EntourageCD > (int)Time.time)
        {
            EntourageDead();
        }


    }
    void RefreshBase()
    {
        if (curInfo != null)
        {
            // Detach from the previous entourage before switching so its updates no longer reach
            // this HUD.
            curInfo.OnBaseUpdate -= Refresh;
        }
        curInfo = GameCenter.entourageMng.CurUsingEntourageInfo;
        if (curInfo!=null)
        {
            // Removing before adding keeps a single subscription when the entourage has not
            // changed, for example when HandEvent already attached it.
            curInfo.OnBaseUpdate -= Refresh;
            curInfo.OnBaseUpdate += Refresh;
        }
        

        // With no entourage owned at all, the default head sprite and the click-to-fight icon are
        // shown; the else branch below then grays that icon and zeros the labels.
        if (curInfo==null &&  GameCenter.entourageMng.EntourageDic.Count == 0)
        {
            lvLab.text = "[b]" + 0;
            hpSpr.fillAmount = 0;
            clickFightIcon.SetActive(true);
            headIcon.spriteName = "i_h_016c";
        }
        if (curInfo != null)
        {
            headIcon.CurMaterialType = UISpriteEx.MaterialType.normal;
            headIcon.spriteName = curInfo.HeadIcon;
            clickFightIcon.SetActive(false);
            lvLab.text = "[b]" + curInfo.CurLevel.ToString();
            // Example: CurHP 300 of MaxHP 1200 gives a fill of 0.25.
            hpSpr.fillAmount = (float)curInfo.CurHP / (float)curInfo.MaxHP;
            if (nameLabel != null)
            {
                nameLabel.text = curInfo.Name;
            }
        }
        else
        {
            headIcon.CurMaterialType = UISpriteEx.MaterialType.Gray;
            lvLab.text = "[b]" + 0;
            hpSpr.fillAmount = 0;
        }
        if (noName != null)
        {
            noName.SetActive(curInfo == null);
        }
        if (nameLabel != null)
        {
            nameLabel.gameObject.SetActive(curInfo != null);
        }
        ShowFightTip();
    }

    /// <summary>
    /// Receives single-attribute changes from the current entourage; _state is not used, and tags
    /// other than Level and CurHP change nothing.
    /// </summary>
    void Refresh(ActorBaseTag _tag, int _value, bool _state)
    {

        switch (_tag)
        {
            case ActorBaseTag.Level:
                lvLab.text = "[b]" + _value.ToString();

                break;
            case ActorBaseTag.CurHP:
                hpSpr.fillAmount = (float)_value / (float)curInfo.MaxHP;
                // Zero HP grays the portrait to mark death; any other value restores the normal
                // material.
                if (_value == 0)
                {
                    headIcon.CurMaterialType = UISpriteEx.MaterialType.Gray;

                }
                else
                {
                    headIcon.CurMaterialType = UISpriteEx.MaterialType.normal;
                }
                break;
            default:
                break;
        }

        
    }
    void EntourageDead()
    {
        
        // Example: EntourageCD 130 and Time.time 100.4 give 130 - 100 = 30 seconds remaining.
        int  time = GameCenter.entourageMng.EntourageCD - (int)Time.time;
        if (time <=0)
        {
            cdLab.gameObject.SetActive(false);
            cdSpr.gameObject.SetActive(false);
            ShowFightTip();
        }
        else
        {
            cdLab.gameObject.SetActive(true);
            cdSpr.gameObject.SetActive(true);
            // The fight tip stays hidden while the cooldown runs and is reconsidered when the
            // countdown finishes.
            tipFightObj.SetActive(false);
            StartCountDown(time);
        }
      
    }
    void StartCountDown(int _time)
    {

        StartCoroutine(CountDown(_time));
        // The tween drains cdSpr's fill from 1 to 0 over the same number of seconds that the label
        // counts.
        TweenFill.Begin(cdSpr.gameObject, (float)_time, 1, 0);

    }
    /// <summary>
    /// Shows the remaining seconds, waits one second, then starts a fresh coroutine with one less;
    /// starting from 3, the label reads 3, 2, 1, 0, and after the wait that follows 0 the value
    /// becomes -1 and the display is hidden.
    /// </summary>
    IEnumerator CountDown(int time)
    {
        cdLab.text = "[b]" + time.ToString();

        time--;
        yield return SettingsMng.wait_1_Seconds;
        if (time < 0)
        {
            StopCoroutine("CountDown");
            cdLab.gameObject.SetActive(false);
            cdSpr.gameObject.SetActive(false);
            tweenFill.enabled = false;
            ShowFightTip();
        }
        else
        {

            StartCoroutine(CountDown(time));
        }

    }
    #region UI事件
    void OpenEntourageWnd(GameObject go)
    {
        // Opening the entourage window is refused inside the hero-kill map with client message
        // 135, and silently ignored in battlefield, country war field and sky ladder scenes.
        int entourageMapID = GameCenter.heroKillerMng.heroKillMapID;
        if (GameCenter.mainPlayerMng.MainPlayerInfo.SceneID == entourageMapID)
        {
            GameCenter.messageMng.AddClientMsg(135);
            return;
        }
        var sceStype = GameCenter.curGameStage.SceneType;
        if (sceStype == SceneType.BATTLEFIELD || sceStype == SceneType.COUNTRYWARFIELD || sceStype == SceneType.SKYLADDER)
        {
            return;
        }
        GameCenter.uIMng.SwitchToUI(GUIType.ENTOURAGE_MAIN, GUIType.NONE);
    }
    #endregion
    #region 系统开放

    protected void SetSysOpenFun()
    {
        all.gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Entourage, 1));
    }
    protected void SysFunOpen(int ID)
    {
        // Called with a system-open config ID; only an unlock whose sysId is Entourage reveals the
        // panel, and nothing in this method hides it again.
        FunctionType curFunID = (FunctionType)ConfigMng.Instance.GetSysOpenRef(ID).sysId;
        if (curFunID == FunctionType.Entourage)
        {
            all.gameObject.SetActive(true);
        }
    }
    #endregion

    void ChangeScene(bool _state)
    {
        if (_state)
        {
            // When a scene becomes active (true), the tip is reconsidered only once the cooldown
            // has passed.
            if (GameCenter.entourageMng.EntourageCD < (int)Time.time)
            {
                ShowFightTip();
            }
        }
    }
    
    void ShowFightTip()
    {


        // The tip appears only in city, camp, peace and scuffle scenes, and only when no entourage
        // is in use while the manager reports a nonzero active count.
        if (GameCenter.curGameStage.SceneType == SceneType.CITY || GameCenter.curGameStage.SceneType == SceneType.CAMPFIELD ||
         GameCenter.curGameStage.SceneType == SceneType.PEACEFIELD || GameCenter.curGameStage.SceneType == SceneType.SCUFFLEFIELD )
        {
            if (curInfo == null && GameCenter.entourageMng.CurActiveEntourageNum != 0)
            {

                tipFightObj.SetActive(true);
            }
            else
            {
                tipFightObj.SetActive(false);
            }
        }
        else
        {
            tipFightObj.SetActive(false);
        }
    }
}
