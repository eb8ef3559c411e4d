/*
 * Draws one destination entry on the large map and handles its click. Tapping the current map
 * closes the window, an unlocked map asks for confirmation before a fly request, and a locked one
 * shows a notice. FillMapSpot stores the entry and must run before a click can do anything.
 */
using UnityEngine;
using System;

public class SingleMapSpot : MonoBehaviour
{
    public UILabel mapSpotName;//地图名字
    public UISpriteEx back;//地图背景
    public GameObject nowPos;//当前位置
    public GameObject tagetBut;//目标位置

    public UILabel needLevLabel;//解锁等级

    public Action CloseWnd;//关闭窗口回调

    private LargeMapInfo curMapSpot;
    private bool isInMap;
    void Awake()
    {
        UIEventListener.Get(tagetBut).onClick += OnClickToFly;
    }

    public void FillMapSpot(LargeMapInfo info, bool isHere)
    {
        curMapSpot = info;
        isInMap = isHere;

        if (null != mapSpotName)
        {
            mapSpotName.text = curMapSpot.MapName;
        }
        if (null != back)
        {
            // Gray follows HadUnLock, while the level label below compares the player's level with
            // UnlockValue; the two are set independently.
            back.CurMaterialType = curMapSpot.HadUnLock ?UISpriteEx.MaterialType.normal: UISpriteEx.MaterialType.Gray;
        }
        if (null != nowPos)
        {
            nowPos.SetActive(isHere);
        }
        if (null != needLevLabel)
        {
            needLevLabel.gameObject.SetActive(GameCenter.mainPlayerMng.MainPlayerInfo.Level < info.UnlockValue);
            needLevLabel.text = "[b]" + info.UnlockValue;
        }
    }

    protected void OnClickToFly(GameObject obj)
    {
        if (curMapSpot != null)
        {
            if (isInMap)
            {
                if (CloseWnd != null)
                    CloseWnd();
            }
            else
            {
                if (curMapSpot.HadUnLock)
                {
                    // Message 181 takes the map name and teleport cost as arguments. Only the
                    // confirm callback sends the fly request by map id and hides the large map;
                    // the cancel callback does nothing.
                    GameCenter.messageMng.AddClientMsg(181, new string[] { curMapSpot.MapName, curMapSpot.CeleportCast.ToString() }, (arr) =>
                    {
                        GameCenter.largeMapMng.C2S_AskFlyMapPoint(curMapSpot.MapID);
                        GameCenter.uIMng.HideGUI(GUIType.LARGEMAP);
                    }, (arr) =>
                    {
                    });
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(180);
                }
            }
        }
    }
}
