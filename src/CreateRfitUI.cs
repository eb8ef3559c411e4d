/*
 * Panel for picking a rift stone and creating a big rift team. CreateRiftStone builds one pooled
 * row per stone item listed in config and gives each row RefreshStoneItemData as its callback.
 * That callback stores the matching rift in riftActMng.curChooseRiftActRef and fills the labels,
 * and the create button then sends that rift's id. The first stone the player owns is selected
 * automatically by sending its row an OnClick message.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreateRfitUI : MonoBehaviour
{
    public UIButton closeBtn;
    public UIGrid stoneGird;
    public GameObject stonePrefab;
    public UISprite chooseSp;
    public UILabel bigRiftNameLab;
    public UILabel needLvLab;
    public UILabel desLabel;
    public UIButton createBigRiftBtn;

    List<GameObject> riftStoneItemList = new List<GameObject>();

    void Awake()
    {
        if (closeBtn != null)
        {
            // Closing only hides the panel; pooled rows and the current selection stay.
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject a) =>
            {
                this.gameObject.SetActive(false);
            };
        }
        if (createBigRiftBtn != null)
        {
            UIEventListener.Get(createBigRiftBtn.gameObject).onClick = OnClickCreateBigRift;
        }
    }


    void OnClickCreateBigRift(GameObject _go)
    {
        // Nothing happens until a stone has set curChooseRiftActRef.
        if (GameCenter.riftActMng.curChooseRiftActRef != null)
        {
            if(GameCenter.mainPlayerMng.MainPlayerInfo.Level >= GameCenter.riftActMng.curChooseRiftActRef.needLv)
            {

                // Only team members who are not the leader are blocked. Players without a team and
                // team leaders both go on to create.
                if(GameCenter.teamMng.isInTeam && !GameCenter.teamMng.isLeader)
                {
                    //队伍状态不能创建 队伍

                    GameCenter.messageMng.AddClientMsg(1115);
                }
                else
                {
                    // Sets the team member limit to 5 before the create request carries the
                    // selected rift id.
                    GameCenter.teamMng.LimitNumb = 5;
                    GameCenter.riftActMng.C2S_CreateRiftTeam(GameCenter.riftActMng.curChooseRiftActRef.id);
                }
            }
            else
            {
                //等级不足
                GameCenter.messageMng.AddClientMsg(13);                
            }
        }
    }

    public void CreateRiftStone()
    {
        // index stays -1 when the player owns none of the stones, and then no row is selected
        // automatically.
        int index = -1;
        for (int i = 0; i < riftStoneItemList.Count; i++)
        {
            if (riftStoneItemList[i] != null)
            {
                riftStoneItemList[i].SetActive(false);
            }
        }
        List<int> listStone = ConfigMng.Instance.GetBigRiftStoneItemList();
        for (int i = 0; i < listStone.Count; i++)
        {
            GameObject go = null;
            if (riftStoneItemList.Count <= i)
            {
                go = Instantiate(stonePrefab) as GameObject;
                go.transform.parent = stoneGird.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                riftStoneItemList.Add(go);
            }
            else
            {
                go = riftStoneItemList[i];
            }
            if (go != null)
            {
                go.SetActive(true);
                // Keeps only the first owned stone in config order. For example, if the player
                // owns stones at positions 1 and 3, index becomes 1.
                if (index < 0 && GameCenter.inventoryMng.GetNumberByID(listStone[i]) > 0)
                {
                    index = i;
                }
                BigRiftStoneItem bigRiftStoneItem = go.GetComponent<BigRiftStoneItem>();
                if (bigRiftStoneItem != null)
                {
                    bigRiftStoneItem.RefreshBigStoneItem(listStone[i], RefreshStoneItemData);
                }
            }
        }
        if (stoneGird != null)
        {
            stoneGird.Reposition();
        }
        if (index >= 0 && riftStoneItemList.Count > index && riftStoneItemList[index] != null)
        {
            // Simulates a tap on that row through Unity's SendMessage. DontRequireReceiver keeps
            // the call silent when no component on the row has an OnClick method.
            riftStoneItemList[index].SendMessage("OnClick", riftStoneItemList[index], SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Maps the stone item back to its rift config. An item with no rift leaves the previous
    /// selection and labels unchanged.
    /// </summary>
    void RefreshStoneItemData(int _itemId)
    {
        RiftActRef actRef = ConfigMng.Instance.GetRiftActDataFromItemID(_itemId);
        if (actRef != null)
        {
            GameCenter.riftActMng.curChooseRiftActRef = actRef;
            if (bigRiftNameLab != null)
            {
                bigRiftNameLab.text = actRef.riftName;
            }
            if (needLvLab != null)
            {
                // The level text gets one color tag when the player meets needLv and another when
                // not.
                string colorDesc = GameCenter.mainPlayerMng.MainPlayerInfo.Level >= actRef.needLv ? "[6FFF63FF]" : "[FF5466FF]";
                needLvLab.text = colorDesc + actRef.needLv.ToString();
            }
            if (desLabel != null)
            {
                desLabel.text = actRef.riftDes.Replace("\\n", "\r\n");
            }
            if (chooseSp != null)
            {
                EquipmentRef cRef = ConfigMng.Instance.GetEquipmentRef(_itemId);
                if (cRef != null && chooseSp != null)
                {
                    chooseSp.spriteName = cRef.item_res;
                }
            }
        }
    }
}
