/*
 * Wraps one achievement, holding its config ref, current progress count and reward state, and
 * derives display text, a progress ratio and a one-item reward preview from them. It is built from
 * a ref, from a config ID, or from a network achieve record whose type serves as the config ID and
 * whose num is the progress. Every constructor leaves the state at Process. UpdateProcess sets the
 * state from progress against targetNum, and SetState marks the reward as taken. Getters fall back
 * to fixed values when the ref is missing.
 */
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class AchieveSingleInfo
{
    public AchievementRef achievementRef;
    public enum State
    {
        NotOpen = 0,
        FinishCanGetReward = 1,
        Process = 2,
        FinishGotReward = 3,
    }
    public int curAchieveProcess = 0;
    protected State curState = State.Process;
    public AchieveSingleInfo( AchievementRef _refData )
    {
        if( _refData == null ) 
        { 
            Debug.LogError("AchievementRef 参数为空，AchieveSingleInfo");
        }
        // The ref is stored even when null, so each getter below checks for it.
        achievementRef = _refData;
        
    }
    public AchieveSingleInfo( int _id )
    {
        achievementRef = ConfigMng.Instance.GetAchievementRef( _id );
        if(achievementRef == null)
        {
            Debug.LogError("成就配置表有问题找王芳");
        }
    }
    public AchieveSingleInfo( st.net.NetBase.achieve _data )
    {
        achievementRef = ConfigMng.Instance.GetAchievementRef( (int)_data.type );
        if( achievementRef == null )
        {
            Debug.LogError("成就配置表有问题找王芳");
        }
        // Progress is set directly, and the state stays Process until UpdateProcess is called,
        // even if num already reaches the target.
        curAchieveProcess = (int)_data.num;
    }
    public void UpdateProcess( int _curAchieveProcess )
    {
        curAchieveProcess = _curAchieveProcess;
        // With a target of 10, progress 9 gives Process and progress 10 or 12 gives
        // FinishCanGetReward; this also moves a taken reward back out of FinishGotReward.
        if( curAchieveProcess < MaxValue )
        {
            curState = State.Process;
        }
        else if( curAchieveProcess >= MaxValue )
        {
            curState = State.FinishCanGetReward;
        }
    }
    public void SetState()
    {
        // Only this method sets FinishGotReward.
        curState = State.FinishGotReward;
    }
    public AchieveTotalInfo.Type CurType
    {
        get
        {
            // The config type is cast to the enum, with None for a missing ref.
            return (AchieveTotalInfo.Type)(achievementRef == null ? (int)AchieveTotalInfo.Type.None : achievementRef.type);
        }
    }
    public int CurTargetType
    {
        get
        {
            return achievementRef == null ? -1 : achievementRef.targetType;
        }
    }
    public int AdvaneceAchieveTargetID
    {
        get
        {
            return achievementRef == null ? -1 : achievementRef.preAchieve;
        }
    }
    public State CurState
    {
        get
        {
            return curState;
        }
    }
    public string Name
    {
        get
        {
            return achievementRef == null ? "refIsNull" : achievementRef.name;
        }
    }
    public string Des
    {
        get
        {
            return achievementRef == null ? "refIsNull" : achievementRef.targetDes;
        }
    }
    public string PerAchieveDot
    {
        get
        {
            return achievementRef == null ? "refIsNull" : achievementRef.achievePoint.ToString();
        }
    }
    public string Process
    {
        get
        {
            int cur = curAchieveProcess;
            if( CurState != State.FinishGotReward )
            {
                // Progress 12 of 10 shows "[b]10/10"; once the reward is taken, the text shows the
                // full target whatever the stored progress is.
                cur = Mathf.Clamp(cur, 0, MaxValue);
            }
            else
            {
                cur = MaxValue;

            }
            return "[b]" + cur + "/" + MaxValue;
        }
    }
    public float ProcessRate
    {
        get
        {
            if( CurState == State.FinishGotReward ) return 1;
            // Progress 3 of 10 gives 0.3, and progress above the target is capped at 1.
            return Mathf.Clamp01((float)curAchieveProcess/(float)MaxValue );
        }
    }
    public List<EquipmentInfo> RewardList
    {
        get
        {
            // A new list with a single preview entry is built on each access.
            List<EquipmentInfo> equipList = new List<EquipmentInfo>();
            equipList.Add(new EquipmentInfo(RewardType, RewardNum, EquipmentBelongTo.PREVIEW));
            return equipList;
        }
    }

    public int MaxValue
    {
        get
        {
            return achievementRef == null ? -1 : achievementRef.targetNum;
        }
    }
    protected int RewardType
    {
        get
        {
            return achievementRef == null ? 5 : achievementRef.rewardItem;
        }
    }
    protected int RewardNum
    {
        get
        {
            return achievementRef == null ? 5 : achievementRef.rewardNum;
        }
    }
}
