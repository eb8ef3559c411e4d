/*
 * Shows the guild's daily sign-in progress, lets the player sign in and lets them claim the reward
 * boxes unlocked by the guild's sign-in count. Enabling the window subscribes Refresh to
 * OnSignEvent and asks the server for sign data. Refresh looks up the sign config for the guild
 * level and turns it into four thresholds with their box drop IDs through GetRewardBoxNeedList. It
 * then fills one progress segment and one marker per threshold, and gives each reward box a state
 * and a click handler. The handlers send sign-in and claim requests or open the reward preview
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 公会日签界面
/// 其他玩家签到时，如果日签界面已打开，更新该界面签到数据
/// </summary>
public class DailySignWnd : MonoBehaviour
{
    public GameObject[] processPoints;
    public UILabel[] processNumberLabels;
    public GuildRewardBoxItem[] rewardBoxItems;
    public UILabel dresc;
    public GameObject closeBtn;
    public UISlider[] process;
    public GameObject signBtn;
    public UILabel signCount;
    public GameObject rewardPanel;
    public GuildRewardWnd rewardWnd;
    public UILabel GuildSignNumberLabel;
    public GameObject SignButtonEffect;

    [HideInInspector]
    public GuildRankingSignRef guildRankingSignRef;

    private void Awake()
    {
        if (signBtn != null)
        {
            // Added once in Awake, so enabling the window again does not stack handlers.
            UIEventListener.Get(signBtn).onClick += OnClickSign;
        }
    }

    private void OnEnable()
    {
        // The window subscribes before asking, so that sign data arriving through OnSignEvent is
        // drawn.
        GameCenter.guildMng.OnSignEvent += Refresh;
        GameCenter.guildMng.C2S_AskSignData();
    }

    private void OnDisable()
    {
        GameCenter.guildMng.OnSignEvent -= Refresh;
    }

    private void Refresh()
    {
        guildRankingSignRef = ConfigMng.Instance.GetGuildRankingSignRef(GameCenter.guildMng.MyGuildInfo.GuildLv);
        if(guildRankingSignRef == null)
        {
            Debug.LogError("Method:OnEnable---->guildRankingSignRef is null");
        }
        // The sign button is usable only while SignState is 0.
        SetSignButtonEnable(GameCenter.mainPlayerMng.guildMng.MyGuildInfo.SignState == 0);
        if(GuildSignNumberLabel != null)
        {
            GuildSignNumberLabel.text = GameCenter.mainPlayerMng.guildMng.MyGuildInfo.SignCount.ToString();
        }
      List<BoxReward>  needSignList = GetRewardBoxNeedList();

      // Each array must have one entry per threshold. With a missing config the list is empty, so
      // this check fails for any non-empty arrays and the reward boxes are not set up.
      if (processPoints.Length == needSignList.Count && processNumberLabels.Length == needSignList.Count)
      {
          bool isBreak = false;
          for (int i = 0; i < needSignList.Count; i++)
          {
              // Each bar segment is full once its threshold is reached; only the first unreached
              // segment gets a partial fill, later ones are emptied.
              bool reached = GameCenter.mainPlayerMng.guildMng.MyGuildInfo.SignCount >= needSignList[i].NeedPlayer;
              if (reached)
              {
                  process[i].value = 1.0f;
              }
              else if(!isBreak)
              {
                  // Segment i covers the span from the previous threshold up to its own. With
                  // thresholds 5, 10, 20 and 30 and 13 sign-ins, segments 0 and 1 are full,
                  // segment 2 gets (13 - 10) / (20 - 10) = 0.3, and segment 3 is 0.
                  if(i == 0)
                  {
                      process[i].value = ((float)GameCenter.mainPlayerMng.guildMng.MyGuildInfo.SignCount / needSignList[i].NeedPlayer);
                  }
                  else
                  {
                      process[i].value = (GameCenter.mainPlayerMng.guildMng.MyGuildInfo.SignCount - (float)needSignList[i - 1].NeedPlayer) / (needSignList[i].NeedPlayer - needSignList[i - 1].NeedPlayer);
                  }
                  isBreak = true;
              }
              else
              {
                  process[i].value = 0f;
              }
              // The marker shows only for reached thresholds; the label always shows the
              // threshold.
              processPoints[i].gameObject.SetActive(reached);
              processNumberLabels[i].text = needSignList[i].NeedPlayer.ToString();
          }
      }
      else
      {
          Debug.LogError("Method:Refresh---->processPoints.Length != needSignNumList.Count or processNumberLabels.Length != needSignList.Count");
          return;
      }
      // Holds the 1-based indices of the boxes already claimed.
      List<uint> SignReward = GameCenter.mainPlayerMng.guildMng.MyGuildInfo.SignReward;
      if (rewardBoxItems != null)
      {
          // Box i is tied to threshold i, so there must be no more boxes than the four thresholds.
          for (int i = 0; i < rewardBoxItems.Length; i++)
          {
              // The 1-based index is what the claim request sends and what SignReward is checked
              // against.
              rewardBoxItems[i].RewardBoxIndex = i + 1;
              if (SignReward.Contains((uint)(rewardBoxItems[i].RewardBoxIndex)))
              {
                  rewardBoxItems[i].SetHaveGot();
                  rewardBoxItems[i].SetNeedSignNum(needSignList[i].NeedPlayer);
                  // Claimed boxes get no click handler.
                  UIEventListener.Get(rewardBoxItems[i].gameObject).onClick = null;
              }
              else if (GameCenter.mainPlayerMng.guildMng.MyGuildInfo.SignCount >= needSignList[i].NeedPlayer)
              {
                  rewardBoxItems[i].SetCanGet(needSignList[i].NeedPlayer);
                  rewardBoxItems[i].setRewardBoxID(needSignList[i].RewardBoxID);
                  UIEventListener.Get(rewardBoxItems[i].gameObject).onClick = OnClickGetReward;
              }
              else
              {
                  rewardBoxItems[i].SetCanntGet(needSignList[i].NeedPlayer);
                  rewardBoxItems[i].setRewardBoxID(needSignList[i].RewardBoxID);
                  UIEventListener.Get(rewardBoxItems[i].gameObject).onClick = OnRewardBoxClick;
              }
          }
      }
    }

    /// <summary>
    /// Builds the four threshold and drop pairs from the config, in order from one to four. It
    /// returns an empty list when guildRankingSignRef is null.
    /// </summary>
    List<BoxReward> GetRewardBoxNeedList()
    {
        List<BoxReward> needSignList = new List<BoxReward>();
        if (guildRankingSignRef != null)
        {
            BoxReward box1 = new BoxReward();
            BoxReward box2 = new BoxReward();
            BoxReward box3 = new BoxReward();
            BoxReward box4 = new BoxReward();
            box1.NeedPlayer = guildRankingSignRef.boxplayersOne;
            box2.NeedPlayer = guildRankingSignRef.boxplayersTwo;
            box3.NeedPlayer = guildRankingSignRef.boxplayersThree;
            box4.NeedPlayer = guildRankingSignRef.boxplayersFour;
            box1.RewardBoxID = guildRankingSignRef.boxOne;
            box2.RewardBoxID = guildRankingSignRef.boxTwo;
            box3.RewardBoxID = guildRankingSignRef.boxThree;
            box4.RewardBoxID = guildRankingSignRef.boxFour;
            needSignList.Add(box1);
            needSignList.Add(box2);
            needSignList.Add(box3);
            needSignList.Add(box4);
        }
        return needSignList;
    }


    /// <summary>
    /// 点击签到按钮
    /// </summary>
    private void OnClickSign(GameObject _obj)
    {
        GameCenter.guildMng.C2S_AskSign();
        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.BUILDINGLIST);
       
        
    }

    /// <summary>
    /// 点击已满足领取条件的领取宝箱按钮
    /// </summary>
    private void OnClickGetReward(GameObject _obj)
    {
        GuildRewardBoxItem rewardItem = _obj.GetComponent<GuildRewardBoxItem>();
        if (rewardItem != null)
        {
            // The claim goes to the server by 1-based box index. The reward display is built at
            // once from the drop table of RewardBoxID, without waiting for a reply.
            GameCenter.guildMng.C2S_AskSignReward((ulong)rewardItem.RewardBoxIndex);
            List<DropContentRef> dropDataList = ConfigMng.Instance.GetDropItemListByDropId(rewardItem.RewardBoxID);
            List<EquipmentInfo> itemlist = new List<EquipmentInfo>();
            for (int i = 0; i < dropDataList.Count; i++)
            {
              EquipmentInfo equipment = new EquipmentInfo(dropDataList[i].rewardItemId,dropDataList[i].rewardNum,EquipmentBelongTo.PREVIEW);
              itemlist.Add(equipment);
            }
            // The gift type is set before RandomBoxReward, and the display plays only when the
            // current stage is a PlayGameStage.
            GameCenter.mainPlayerMng.inventoryMng.gifttype = GiftType.EffctCommon;
            PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
            if (stage != null)
                stage.RandomBoxReward(itemlist);
        }
        else
        {
            Debug.LogError("Method----->OnClickGetReward rewardItem is null");
            return;
        }

    }

    private void OnRewardBoxClick(GameObject _obj)
    {
        // The panel opens first, and it is filled only if the clicked object has a
        // GuildRewardBoxItem.
        rewardPanel.SetActive(true);
        GuildRewardBoxItem rewardItem = _obj.GetComponent<GuildRewardBoxItem>();
        if (rewardItem != null)
            rewardWnd.ShowReward(rewardItem.RewardBoxID);
    }

    /// <summary>
    /// 设置签到按钮是否可用
    /// </summary>
    private void SetSignButtonEnable(bool _enable)
    {

        UISpriteEx sprite = signBtn.GetComponentInChildren<UISpriteEx>();
        BoxCollider box = signBtn.GetComponent<BoxCollider>();

        // Disabling the collider blocks clicks, and the gray material marks the button as
        // inactive. Both change only when the sprite and the collider are present; the effect is
        // toggled on its own.
        if (sprite != null && box != null)
        {
            box.enabled = _enable;
            sprite.CurMaterialType = _enable ? UISpriteEx.MaterialType.normal : UISpriteEx.MaterialType.Gray;
        }
        if(SignButtonEffect != null)
        {
            SignButtonEffect.SetActive(_enable);
        }

    }

    /// <summary>
    /// One threshold: the sign-ins it needs and the drop ID of its box.
    /// </summary>
    public class BoxReward
    {
        public int NeedPlayer;
        public int RewardBoxID;
    }

}
