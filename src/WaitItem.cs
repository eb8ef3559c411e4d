/*
 * One row of the war schedule. UpdateState hides every state object, then shows either the
 * confirmed state, with attack and defence badges and a countdown, or the unconfirmed state, with
 * both camps' honour. The countdown is a coroutine that stops when the object is disabled.
 */
using UnityEngine;
using System.Collections;
using System.Text;

public class WaitItem : MonoBehaviour {

  public GameObject unSure;
  public UILabel duoHonor;
  public UILabel shengHonor;
  public UILabel sureTime;

  public GameObject sure;
  public GameObject duoAttack;
  public GameObject duoDef;
  public GameObject shengAttack;
  public GameObject shengDef;
  public UILabel fightTime;

  private StringBuilder sb=new StringBuilder();
  /// <summary>
  /// defcampid 2 marks Sheng as defender and Duo as attacker; any other value reverses the roles. A
  /// positive time restarts the countdown, so only one runs at a time.
  /// </summary>
  public void UpdateState(bool state,int duoH,int shengH,int time,int defcampid) {
    sure.SetActive(false);
    unSure.SetActive(false);
    duoAttack.SetActive(false);
    duoDef.SetActive(false);
    shengAttack.SetActive(false);
    shengDef.SetActive(false);
    fightTime.gameObject.SetActive(true);
    if(state) {
      sure.SetActive(true);
      if(defcampid==2) {
        shengDef.SetActive(true);
        duoAttack.SetActive(true);
      }
      else {
        shengAttack.SetActive(true);
        duoDef.SetActive(true);
      }
      if(time>0) {
        StopAllCoroutines();
        StartCoroutine(ReBackTime(time,fightTime));
      }
    }
    else {
      unSure.SetActive(true);
      duoHonor.text="[b]"+duoH;
      shengHonor.text="[b]"+shengH;
    }
  }

  protected string SecondToTimeFormat(int second)
  {
    sb.Length=0;
    int h=second/3600;
    // Pads each part to two digits: 3725 seconds gives "01:02:05".
    sb.Append(h>=0&&h<10?"0"+h+":":h+":");
    second=second-h*3600;
    int m=second/(60);
    sb.Append(m>=0&&m<10?"0"+m+":":m+":");
    second=second-m*60;
    sb.Append(second<10?"0"+second:second.ToString());
    return sb.ToString();
  }

  IEnumerator ReBackTime(int second1,UILabel lab,int state=0)
  {
    // Decrements before showing, so a start of 10 shows 9 first and reaches 0 about ten seconds
    // later.
    while(second1>0)
    {
      second1--;
      if(lab!=null) {
        lab.gameObject.SetActive(true);
        lab.text="[b]"+SecondToTimeFormat(second1);
      }
      yield return SettingsMng.wait_1_Seconds;
    }
    yield return SettingsMng.wait_1_Seconds;
  }

  void OnDisable()
  {
    StopAllCoroutines();
  }
}
