/*
 * Shows the window for the cart interception scene: whether the interception activity is open now,
 * its configured hours and a reward preview filtered to the player's profession. Everything is
 * drawn once in OnOpen with no event binding, so the window stays as drawn until it is opened
 * again. The go button asks the dart manager to enter the interception scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class DartAlongSubWnd : GUIBase
{


    public UIButton closeBtn;
    public GameObject inDartGo;
    #region 去截镖场景相关
    public GameObject canGoBtn;
    public GameObject notCanGoBtn;
    public UILabel timeLabel;
    public UIGrid rewardGird;
    List<ItemUI> dartReward = new List<ItemUI>();
    #endregion
	void Awake()
	{
        this.mutualExclusion = true;
        this.layer = GUIZLayer.TOPWINDOW;
        if (this.canGoBtn != null)
        {
            UIEventListener.Get(this.canGoBtn).onClick = OnClickGoToSceneBtn;
        }
        if (this.closeBtn != null)
        {
            UIEventListener.Get(this.closeBtn.gameObject).onClick = TryClose;
        }
	}

	protected override void OnOpen()
	{
        base.OnOpen();
        RefreshDartAlong();
    }
    #region 截镖场景
    private void OnClickGoToSceneBtn(GameObject _go)
    {
        GameCenter.dartMng.C2S_ReqGoToAlongDartScene();
    }

    private void RefreshDartAlong()
    {
        // One flag drives the go button, its disabled counterpart and the in-activity marker
        // together.
        bool isCanGo = GameCenter.dartMng.IsInAlongDartActTime();
        if (this.canGoBtn != null)
        {
            this.canGoBtn.SetActive(isCanGo);
        }
        if (this.notCanGoBtn != null)
        {
            this.notCanGoBtn.SetActive(!isCanGo);
        }
        if (this.inDartGo != null)
        {
            this.inDartGo.SetActive(isCanGo);
        }
        if (this.timeLabel != null)
        {
            ParaConfigRef openRef = ConfigMng.Instance.GetParaRef(1077);
            ParaConfigRef endRef = ConfigMng.Instance.GetParaRef(1078);
            // The start and end text come from the des strings of para configs 1077 and 1078.
            this.timeLabel.text = openRef.des + "--" + endRef.des;
        }

        RefreshDartReward();
    }
    private void RefreshDartReward()
    {
        for(int i = 0;i < dartReward.Count;i++)
        {
            if (dartReward[i] != null)
            {
                dartReward[i].gameObject.SetActive(false);
            }
        }
        List<DropContentRef> listRef = ConfigMng.Instance.GetDropItemListByDropId(111);
        List<DropContentRef> curList = null;
        if (listRef != null)
        {
            // Entries of drop 111 are kept when the first entry in their profession list matches
            // the player's profession or is 0; entries with an empty profession list are dropped.
            curList = listRef.FindAll(temp => temp.profNeededList.Count > 0 && (temp.profNeededList[0] == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || temp.profNeededList[0] == 0));
        }
        if (curList != null)
        {
            for (int i = 0; i < curList.Count; i++)
            {
                // The ItemUI pool grows only when there are more rewards than rows. All rows were
                // hidden above, so any rows beyond the filtered list stay hidden.
                if (this.dartReward.Count <= i)
                {
                    ItemUI temp = GameCenter.spawner.SpawnItemUI(this.rewardGird.transform, Vector3.zero, Vector3.one, true);
                    this.dartReward.Add(temp);
                }
                this.dartReward[i].gameObject.SetActive(true);
                this.dartReward[i].FillInfo(new EquipmentInfo(curList[i].rewardItemId, curList[i].rewardNum, EquipmentBelongTo.PREVIEW));
            }
            if (rewardGird != null)
            {
                rewardGird.Reposition();
            }
        }
    }

    #endregion
    /// <summary>
    /// Returns every spawned reward icon to the spawner.
    /// </summary>
    private void OnDestroy()
    {
        for (int i = 0; i < this.dartReward.Count; i++)
        {
            if (this.dartReward[i] != null)
            {
                GameCenter.spawner.DespawnItemUI(this.dartReward[i]);
            }
        }
        this.dartReward.Clear();
    }
    
}
