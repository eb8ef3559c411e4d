/*
 * Tracks the player's climb-tower state for the boxing club from server messages and sends the
 * matching requests. Init registers four network handlers. Each handler casts its packet to the
 * expected type, updates the shared BoxingClubInfo or a reward list, and then invokes the matching
 * public Action so listeners can refresh. The request methods send action codes; the challenge and
 * first-reward requests also record local state that is used later. The tower-data message has to
 * arrive before any reset, sweep or first-reward message, because those handlers write into the
 * info object it creates.
 */
using System;
using System.Collections.Generic;
using st.net;

public class BoxingClubMng
{
  public Action OnGetBoxClubInfo;
  public Action OnBoxClubReset;
  public Action OnBoxClubSweep;
  public Action OnBoxClubFirsetReward;

  private BoxingClubInfo mBoxClubInfo;
  private List<EquipmentInfo> sweepRewardList = new List<EquipmentInfo>();
  private List<EquipmentInfo> firstRewardList = new List<EquipmentInfo>();

  #region 单例
  private int littleMapClubNum = 1;

  public BoxingClubInfo BoxClubInfo
  {
    get { return mBoxClubInfo; }
  }

  public BoxingClubRef CurBoxClubRef
  {
    get
    {
      if (mBoxClubInfo == null)
        return null;
      // If the current tower id has no config entry, this falls back to the previous id. For
      // example, CurrentTower 10 with no ref for 10 returns ref 9, and it returns null if neither
      // exists.
      BoxingClubRef bcRef = ConfigMng.Instance.GetBoxingClubRef(mBoxClubInfo.CurrentTower);
      if (bcRef == null)
        bcRef = ConfigMng.Instance.GetBoxingClubRef(mBoxClubInfo.CurrentTower - 1);
      return bcRef;
    }
  }
 
  public static BoxingClubMng CreateNew()
  {
    // An existing instance is reused: its handlers are unregistered first so that Init does not
    // register them a second time, and its reward lists are cleared.
    if (GameCenter.boxingClubMng == null) {
      var bcm = new BoxingClubMng ();
      bcm.Init ();
      return bcm;
    } else {
      GameCenter.boxingClubMng.UnRegist ();
      GameCenter.boxingClubMng.Init ();
      return GameCenter.boxingClubMng;
    }
  }
  #endregion

  protected void Init()
  {
    firstRewardList.Clear();
    sweepRewardList.Clear();
    MsgHander.Regist(53842, S2C_GetClimbTowerData);
    MsgHander.Regist(53843, S2C_ClimbTowerReset);
    MsgHander.Regist(53844, S2C_ClimbTowerSweep);
    MsgHander.Regist(53845, S2C_ClimbTowerFirstReward);
  }

  protected void UnRegist()
  {
    MsgHander.UnRegist(53842, S2C_GetClimbTowerData);
    MsgHander.UnRegist(53843, S2C_ClimbTowerReset);
    MsgHander.UnRegist(53844, S2C_ClimbTowerSweep);
    MsgHander.UnRegist(53845, S2C_ClimbTowerFirstReward);
  }
 
  protected void S2C_GetClimbTowerData(st.net.NetBase.Pt _pt)
  {
    pt_climb_tower_data_d252 pt = _pt as pt_climb_tower_data_d252;
    if (pt != null )
    {
      // The whole info object is replaced on each data message, so a BoxClubInfo reference taken
      // earlier still points to the old object.
      mBoxClubInfo = new BoxingClubInfo(pt);
      if (OnGetBoxClubInfo != null)
        OnGetBoxClubInfo();
    }
  }
  protected void S2C_ClimbTowerReset(st.net.NetBase.Pt _pt)
  {
    pt_climb_tower_reset_d253 pt = _pt as pt_climb_tower_reset_d253;
    if (pt!=null) {
      // A reset moves the current tower back to 0 and uses up one reset.
      mBoxClubInfo.SetNewCurTowerId (0);
      mBoxClubInfo.ReduceResetTimes ();
      if (OnBoxClubReset != null)
        OnBoxClubReset ();
    }
  }
  protected void S2C_ClimbTowerSweep(st.net.NetBase.Pt _pt)
  {
    pt_climb_tower_fast_d254 pt = _pt as pt_climb_tower_fast_d254;
    if (pt!=null) {
      mBoxClubInfo.SetNewCurTowerId (pt.tower_id);
      // The sweep list is rebuilt from the packet's items each time, and each item is created with
      // the PREVIEW belonging.
      sweepRewardList.Clear();
      for(int i=0;i<pt.items.Count;i++)
      {
        EquipmentInfo e = new EquipmentInfo((int)pt.items[i].item_id,(int)pt.items[i].item_num,EquipmentBelongTo.PREVIEW );
        sweepRewardList.Add(e);
      }
         
      // The reward display runs only when the packet carried items and the current stage is a
      // PlayGameStage. The sweep event fires either way.
      if (sweepRewardList.Count> 0)
      {
        GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
        PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
        if (stage != null)
          stage.RandomBoxReward(sweepRewardList);
      }
      if (OnBoxClubSweep != null)
        OnBoxClubSweep ();
    }
  }
  protected void S2C_ClimbTowerFirstReward(st.net.NetBase.Pt _pt)
  {
  
    pt_climb_tower_first_reward_d255 pt = _pt as pt_climb_tower_first_reward_d255;
    if (pt!=null) { 
      mBoxClubInfo.SetFirstRewardPicked (pt.tower_id);

      // This shows the list handed to C2S_ClimbTowerFirstReward, so that request must come before
      // this response for anything to be shown.
      if (firstRewardList.Count> 0)
      {
        GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
        PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
        if (stage != null)
          stage.RandomBoxReward(firstRewardList);

      }
      if (OnBoxClubFirsetReward != null)
        OnBoxClubFirsetReward ();
    }
  }

  public void C2S_GetClimbTowerData()
  {
    NetMsgMng.SendMsg(new pt_action_d002 { action = 70 });
  }

  /// <summary>
  /// 进入匹配界面（1会自动打开当前，2打开下个）
  /// </summary>
  /// <param name="type"></param>
  public void C2S_ClimbTowerChallenge(int type)
  {
    NetMsgMng.SendMsg(new pt_action_d002 { action = 73 });
    // Type 1 sets the little-map tower number to the current tower, leaving it unchanged if no
    // info has arrived yet. Type 2 advances it by one, so 4 becomes 5. Any other value only sends
    // the request.
    switch(type)
    {
      case 1:
        if (GameCenter.boxingClubMng.BoxClubInfo != null)
          LittleMapClubNum = GameCenter.boxingClubMng.BoxClubInfo.CurrentTower;
        break;
      case 2:
        LittleMapClubNum = LittleMapClubNum+1;
        break;
    }
  }

  public void C2S_ClimbTwiceChallenge()
  {
    NetMsgMng.SendMsg(new pt_action_d002 { action = 75 });
  }

  public void C2S_ClimbTowerReset()
  {
    NetMsgMng.SendMsg(new pt_action_d002 { action = 72 });
  }

  public void C2S_ClimbTowerSweep()
  {
    NetMsgMng.SendMsg(new pt_action_d002 { action = 74 });
  }

  public void C2S_ClimbTowerFirstReward(int _id,List<EquipmentInfo> list)
  {
    // The tower id is widened to UInt64 as the packet payload. The caller's list is kept by
    // reference, not copied, and is shown when the reward response arrives.
    NetMsgMng.SendMsg(new pt_action_int_d003 { action = 71, data = (UInt64)_id});
    firstRewardList.Clear();
    firstRewardList = list;
  }

  /// <summary>
  /// Starts at 1. Within this class, only C2S_ClimbTowerChallenge changes it.
  /// </summary>
  public int LittleMapClubNum
  {
    get
    {
      return littleMapClubNum;
    }
    protected set
    {
      littleMapClubNum = value;
    }
  }
}
