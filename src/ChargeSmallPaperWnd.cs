/*
 * A small pop-up that shows an entourage 3D model, closes itself after a countdown, and has a
 * button that opens the recharge tab of the recharge window. Awake wires the two buttons, OnOpen
 * loads the model and starts the timer, and OnClose clears the model through the same Load3DObject
 * component on the texture.
 */
using UnityEngine;

public class ChargeSmallPaperWnd : GUIBase
{
    public GameObject closeBtn;
    public GameObject getBtn;
    public UITexture texture;
    public UITimer timers;
    /// <summary>
    /// Seconds before the window hides itself; zero or a negative value skips the timer in
    /// CountDowm, so the window then stays open until closed.
    /// </summary>
    public int countDowm = 10;

    private void Awake()
    {
        mutualExclusion = true;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = (GameObject x) =>
            {
                GameCenter.uIMng.HideGUI(GUIType.CHARGESMALLPAPER);
            };
        }
        if (getBtn != null)
        {
            UIEventListener.Get(getBtn).onClick = (GameObject x) =>
            {
                GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
            };
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
        CountDowm();
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Clears the model that Refresh loaded, so the next open loads it again from an empty
        // texture.
        if (texture != null)
        {
            Load3DObject load = texture.GetComponent<Load3DObject>();
            if (load != null)
            {
                load.CleanModel();
            }
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }
    void Refresh()
    {
        if (texture != null)
        {
            Load3DObject load = texture.GetComponent<Load3DObject>();
            if (load != null)
            {
                load.LoadModel(NGUI3DType.Entourage);
            }
        }
    }

    void CountDowm()
    {
        if (timers != null&&countDowm>0)
        {
            timers.gameObject.SetActive(true);
            timers.StartIntervalTimer(countDowm);
            // Assignment replaces any callback from an earlier open rather than adding a second
            // one; on timeout this same window is hidden by its GUIType.
            timers.onTimeOut = (GameObject x) =>
            {
                GameCenter.uIMng.HideGUI(GUIType.CHARGESMALLPAPER);
            };
        }
    }
}
