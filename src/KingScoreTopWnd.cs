/*
 * Top-layer status widget for the king square war. Refresh checks whether the war is running and
 * either requests and shows the two scores with a countdown to the war's end, or shows the
 * preparation state with a countdown to the next war. Each countdown's timeout calls Refresh
 * again, so the widget keeps alternating between the two states on its own. The open button
 * switches to the king square war page.
 */
using UnityEngine;

public class KingScoreTopWnd:GUIBase {
  public GameObject openBtn;

  public GameObject isFighting;
  public UITimer fightingTimer;
  public UILabel tripLab;
  public UILabel allianceLab;

  public GameObject prepareObj;
  public UITimer beforeNextTimer;

  void Awake()
  {
    layer =  GUIZLayer.TOPWINDOW;
    // Not mutually exclusive, so it stays up alongside other windows.
    mutualExclusion = false;
    if (openBtn != null) UIEventListener.Get(openBtn.gameObject).onClick=ClickOpen;
  }

  void Start () {
    Refresh();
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

  protected override void HandEvent (bool _bind)
  {
    base.HandEvent(_bind);
    if(_bind)
    {
      // Removing before adding keeps the handler attached once even if binding runs twice.
      GameCenter.kingSquareMng.OnKingSquareScoreUpdate-=RefScore;
      GameCenter.kingSquareMng.OnKingSquareScoreUpdate+=RefScore;
    }
    else
    {
      GameCenter.kingSquareMng.OnKingSquareScoreUpdate-=RefScore;
    }
  }


  void ClickOpen(GameObject _obj)
  {
    GameCenter.uIMng.SwitchToUI(GUIType.COUNTRYFIGHTWND,SubGUIType.KINGSQUAREWAR,GUIType.NONE);
  }

  void RefTimeFighting()
  {
    if(fightingTimer!=null) {
      fightingTimer.gameObject.SetActive(true);
      fightingTimer.timeShowMode=UITimer.TimeShowMode.ChineseForHour;
      // Passes the seconds left plus the current realtimeSinceStartup, e.g. 600 seconds left at
      // 1000 gives 1600.
      fightingTimer.StartTimer(GameCenter.kingSquareMng.KingWarEndSeconds+(int)Time.realtimeSinceStartup);
      fightingTimer.onTimeOut=delegate (GameObject x) {
        fightingTimer.gameObject.SetActive(false);
        if(isFighting!=null)isFighting.SetActive(false);//国王战状态
        Refresh();
      };
    }
  }

  void RefTime()
  {
    if(beforeNextTimer!=null) {
      beforeNextTimer.gameObject.SetActive(true);
      if(isFighting!=null)isFighting.SetActive(false);
      beforeNextTimer.timeShowMode=UITimer.TimeShowMode.ChineseForHour;
      beforeNextTimer.StartIntervalTimer(GameCenter.kingSquareMng.TotalSeconds);
      beforeNextTimer.onTimeOut=delegate (GameObject x) {
        beforeNextTimer.gameObject.SetActive(false);
        if(isFighting!=null)isFighting.SetActive(true);
        if(prepareObj!=null)prepareObj.gameObject.SetActive(false);
        Refresh();
      };
    }
  }

  void Refresh()
  {
    if(GameCenter.kingSquareMng.IsInKingTime)
    {
      // RefScore runs at once with the manager's current values; OnKingSquareScoreUpdate redraws
      // them whenever it fires.
      GameCenter.kingSquareMng.C2S_RequestKingSquareScore();
      if(prepareObj!=null)prepareObj.gameObject.SetActive(false);
      if(isFighting!=null)isFighting.SetActive(true);//国王战状态
      RefScore();
      RefTimeFighting();
    }
    else
    {
      if(prepareObj!=null)prepareObj.gameObject.SetActive(true);
      if(isFighting!=null)isFighting.SetActive(false);//不在国王战状态
      RefTime();
    }
  }

  void RefScore()
  {
    if(tripLab!=null) {
      tripLab.text=GameCenter.kingSquareMng.Trip.ToString();
    }
    if(allianceLab!=null) {
      allianceLab.text=GameCenter.kingSquareMng.Alliance.ToString();
    }
  }
}
