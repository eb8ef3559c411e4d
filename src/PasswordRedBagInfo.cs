/*
 * Wraps one pwd_red_list server record so that UI code can read a password red packet's id, sender
 * name, password text, state and timing through properties. UpdateHas and UpdateNotRed write the
 * record's state field directly, to 2 and to 0. State, CanGot, IsGot and NoGet all cast that same
 * field to PasswordRedBagState, so they reflect those writes at once. RestTime counts down from
 * 10800 using the elapsed time between the record's creation time and
 * GameCenter.mainPlayerMng.CurTime.
 */
using UnityEngine;
using st.net.NetBase;

public class PasswordRedBagInfo
{
    /// <summary>
    /// Every state property reads its state field back, and the Update methods are the only code
    /// here that writes it.
    /// </summary>
    protected pwd_red_list serverData;

    /// <summary>
    /// 密令红包构造函数
    /// </summary>
    /// <param name="_serverData"></param>
    public PasswordRedBagInfo(pwd_red_list _serverData)
    { 
        this.serverData = _serverData;
    }

    public void UpdateHas(pt_rev_red_response_d25a _data)
    {
        // Only the stored state changes; id, name, password and time keep their server values.
        this.serverData.state = 2;
    }

    public void UpdateNotRed(pt_rev_red_response_d25a _data)
    {
        this.serverData.state = 0;
    }
    
    /// <summary>
    /// 红包ID
    /// </summary>
    public ulong ID
    {
        get
        {
            return this.serverData.id;
        }
    }

    /// <summary>
    /// 派发玩家名字
    /// </summary>
    public string PlayerName
    {
        get
        {
            return this.serverData.give_name;
        }
    }

    /// <summary>
    /// 密令内容
    /// </summary>
    public string Password
    {
        get
        {
            return this.serverData.pwd_context;
        }
    }

    /// <summary>
    /// 红包状态
    /// </summary>
    public PasswordRedBagState State
    {
        get
        {
            // The raw integer is cast without a range check, so a value with no named
            // PasswordRedBagState member still comes through as that number.
            return (PasswordRedBagState)this.serverData.state;
        }
    }

    /// <summary>
    /// 可以领取
    /// </summary>
    public bool CanGot
    {
        get
        {
            bool isCan = false;
            isCan = this.State == PasswordRedBagState.CanGot;
            return isCan;
        }
    }

    /// <summary>
    /// 密令红包已领取
    /// </summary>
    public bool IsGot
    {
        get
        {
            bool isHas = false;
            isHas = this.State == PasswordRedBagState.HasGet;
            return isHas;
        }
    }

    /// <summary>
    /// 密令红包未领取
    /// </summary>
    public bool NoGet
    {
        get
        {
            bool isNo = false;
            isNo = this.State == PasswordRedBagState.NoGet;
            return isNo;
        }
    }

      /// <summary>
    /// 红包的创建时间
    /// </summary>
    public int RedCreatTime
    {
        get 
        {
            return (int)this.serverData.time;
        }
    }

    /// <summary>
    /// 红包的剩余时间
    /// </summary>
    public int RestTime
    {
        get 
        {
            int restTime = 0;
            // Example: a packet created at 1000 with CurTime 4000 gives 10800 - 3000 = 7800. Once
            // more than 10800 has elapsed the result goes negative, because it is not clamped.
            restTime = 10800 - (GameCenter.mainPlayerMng.CurTime - RedCreatTime);
            return restTime;
        }
    }
}
