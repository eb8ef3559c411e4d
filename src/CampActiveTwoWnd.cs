using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CampActiveTwoWnd : SubWnd
{
    public GameObject isWaring;
    public UITimer beforeNextTimer;
    public UIButton goBtn;
    public UISpriteEx btnground;
    public UIButton checkReward;
    public GameObject rewardPanel;
    public GameObject rewardPanelCloseButton;	

    public ItemUI rewardItem;
    public UIGrid rewardGrid;
    private Dictionary<int, ItemUI> containedItemsDic = new Dictionary<int, ItemUI>();

    void Awake() {
        if (goBtn != null) {
            UIEventListener.Get(goBtn.gameObject).onClick += OnClickGo;
        }
        if (rewardPanelCloseButton != null)
        {
            UIEventListener.Get(rewardPanelCloseButton.gameObject).onClick +=OnCloseRewardPanel;
        }
    }

    void OnEnable()
    {
        // Refresh runs on every enable, so the button and timer match the current event state each
        // time the panel is shown.
        Refresh();
    }

    protected override void OnOpen()
    {
        base.OnOpen();

    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void OnClickGo(GameObject _obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.HONORBATTLE);
        // Inside the target scene, a plain move command is enough; from any other scene,
        // TraceToScenePos handles the scene change.
        if (GameCenter.curGameStage.SceneID == GameCenter.kingSquareMng.kingSquareInfo.SceneId)
        {
            Command_MoveTo cmd = new Command_MoveTo();
            cmd.destPos = new Vector3(153, 26, 48);
            cmd.maxDistance = 0;
            GameCenter.curMainPlayer.commandMng.PushCommand(cmd);
        }
        else
        {
            GameCenter.curMainPlayer.TraceToScenePos(GameCenter.kingSquareMng.kingSquareInfo.SceneId, new Vector3(153, 26, 48), ActionTypeAfterReach.None);
        }
        Debug.Log("yes you hide the MANYACTIVITIES!");
    }

    void OnCloseRewardPanel(GameObject _go)
    {
        rewardPanel.SetActive(false);
    }

    IEnumerator CloseWnd()
    {
       
        yield return SettingsMng.wait_01_Seconds;
        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
    }

    /// <summary>
    /// Any running countdown is stopped before restarting, so repeated refreshes do not leave two
    /// countdowns on one timer. onTimeOut is replaced, not added to.
    /// </summary>
    private void RefTime()
    {
        if (beforeNextTimer != null)
        {
            beforeNextTimer.gameObject.SetActive(true);
            if (isWaring != null)
            {
                isWaring.SetActive(false);
            }
            if (beforeNextTimer.isCountDown )
            {
                beforeNextTimer.StopTimer();
            }
            beforeNextTimer.timeShowMode = UITimer.TimeShowMode.ChineseForHour;
            // TotalSeconds is passed as is. The StartTimer calls in CountryBaseWnd instead add
            // Time.realtimeSinceStartup to the remaining time.
            beforeNextTimer.StartIntervalTimer(GameCenter.kingSquareMng.TotalSeconds);
            beforeNextTimer.onTimeOut = (GameObject x) =>
            {
                beforeNextTimer.gameObject.SetActive(false);
                if (isWaring != null)
                {
                    isWaring.SetActive(true);
                }
                if (goBtn != null)
                {
                    goBtn.gameObject.SetActive(true);
                }
            };
        }
    }

    void Refresh()
    {
        if (GameCenter.kingSquareMng.IsInKingTime)
        {
            if (goBtn != null)
            {
                goBtn.gameObject.SetActive(true);
            }
            if (beforeNextTimer != null)
            {
                beforeNextTimer.gameObject.SetActive(false);
            }
            if (isWaring != null)
            {
                isWaring.SetActive(true);
            }
        }
        else
        {
            if (goBtn != null)
            {
                goBtn.gameObject.SetActive(false);
            }
            RefTime();
        }
    }


    /// <summary>
    /// Each cached item goes back to the spawner, and then the cache is cleared.
    /// </summary>
    void OnDestroy()
    {
        // Destroy the items contained in the dic
        var store = containedItemsDic.GetEnumerator();
        while (store.MoveNext())
        {
            GameCenter.spawner.DespawnItemUI(store.Current.Value);
        }
        store.Dispose();
        containedItemsDic.Clear();
    }
}
