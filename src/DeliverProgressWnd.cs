/*
 * Shows a countdown bar before a cross-map teleport or a return to city, then performs that action
 * when maxTime runs out. Opening resets the bar and the start time and sets skipFlag, which tells
 * Update to drain the bar each frame. The close button, the timeout and a hit that leaves the main
 * player dead all go through CloseWnd. For cross-map teleports, CloseWnd puts the player back to
 * normal before hiding the window.
 */
using UnityEngine;
using st.net.NetBase;

public class DeliverProgressWnd : GUIBase
{
    public UISlider slider;
    public GameObject CloseObj;
    public float maxTime;

    protected float startTime;
    protected bool skipFlag;
	// Use this for initialization
	void Awake () {
        this.mutualExclusion = false;
        if (CloseObj != null)
        {
            UIEventListener.Get(CloseObj).onClick = CloseWnd;
        }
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

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // Removing the handler before adding it keeps a repeated bind from subscribing it
            // twice.
            GameCenter.abilityMng.OnMainPlayerBeHit -= BeHitCloseWnd;
            GameCenter.abilityMng.OnMainPlayerBeHit += BeHitCloseWnd;
        }
        else
        {
            GameCenter.abilityMng.OnMainPlayerBeHit -= BeHitCloseWnd;
        }
    }

    protected void BeHitCloseWnd(SmartActor _fromUser)
    {
        // Only a hit that leaves the main player dead interrupts the countdown; other hits are
        // ignored.
        if (GameCenter.curMainPlayer.isDead)
        {
            CloseWnd(this.gameObject);
        }
    }

    /// <summary>
    /// 关闭界面按钮/中断了
    /// </summary>
    /// <param name="_obj"></param>
    private void CloseWnd(GameObject _obj)
    {
        switch (GameCenter.crossMapDeliverMng.crossMapType)
        {
            case CrossMapType.CrossMapDeliver:
                GameCenter.curMainPlayer.GoNormal();
        	    break;
            case CrossMapType.ReturnCity:
    	        break;
        }
        CloseThisWnd();
    }

    private void CloseThisWnd()
    {
        GameCenter.uIMng.HideGUI(GUIType.DELIVERPROGRESS);
    }

    private void Refresh()
    {
        this.slider.gameObject.SetActive(true);
        this.slider.value = 1f;
        this.startTime = Time.time;
        this.skipFlag = true;
    }

    private void Update()
    {
        if (this.skipFlag)
        {
            float gap = Time.time - this.startTime;
            // Mathf.Lerp clamps its fraction to the range 0 to 1; with maxTime 5 and 2.5 seconds
            // elapsed, the bar is at 0.5.
            this.slider.value = Mathf.Lerp(1f, 0f, gap / maxTime);
            if (gap > this.maxTime)
            {
                this.skipFlag = false;
                //直接传送
                switch (GameCenter.crossMapDeliverMng.crossMapType)
                {
                    case CrossMapType.CrossMapDeliver:
                        // The teleport request is sent only if the main player is alive when the
                        // countdown runs out.
                        if (!GameCenter.curMainPlayer.isDead)
                        {
                            GameCenter.crossMapDeliverMng.C2S_TryDeliver();
                            GameCenter.curMainPlayer.GoNormal();
                        }
                        break;
                    case CrossMapType.ReturnCity:
                        //回城
                        GameCenter.changeLineMng.C2S_RequestReturnCity();
                        break;
                }
                CloseWnd(this.gameObject);
            }
        }
    }
}
