/*
 * Runs the world map sub-window, which shows map spots and left and right scroll arrows. When
 * events are bound, it subscribes to largeMapMng.UpdateLargeMap and then calls AllMapAdd, and each
 * update refills the spots from LargeMapDic. The spot for the player's current scene is flagged.
 * Any spot can close the window through its CloseWnd event. Moving the clipped panel switches the
 * arrows to match how near the view is to either edge.
 */
using UnityEngine;

public class WorldMapWnd : SubWnd
{
    public SingleMapSpot[] mapSpots;
    public GameObject closeBtn;
    public UIPanel worldMapUIpanel;
    public GameObject leftArrow;
    public GameObject rightArrow;
    public float  mapMoveOffset = 15f;

    void Awake()
    {
        UIEventListener.Get(closeBtn.gameObject).onClick += OnClickClose;

        for (int i = 0; i < mapSpots.Length; i++)
        {
            mapSpots[i].CloseWnd += CloseThisWnd;
        }

        if (worldMapUIpanel != null)
        {
            worldMapUIpanel.onClipMove = onWorldUiPanelMove;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        onWorldUiPanelMove(worldMapUIpanel);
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
            // Subscribing before calling AllMapAdd means that an update raised during that call
            // reaches ReFreshMapSpot.
            GameCenter.largeMapMng.UpdateLargeMap += ReFreshMapSpot;
            GameCenter.largeMapMng.AllMapAdd();
        }
        else
        {
            GameCenter.largeMapMng.UpdateLargeMap -= ReFreshMapSpot;
        }
    }

    void OnClickClose(GameObject _obj)
    {
        CloseUI();
    }

    void onWorldUiPanelMove(UIPanel panel)
    {
        // Within mapMoveOffset (15 by default) of the left edge, the left arrow is hidden. Within
        // the same distance of clipRange.z, the right arrow is hidden; everywhere else both are
        // shown. With clipRange.z 1000, an offset.x of 5 hides the left arrow and 990 hides the
        // right one.
        if (Mathf.Abs(panel.clipOffset.x) < mapMoveOffset)
        {
            if (leftArrow != null)
            {
                leftArrow.SetActive(false);
            }
            if (rightArrow != null)
            {
                rightArrow.SetActive(true);
            }
        }
        else if (Mathf.Abs(panel.clipRange.z - panel.clipOffset.x) < mapMoveOffset)
        {
            if (leftArrow != null)
            {
                leftArrow.SetActive(true);
            }
            if (rightArrow != null)
            {
                rightArrow.SetActive(false);
            }
        }
        else
	    {
		    if (leftArrow != null)
            {
                leftArrow.SetActive(true);
            }
            if (rightArrow != null)
            {
                rightArrow.SetActive(true);
            }
	    }
    }

    void ReFreshMapSpot()
    {
        System.Collections.Generic.Dictionary<int, LargeMapInfo> temp = GameCenter.largeMapMng.LargeMapDic;
        int currentSceneId = GameCenter.mainPlayerMng.MainPlayerInfo.SceneID;

        foreach (int key in temp.Keys)
        {
            // Keys are treated as 1-based, so key k fills mapSpots[k-1]. Keys larger than the
            // number of spots are skipped.
            if (key <= mapSpots.Length)
            {
                mapSpots[key - 1].FillMapSpot(temp[key], currentSceneId == temp[key].TargetScene);
            }
        }
    }

    void CloseThisWnd()
    {
        CloseUI();
    }
}
