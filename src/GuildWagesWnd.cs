/*
 * Previews the guild wage rewards and sends a wage amount the player types in. On open it reads a
 * drop id from a config parameter and keeps the drop entries whose first required profession is
 * the player's or the generic job. Each kept entry becomes a preview item in the grid. The send
 * button parses the typed amount and, if wages have not been sent yet, requests that amount and
 * closes the window; the close and cancel buttons only close it. Item cells are kept by index
 * across opens and are returned to the spawner when the object is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildWagesWnd : GUIBase {
    public UIGrid grid;
    public GameObject clostBtn;
    public GameObject canSendBtn;
    public GameObject cancleBtn;
    public UILabel donateVal;
    /// <summary>
    /// Item cells keyed by their index in rewardList. A cell is spawned only for an index that does
    /// not have one yet.
    /// </summary>
    Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();
    List<EquipmentInfo> rewardList = new List<EquipmentInfo>();
    private void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        if (clostBtn != null)
            UIEventListener.Get(clostBtn.gameObject).onClick = ClickClose;
        if(canSendBtn!=null)
            UIEventListener.Get(canSendBtn.gameObject).onClick = ClickSend;
        if(cancleBtn!=null)
            UIEventListener.Get(cancleBtn.gameObject).onClick = ClickClose;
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
    }

    private void ClickClose(GameObject _obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.GUILDWAGES);
    }
    private void ClickSend(GameObject _obj)
    {
        // The send is refused once wages have already been sent, or when the text is
        // empty or not numeric.
        int wages;
        if (donateVal!=null&&!GameCenter.guildMng.HasSendWages&&int.TryParse(donateVal.text, out wages))
        {
            GameCenter.guildMng.C2S_RequestSendHowmuchWages(wages);
            GameCenter.uIMng.HideGUI(GUIType.GUILDWAGES);
        }
    }
    private void ClickCancle(GameObject _obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.GUILDWAGES);
    }

    private void Refresh()
    {
        rewardList.Clear();
        ParaConfigRef getSalaryRewardRef = ConfigMng.Instance.GetParaRef((int)paraType.CAN_GET_SALARY_DROP);
        if(getSalaryRewardRef != null)
        {
            List<DropContentRef> dropContentRefs= ConfigMng.Instance.GetDropItemListByDropId((int)getSalaryRewardRef.val);
            List<DropContentRef> dropContentRefsProfession=null;
            if(dropContentRefs != null)
            {
                // Entries with an empty profession list are dropped, and only the first profession
                // in each list is tested.
                dropContentRefsProfession = dropContentRefs.FindAll(temp => temp.profNeededList.Count > 0 && (temp.profNeededList[0] == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || temp.profNeededList[0] == (int)JobType.NORMAL));
            }
            else
            {
                // A missing drop id only logs, and rewardList stays empty.
                Debug.LogError("掉落表中找不到：" + (int)getSalaryRewardRef.val + " 的掉落id配置。");
            }
            
            if (dropContentRefsProfession != null)
            {
                for (int i = 0; i < dropContentRefsProfession.Count; i++)
                {
                    int rewardId = dropContentRefsProfession[i].rewardItemId;
                    int rewardNum = dropContentRefsProfession[i].rewardNum;
                    rewardList.Add(new EquipmentInfo(rewardId, rewardNum, EquipmentBelongTo.PREVIEW));
                }
            }
        }

        for (int i = 0; i < rewardList.Count; i++)
        {
            EquipmentInfo cellInfo = rewardList[i];
            // Existing cells are left as they are; only a new index gets a cell that is spawned
            // and filled.
            if (!itemsItemUI.ContainsKey(i))
            {
                ItemUI newItemUI = GameCenter.spawner.SpawnItemUI(grid.transform, Vector3.zero, Vector3.one, true);
                newItemUI.FillInfo(cellInfo);
                itemsItemUI.Add(i, newItemUI);
            }
            if (grid != null)
            {
                grid.Reposition();
            }
        }
    }

    private void OnDestroy()
    {
        // Cells go back to the spawner instead of being destroyed. The dictionary is cleared after
        // the loop because it cannot change while it is being enumerated.
        foreach (KeyValuePair<int, ItemUI> item in itemsItemUI)
        {
            GameCenter.spawner.DespawnItemUI(item.Value);
        }
        itemsItemUI.Clear();
    }
}
