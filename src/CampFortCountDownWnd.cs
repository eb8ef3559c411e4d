/*
 * Shows a ten-second countdown on timeLabel as soon as the object starts. It then swaps the timer
 * panel for the declaration panel and destroys its own object two seconds later.
 */
using System.Collections;
using UnityEngine;

public class CampFortCountDownWnd : MonoBehaviour {
    public UILabel timeLabel;

    public GameObject timePanel;

    public GameObject declarationPanel;

    public GameObject timeCountDonwObj;

    void Start()
    {
        StartCoroutine(CountDown(10));
    }

    void Update()
    { 
    }

    public void Set(int _time)
    {
        this.timeLabel.text = _time.ToString();
    }

    IEnumerator CountDown(int _time)
    {
        timePanel.SetActive(true);
        declarationPanel.SetActive(false);
        // The loop runs while _time >= 0, so starting from 10 the label shows 10 down to 0. That
        // is eleven values, one wait apart.
        while(_time >= 0)
        {
            if (timeLabel != null)
            {
                Set(_time);
            }
            --_time;
            yield return SettingsMng.wait_1_Seconds;
        }
        timePanel.SetActive(false);
        declarationPanel.SetActive(true);
        StopAllCoroutines();
        Invoke("ReleaseObject", 2f);
    }

    private void ReleaseObject()
    {
        DestroyImmediate(gameObject);
    }
}
