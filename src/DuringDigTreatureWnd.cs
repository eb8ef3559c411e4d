/*
 * Runs a digging countdown. The dig button hides itself, shows a slider and records the start
 * time. Update then drains the slider from 1 to 0 over maxTime seconds. When time runs out, it
 * asks the server for the search reward and closes the window. If the player is hit while the
 * window is enabled, the window closes early.
 */
using UnityEngine;

public class DuringDigTreatureWnd : GUIBase
{
    public UISlider slider;
    public UILabel timer;

    public GameObject CloseObj;
    public GameObject digObj;
    public float maxTime;

    protected float startTime;
    protected bool skipFlag = false;

    private void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;

        UIEventListener.Get(CloseObj).onClick = CloseWnd;
        UIEventListener.Get(digObj).onClick = Dig;
    }

    public void Dig(GameObject _obj)
    {
        Refresh();
    }

    void Update()
    {
        if (skipFlag)
        {
            float timeGap = Time.time - startTime;
            // Mathf.Lerp clamps its fraction, so with maxTime 5 and 2 seconds gone the slider is
            // 0.6 and the label reads 3.0; past maxTime it stays at 0.
            this.slider.value = Mathf.Lerp(1f, 0f, timeGap / maxTime);
            this.timer.text = (maxTime * this.slider.value).ToString("0.0");

            if (timeGap > maxTime)
            {
                // The flag is cleared before the reward request so the request goes out only once
                // per dig.
                skipFlag = false;
                this.timer.text = "0";
                GameCenter.searchTreasureMng.C2S_AskSearchTreasureReward();
                CloseWnd(gameObject);
            }
        }
    }

    private void OnEnable()
    {
        // Bound here and unbound in OnDisable, so only an enabled window reacts to hits.
        GameCenter.abilityMng.OnMainPlayerBeHit += BeHitCloseWnd; 
    }

    private void OnDisable()
    {
        GameCenter.abilityMng.OnMainPlayerBeHit -= BeHitCloseWnd; 
    }

    private void Refresh()
    {
        digObj.SetActive(false);
        slider.gameObject.SetActive(true);
        this.slider.value = 1f;

        this.startTime = Time.time;
        this.skipFlag = true;
    }

    protected void BeHitCloseWnd(SmartActor _fromUser)
    {
        CloseWnd(gameObject);
    }

    private void CloseWnd(GameObject _obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
    }
}
