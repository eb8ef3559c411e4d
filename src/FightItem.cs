/*
 * Status card for a country-war fight. UpdateState first hides both panels and stops any running
 * countdown. It then shows either the in-progress panel, with the boss health bar, the attacking
 * side and a countdown, or the finished panel with the winner's labels. When the countdown reaches
 * zero, the coroutine waits one more second and asks the server for fresh fight info. Disabling
 * the object stops all its coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using st.net.NetBase;


public class FightItem : MonoBehaviour
{
    public GameObject unStop;
    public GameObject leftAttack;
    public GameObject rightAttack;

    public UILabel hp;
    public UIProgressBar bar;
    public UILabel fightRecudeTime;

    public GameObject stop;
    public UILabel duo;
    public UILabel sheng;
    public UILabel duo1;
    public UILabel sheng1;

    private StringBuilder sb = new StringBuilder();
    /// <summary>
    /// Handle for the running countdown, kept so UpdateState can stop it before starting another.
    /// </summary>
    private Coroutine countdown;

    public void UpdateState(int curHp, int defCampid, int remindTime, bool state, int winCamp)
    {
        unStop.SetActive(false);
        stop.SetActive(false);
        if (countdown != null)
        {
            StopCoroutine(countdown);
            countdown = null;
        }

        if (state)
        {
            unStop.SetActive(true);
            if (hp != null && bar != null && hp != null)
            {
                if (GameCenter.mainPlayerMng.campMng.MyCampInfo.MaxBossHp != 0)
                {
                    // Health is a fraction of the camp's max boss HP, e.g. 2500 of 10000 gives
                    // 0.25 on the bar and 25% in the label after rounding to two decimals. A max
                    // of 0 shows a full bar instead of dividing by zero.
                    bar.value = curHp / (float)GameCenter.mainPlayerMng.campMng.MyCampInfo.MaxBossHp;
                    hp.text = "[b]" + (UsualAPI.Round(curHp / (double)GameCenter.mainPlayerMng.campMng.MyCampInfo.MaxBossHp, 2) * 100).ToString() + "%";
                }
                else
                {
                    bar.value = 1f;
                    hp.text = "[b]100%";
                }
            }
            // A defending camp of Alliance lights the left attack marker; any other value lights
            // the right one.
            if (defCampid == (int)CampType.Alliance)
            {
                leftAttack.SetActive(true);
                rightAttack.SetActive(false);
            }
            else
            {
                leftAttack.SetActive(false);
                rightAttack.SetActive(true);
            }

            // Each in-progress update replaces any countdown already running.
            countdown = StartCoroutine(ReBackTime(remindTime, fightRecudeTime));
        }
        else
        {
            stop.SetActive(true);
            // Any winner value other than Alliance shows the duo labels.
            if (winCamp == (int)CampType.Alliance)
            {
                duo.gameObject.SetActive(false);
                duo1.gameObject.SetActive(false);
                sheng.gameObject.SetActive(true);
                sheng1.gameObject.SetActive(true);
            }
            else
            {
                duo.gameObject.SetActive(true);
                duo1.gameObject.SetActive(true);
                sheng.gameObject.SetActive(false);
                sheng1.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Formats seconds as hh:mm:ss, padding each part below 10 with a zero, e.g. 3725 is 1 h, 2
    /// min, 5 s, giving 01:02:05. Hours are not capped at 24. The shared sb is cleared at the start
    /// of each call.
    /// </summary>
    protected string SecondToTimeFormat(int second)
    {
        sb.Length = 0;
        int hour = second / 3600;
        sb.Append((hour >= 0 && hour < 10) ? "0" + hour + ":" : hour + ":");
        second -= hour * 3600;
        int min = second / 60;
        sb.Append((min >= 0 && min < 10) ? "0" + min + ":" : min + ":");
        second -= min * 60;
        sb.Append((second < 10) ? "0" + second : second.ToString());
        return sb.ToString();
    }

    IEnumerator ReBackTime(int second1, UILabel lab, int state = 0)
    {
        // The counter is decremented before display, so the first update already shows one second
        // less. For example, a start of 3 shows 00:00:02, 00:00:01 and 00:00:00, one second apart.
        while (second1 > 0)
        {
            second1--;
            if (lab != null)
            {
                lab.gameObject.SetActive(true);

                lab.text = "[b]" + SecondToTimeFormat(second1);
            }
            yield return SettingsMng.wait_1_Seconds;
        }
        yield return SettingsMng.wait_1_Seconds;
        // After the extra second the fight info is re-requested. A start of zero or less skips the
        // loop and requests after a single second.
        GameCenter.mainPlayerMng.campMng.C2S_AskCountryFightInfo();
    }

    void OnDisable()
    {
        // Stopping here also means a card disabled mid-countdown never sends the request at the
        // countdown's end.
        StopAllCoroutines();
    }
}
