/*
 * Shows one icon entry of an opening-server activity page and wires its go-to button to another
 * game window. The main activity window creates these entries and calls SetOPenServiceBtnUI with
 * an icon record and a jump code, which fills the sprite and text and installs the click handler.
 * The same class also backs the row of tab toggles, where SetOpenDayToggle locks or unlocks a tab
 * by comparing the server's current open day with the tab's OpenTime. The two methods are used on
 * different instances and share no state.
 */
using UnityEngine;

/// <summary>
///开服活动中 一个info数据 代表一个小按钮
/// </summary>
public class OPenServiceBtnUI : MonoBehaviour
{
    public UISprite spIcon;

    public UILabel desLabel;

    public UIButton goToBtn;

    public GameObject openToggle;

    public GameObject notOpenToggle;

    public UILabel openDayLabel;

    public BoxCollider boxCollider;

    /// <summary>
    /// Fills the icon and description from _info and binds the go-to button to the window chosen by
    /// _goType. A null _info leaves the entry untouched, including any handler bound earlier.
    /// </summary>
    public void SetOPenServiceBtnUI( OpenServiceIconType _info , int _goType)
    {
        if (_info != null)
        {
            if (spIcon != null)
            {
                spIcon.spriteName = _info.icon;
            }

            if (desLabel != null)
            {
                desLabel.text = _info.des;
            }

            if (goToBtn != null)
            {
                // Assigning onClick with "=" replaces the previous handler, so refilling a pooled
                // entry rebinds its button to the new _goType instead of stacking handlers. The
                // lambda captures _goType, so the code is read at click time.
                UIEventListener.Get(goToBtn.gameObject).onClick = (go) =>
                {
                    // Each jump code opens a fixed window. Codes 1 and 4 both open the mall, and
                    // any code outside 1 to 13 makes the click do nothing.
                    switch (_goType)
                    {
                        case 1:
                            GameCenter.uIMng.SwitchToUI(GUIType.MALL);
                            break;
                        case 2:
                            // The chest manager's open type is set first, so it is already in
                            // place when SwitchToUI runs.
                            GameCenter.randomChestMng.JacketPotOpenType = JacketPotType.RANDCHEST;
                            GameCenter.uIMng.SwitchToUI(GUIType.RANDCHEST);
                            break;
                        case 3:
                            GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE);
                            break;
                        case 4:
                            GameCenter.uIMng.SwitchToUI(GUIType.MALL);
                            break;
                        case 5:
                            // The gated codes (5, 8, 9, 10, 11, 13) first ask the player manager
                            // whether the function is open, some with a sub-level argument such as
                            // 1 or 5. If it is closed, client message 163 is posted instead of
                            // opening the window.
                            if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, 1))
                            {
                                GameCenter.uIMng.SwitchToSubUI(SubGUIType.STRENG);
                            }
                            else
                            {
                                GameCenter.messageMng.AddClientMsg(163);
                            }
                            break;
                        case 6:
                            // Code 6 looks up the config of the player's current scene. The large
                            // map opens only outside dungeon, arena, battlefield and country-war
                            // scenes, and inside those scenes the click does nothing.
                            SceneRef sceneRef = ConfigMng.Instance.GetSceneRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
                            if (sceneRef.sort != SceneType.DUNGEONS && sceneRef.sort != SceneType.ARENA &&
                                sceneRef.sort != SceneType.BATTLEFIELD && sceneRef.sort != SceneType.COUNTRYWARFIELD)
                            {
                                GameCenter.uIMng.SwitchToUI(GUIType.LARGEMAP);
                            }
                            break;
                        case 7:
                            GameCenter.uIMng.SwitchToUI(GUIType.BACKPACK);
                            break;
                        case 8:
                            if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Mount))
                            {
                                GameCenter.uIMng.SwitchToUI(GUIType.MOUNT);
                            }
                            else
                            {
                                GameCenter.messageMng.AddClientMsg(163);
                            }
                            break;
                        case 9:
                            if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.TestField, 1))
                            {
                                NewTrialMainWnd.OpenTrialsWndByType(TrialsOpenType.Exp);
                            }
                            else
                            {
                                GameCenter.messageMng.AddClientMsg(163);
                            }
                            break;
                        case 10:
                            if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, 5))
                            {
                                GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.GemIntoSubWnd);
                            }
                            else
                            {
                                GameCenter.messageMng.AddClientMsg(163);
                            }
                            break;
                        case 11:
                            if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.StarCraft))
                            {
                                GameCenter.uIMng.SwitchToUI(GUIType.STARCRAFT);
                            }
                            else
                            {
                                GameCenter.messageMng.AddClientMsg(163);
                            }
                            break;
                        case 12:
                            GameCenter.uIMng.SwitchToUI(GUIType.GROWBOOK, SubGUIType.ACTIVITYEVERYDAYS);
                            break;
                        case 13:
                            if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Pet))
                            {
                                GameCenter.uIMng.SwitchToUI(GUIType.PET, SubGUIType.PETDEVOUR);
                            }
                            else
                            {
                                GameCenter.messageMng.AddClientMsg(163);
                            }
                            break;
                    }
                };
            }
        }
    }
    
    //控制图标 和锁的显示状态
    public void SetOpenDayToggle(OpenServiceInfo _info )
    {
        if (_info != null)
        {
            int _curOpenDay = GameCenter.openServiceMng.curOpenServiceDay;
            // _isShow is true while the activity is still locked. For example, on open day 2 a tab
            // with OpenTime 4 gives 2 < 4, so the lock object shows with the label "4". From day 4
            // on, the open object shows instead.
            bool _isShow = _curOpenDay < _info.OpenTime;
            if (openToggle != null)
            {
                openToggle.SetActive( !_isShow );
            }
            if (notOpenToggle != null)
            {
                notOpenToggle.SetActive(_isShow);
            }
            if (_isShow && openDayLabel != null)
            {
                openDayLabel.text = _info.OpenTime.ToString();
            }
            if (boxCollider != null)
            {
                // Turning off the collider while locked stops the tab from taking clicks, so
                // OnChangeToggle in the main window cannot fire for an activity that is not open
                // yet.
                boxCollider.enabled = !_isShow;
            }
        }        
    }
}
