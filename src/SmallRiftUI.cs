/*
 * Small rift child panel of the rift window. It shows the current small rift dungeon from config:
 * name, icon, description and a drop preview limited to the player's profession. It also shows
 * remaining entries, the diamond cost of a refresh and the ticket icon. The refresh and enter
 * buttons check cost or ticket locally before sending their request. The server's answer returns
 * through OnGetSmallRiftDataEvent, which this panel handles only while enabled. Preview item views
 * are pooled in dungeonItems by list position and reused across refreshes.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 小秘境
/// </summary>
public class SmallRiftUI : MonoBehaviour
{
    public UIButton refreshBtn;
    public UIButton gotoBtn;
    public UILabel nameLabel;
    public UISprite riftIcon;
    public UILabel numLab;
    public UILabel desLal;

    public UIGrid itemGird;
    public UIButton closeBtn;

    public UILabel dimondNum;

    public UISprite consumeSp;
    public GameObject consumeGo;

    public UIScrollView scrollView;

    private Dictionary<int, ItemUI> dungeonItems = new Dictionary<int, ItemUI>();


    private void Awake()
    {
        if (closeBtn != null)
            UIEventListener.Get(closeBtn.gameObject).onClick = delegate(GameObject a) {
                // Closing only deactivates the panel, which also unbinds its event in OnDisable.
                gameObject.SetActive(false);
            };

        if (refreshBtn != null)
            UIEventListener.Get(refreshBtn.gameObject).onClick = OnClickRefreshBtn;

        if (gotoBtn != null)
            UIEventListener.Get(gotoBtn.gameObject).onClick = OnClickIntoBtn;
    }

    private void OnEnable()
    {
        GameCenter.riftActMng.OnGetSmallRiftDataEvent += RefreshSmallRiftUI;
    }

    private void OnDisable()
    {
        GameCenter.riftActMng.OnGetSmallRiftDataEvent -= RefreshSmallRiftUI;
    }

    private void OnClickRefreshBtn(GameObject _go)
    {
        ParaConfigRef paraRef = ConfigMng.Instance.GetParaRef(1096);
        // The refresh cost is parameter 1096, or 20 when missing; bound and unbound diamonds count
        // together, so 12 plus 10 covers a cost of 20.
        int needDimondNum = paraRef != null ? (int)paraRef.val : 20;

        if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount + GameCenter.mainPlayerMng.MainPlayerInfo.BindDiamondCount >= needDimondNum)
        {
            GameCenter.riftActMng.C2S_ReqRefreshSmallRiftScene();
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(12, 209, false);
        }
    }

    private void OnClickIntoBtn(GameObject _go)
    {
        ParaConfigRef paraRef = ConfigMng.Instance.GetParaRef(1098);
        // Entering needs at least one of the ticket item named by parameter 1098 (7 when missing);
        // without one, a client message is shown with that item id.
        int riftId = paraRef != null ? (int)paraRef.val : 7;

        if (GameCenter.inventoryMng.GetNumberByID(riftId) > 0)
        {
            GameCenter.riftActMng.C2S_ReqIntoSmallRift();
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(12, riftId, true);
        }
    }

    public void RefreshSmallRiftUI(int _dungeonId)
    {
        DungeonRef dunRef = ConfigMng.Instance.GetDungeonRef(_dungeonId);
        if (dunRef != null)
        {
            if (nameLabel != null)
            {
                nameLabel.text = dunRef.dungenName;
            }

            if (riftIcon != null)
            {
                riftIcon.spriteName = dunRef.bgTexture;
            }

            if (desLal != null)
            {
                desLal.text = dunRef.dungeonDes;
            }
            
            //显示的物品
            List<int> idList = new List<int>();
            if(scrollView != null)
            {
                scrollView.ResetPosition();
            }
            // Every pooled view is hidden first and the loop below shows only as many as there are
            // items now, so with 5 views and 3 items, views 3 and 4 stay hidden.
            for (int i = 0; i < dungeonItems.Count; i++)
            {
                
                if(dungeonItems[i] != null)
                {
                    dungeonItems[i].gameObject.SetActive(false);
                }
            }
            for (int i = 0; i < dunRef.dropListShow.Count; i++)
            {
                int reqProf = -1;
                EquipmentRef itemRef = ConfigMng.Instance.GetEquipmentRef(dunRef.dropListShow[i]); 
                if(itemRef != null)
                {
                    reqProf = itemRef.req_prof;
                    // An item is kept only when it needs the player's profession or profession 0;
                    // ids missing from the equipment table are logged and left out.
                    if (reqProf == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || reqProf == 0)
                    {
                        idList.Add(dunRef.dropListShow[i]);
                    }
                }
                else
                {
                    Debug.LogError("物品表中找不到id为："+dunRef.dropListShow[i]+" 的配置");
                }
            }

            for (int i = 0; i < idList.Count; i++)
            {
                EquipmentInfo itemInfo = new EquipmentInfo(idList[i], EquipmentBelongTo.PREVIEW);
                // A view is spawned under the grid only for a position not yet in the pool;
                // existing views are refilled and reactivated.
                if(!dungeonItems.ContainsKey(i))
                {
                    ItemUI itemUI = GameCenter.spawner.SpawnItemUI(itemGird.transform, Vector3.zero, Vector3.one, true);
                    itemUI.FillInfo(itemInfo);
                    dungeonItems.Add(i, itemUI);
                }
                else
                {
                    dungeonItems[i].FillInfo(itemInfo);
                    dungeonItems[i].gameObject.SetActive(true);
                }
            }

            if (itemGird != null)
            {
                // Reposition lays out the grid after views were shown, hidden or added.
                itemGird.Reposition();
            }
        }

        // This and the sections below are updated even when the dungeon id has no config.
        if(numLab != null)
        {
            numLab.text = GameCenter.riftActMng.SmallCanIntoNum;
        }

        if(dimondNum !=null)
        {
            ParaConfigRef paraRef = ConfigMng.Instance.GetParaRef(1096);
            dimondNum.text = (paraRef != null ? (int)paraRef.val : 20).ToString();
        }

        if(consumeGo != null)
        {
            ParaConfigRef paraRef = ConfigMng.Instance.GetParaRef(1098);
            int riftId = paraRef != null ? (int)paraRef.val : 7;
            
            // The consume group is shown only for a positive ticket id, and its sprite comes from
            // that item's equipment config.
            consumeGo.SetActive(riftId > 0);
            EquipmentRef itemRef = ConfigMng.Instance.GetEquipmentRef(riftId);
            if(itemRef != null && consumeSp != null)
            {
                consumeSp.spriteName = itemRef.item_res;
            }
        }
    }
}
