/*
 * Keeps client-side state for the seven-day growth targets and the hero altar daily targets,
 * filled from three server messages and read by UI windows through public fields, lookups and
 * Action events. CreateNew either builds the instance or reuses the one held in GameCenter, and
 * Init registers the message handlers and resets the state. Each handler clears its own
 * collection, rebuilds it from the packet and then raises the Action for its window. Refresh
 * derives the red-point list from the seven-day dictionary and TargetDays, while the C2S methods
 * only send action packets. ActionToUI turns a target's function type and sub-tab into an opened
 * window, after checking that the function is unlocked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

    /// <summary>
    /// Not a MonoBehaviour: instances come from CreateNew, and listeners attach to the public
    /// Action fields, which are invoked only when they are non-null.
    /// </summary>
    public class SevenTargetMng
    {
        /// <summary>
        /// 成长目标主界面更新事件
        /// </summary>
        public Action OnSevenTargetInfoUpdate;
        /// <summary>
        /// 英雄坛目标主界面更新事件
        /// </summary>
        public Action OnEveryTargetInfoUpdate;
        /// <summary>
        /// 成长目标领取界面更新事件
        /// </summary>
        public Action OnReceiveRewardUpdate;
        /// <summary>
        /// 小红点事件
        /// </summary>
        public Action OnTargetRedPointEvent;
        /// <summary>
        /// 已经开启特权日数，从1开始
        /// </summary>
        protected int targetDays = 1;
        /// <summary>
        /// 七天目标信息
        /// </summary>
        public FDictionary sevenTargetInfoDic = new FDictionary();
        /// <summary>
        /// 每天目标信息
        /// </summary>
        protected FDictionary everyTargetInfoDic = new FDictionary();
        /// <summary>
        /// 领取奖励信息
        /// </summary>
        public List<EquipmentInfo> receiveRewardList = new List<EquipmentInfo>();
        /// <summary>
        /// 小红点列表
        /// </summary>
        public List<int> redPointList = new List<int>();

        /// <summary>
        /// Has no range check. Refresh, GetCurOpenDayRef and the page-closing check in
        /// S2C_GotTargetMainInfo all compare against this value, so set it before they run.
        /// </summary>
        public int TargetDays
        {
            get
            {
                return targetDays;
            }
            set
            {

                targetDays = value;
            }
        }

        /// <summary>
        /// Keys are the rewards_id values from the last main-info packet. Returns null when the id
        /// is absent or the stored object is not a SevenTargetInfo.
        /// </summary>
        public SevenTargetInfo GetSevenTargetInfoById(int _id)
        {
            if (sevenTargetInfoDic.ContainsKey(_id))
            {
                return sevenTargetInfoDic[_id] as SevenTargetInfo;
            }
            return null;
        }

        /// <summary>
        /// Keys are the target_id values from the last every-target packet, so the same number can
        /// mean a different entry than in the seven-day lookup. Returns null when the id is absent.
        /// </summary>
        public SevenTargetInfo GetEveryTargetInfoById(int _id)
        {
            if (everyTargetInfoDic.ContainsKey(_id))
            {
                return everyTargetInfoDic[_id] as SevenTargetInfo;
            }
            return null;
        }

        /// <summary>
        /// 创建管理类
        /// </summary>
        /// <param name="_mng"></param>
        /// <returns></returns>
        public static SevenTargetMng CreateNew(MainPlayerMng _mng)
        {
            // A null player manager logs an error and yields null, with no registration done;
            // callers must handle the null.
            if (_mng == null)
            {
                Debug.LogError("主角管理类为空，构造SevenTargetMng失败，程序：王小明");
                return null;
            }
            // First creation: a fresh instance is built, and Init registers its handlers and
            // resets its state.
            if (GameCenter.sevenTargetMng == null)
            {
                SevenTargetMng target = new SevenTargetMng();
                target.Init(_mng);
                return target;
            }
            else
            {
                // Reuse: the existing instance removes its handlers before Init registers them
                // again. Each Regist is paired with an UnRegist of the same delegate, so the
                // instance does not carry two registrations. The same object is returned, so
                // listeners attached to its Actions stay in place.
                GameCenter.sevenTargetMng.UnRegist(_mng);
                GameCenter.sevenTargetMng.Init(_mng);
                return GameCenter.sevenTargetMng;
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="_mng"></param>
        protected void Init(MainPlayerMng _mng)
        {
            //这里注册接受消息的事件
            MsgHander.Regist((int)MsgID.SMSG_SEVENDAY_TARGET_INFO_ALL, S2C_GotEveryTargetInfo);
            // The three message ids map to the three S2C handlers below. UnRegist must pass the
            // same id and delegate pairs.
            MsgHander.Regist((int)MsgID.SMSG_SEVENDAY_TARGET_SUCCEED, S2C_GotRewardInfo);
            MsgHander.Regist((int)MsgID.SMSG_SEVENDAY_TARGET_INFO, S2C_GotTargetMainInfo);
            // Reset to day 1 and empty all three collections, so data left over from a previous
            // player is not shown before the server sends fresh packets.
            TargetDays = 1;
            sevenTargetInfoDic.Clear();
            everyTargetInfoDic.Clear();
            receiveRewardList.Clear();
        }

        /// <summary>
        /// 注销
        /// </summary>
        /// <param name="_mng"></param>
        protected void UnRegist(MainPlayerMng _mng)
        {
            //这里注销接受消息的事件
            MsgHander.UnRegist((int)MsgID.SMSG_SEVENDAY_TARGET_INFO_ALL, S2C_GotEveryTargetInfo);
            // Mirrors Init one for one. Changing a handler in one method without the other leaves
            // a stale registration or a missing one.
            MsgHander.UnRegist((int)MsgID.SMSG_SEVENDAY_TARGET_SUCCEED, S2C_GotRewardInfo);
            MsgHander.UnRegist((int)MsgID.SMSG_SEVENDAY_TARGET_INFO, S2C_GotTargetMainInfo);
            // Clears the same state as Init. CreateNew calls this immediately before Init, so the
            // reset runs twice on reuse.
            TargetDays = 1;
            sevenTargetInfoDic.Clear();
            everyTargetInfoDic.Clear();
            receiveRewardList.Clear();
        }

        /// <summary>
        /// 接收七天目标主界面信息
        /// </summary>
        /// <param name="_info"></param>
        protected void S2C_GotTargetMainInfo(Pt _info)
        {
            // Cleared before the cast check, so a packet of any other type still leaves the
            // dictionary empty and raises no event.
            sevenTargetInfoDic.Clear();
            pt_seven_day_target_rewards_info_d184 _sevenDayTargetinfos = _info as pt_seven_day_target_rewards_info_d184;
            if (_sevenDayTargetinfos != null)
            {
                // The server's day count replaces the local one before the red points are
                // computed, because Refresh compares each entry's SevenID with it.
                TargetDays = (int)_sevenDayTargetinfos.day;
                int _minLen = _sevenDayTargetinfos.seven_day_target_rewards_list.Count;
                // Refresh runs only when at least one entry arrived. With an empty list,
                // redPointList keeps its earlier contents and no red-point event fires from here.
                if (_minLen > 0)
                {
                    for (int i = 0; i < _minLen; i++)
                    {
                        seven_day_target_rewards_list _sevenDayTargetinfo = _sevenDayTargetinfos.seven_day_target_rewards_list[i];
                        // The first entry with a given rewards_id wins. For ids 3, 3, 5, the
                        // dictionary ends with two entries, and the one for id 3 comes from the
                        // earlier element.
                        if (sevenTargetInfoDic.ContainsKey((int)_sevenDayTargetinfo.rewards_id)) continue;
                        sevenTargetInfoDic[(int)_sevenDayTargetinfo.rewards_id] = new SevenTargetInfo(_sevenDayTargetinfo);
                    }
                    Refresh();
                }
                //关闭过期的页面
                if (GameCenter.uIMng.CurOpenType == GUIType.SEVENTARGET && TargetDays > ConfigMng.Instance.maxSevenDay)
                {
                    GameCenter.uIMng.HideGUI(GUIType.SEVENTARGET);
                }
                else if (GameCenter.uIMng.CurOpenType == GUIType.FIFTEENTARGET  && TargetDays > ConfigMng.Instance.maxFifteenDay)
                {
                    GameCenter.uIMng.HideGUI(GUIType.FIFTEENTARGET);
                }
                // Fires after the dictionary, TargetDays and red points are updated, so listeners
                // read the new state.
                if (OnSevenTargetInfoUpdate != null)
                    OnSevenTargetInfoUpdate();
            }
        }

        /// <summary>
        /// 所有英雄坛目标
        /// </summary>
        /// <param name="_info"></param>
        protected void S2C_GotEveryTargetInfo(Pt _info)
        {
            // Like the main-info handler, this clears first. An unexpected packet type leaves the
            // daily targets empty and raises no event.
            everyTargetInfoDic.Clear();
            pt_seven_day_target_info_d183 _sevenDayTargets = _info as pt_seven_day_target_info_d183;
            if (_sevenDayTargets != null)
            {
                // Does not touch TargetDays or red points. Only the daily-target dictionary and
                // its event are affected.
                int _minLen = _sevenDayTargets.seven_day_target_info_list.Count;
                if (_minLen > 0)
                {
                    for (int i = 0; i < _minLen; i++)
                    {
                        seven_day_target_info_list _sevenDayTarget = _sevenDayTargets.seven_day_target_info_list[i];
                        // Duplicate target_id entries are dropped, and the first one is kept.
                        if (everyTargetInfoDic.ContainsKey((int)_sevenDayTarget.target_id)) continue;
                        everyTargetInfoDic[(int)_sevenDayTarget.target_id] = new SevenTargetInfo(_sevenDayTarget);
                    }
                }
                // Raised even when the list was empty, so the window can show an empty state.
                if (OnEveryTargetInfoUpdate != null)
                    OnEveryTargetInfoUpdate();
            }
        }

        /// <summary>
        /// 领取目标任务成功
        /// </summary>
        /// <param name="_info"></param>
        protected void S2C_GotRewardInfo(Pt _info)
        {
            // Holds only the items from the latest reward packet. Earlier rewards are discarded
            // even if this cast fails.
            receiveRewardList.Clear();
            pt_seven_day_target_succeed_d185 _receiveReward = _info as pt_seven_day_target_succeed_d185;
            if (_receiveReward != null)
            {
                if (_receiveReward.item_list.Count > 0)
                {
                    for (int i = 0; i < _receiveReward.item_list.Count; i++)
                    {
                        // Item ids and counts arrive as wider protocol fields and are narrowed to
                        // int here.
                        int _itemID = (int)_receiveReward.item_list[i].item_id;
                        int _num = (int)_receiveReward.item_list[i].item_num;
                        // PREVIEW ownership marks these as display items built for the reward
                        // effect.
                        EquipmentInfo _item = new EquipmentInfo(_itemID, _num, EquipmentBelongTo.PREVIEW);
                        if (_item != null)
                        {
                            receiveRewardList.Add(_item);
                        }
                    }
                }
                // The gift effect type is set before the stage plays the reward box, and only when
                // at least one item arrived. Outside a PlayGameStage, no box is shown, but the
                // list is still filled.
                if (receiveRewardList.Count != 0)
                {
                    GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                    PlayGameStage _stage = GameCenter.curGameStage as PlayGameStage;
                    if (_stage != null)
                    {
                        _stage.RandomBoxReward(receiveRewardList);
                    }
                }
                // Recomputes red points from the current seven-day dictionary. This handler does
                // not change that dictionary, so claimed states only change once a new main-info
                // packet arrives.
                Refresh();
                if (OnReceiveRewardUpdate != null)
                    OnReceiveRewardUpdate();
            }
        }

        /// <summary>
        /// 向服务器请求七天目标主界面信息
        /// </summary>
        public void C2S_RequestTargetMainInfo()
        {
            // Carries no payload: the action code alone selects the request. The answer, if any,
            // arrives through the registered handlers, not as a return value.
            pt_action_d002 _msg = new pt_action_d002();
            _msg.action = 1276;
            NetMsgMng.SendMsg(_msg);
        }

        /// <summary>
        /// 向服务器请求获取每天的目标任务
        /// </summary>
        public void C2S_RequestEveryTargetInfo(int _id)
        {
            // The target id travels in the 64-bit data field. This method only sends; nothing
            // local changes until a handler runs.
            pt_action_int_d003 _msg = new pt_action_int_d003();
            _msg.action = 1275;
            _msg.data = (UInt64)_id;
            NetMsgMng.SendMsg(_msg);
        }

        /// <summary>
        /// 向服务器请求七大目标领取任务奖励
        /// </summary>
        /// <param name="_id"></param>
        public void C2S_RequestTargetReward(int _id)
        {
            // Same packet shape as the daily-target request, with a different action code and the
            // id as data.
            pt_action_int_d003 _msg = new pt_action_int_d003();
            _msg.action = 1280;
            _msg.data = (UInt64)_id;
            NetMsgMng.SendMsg(_msg);
        }

        /// <summary>
        /// Claims a daily target reward. Like the other C2S calls, it sends one packet and changes
        /// no local state.
        /// </summary>
        public void C2S_ReqGetEveryTargetReward(int _id)
        {
            pt_action_int_d003 _msg = new pt_action_int_d003();
            _msg.action = 4045;
            _msg.data = (UInt64)_id;
            NetMsgMng.SendMsg(_msg);
        }

        /// <summary>
        /// Rebuilds redPointList from scratch on each call, then always raises the red-point event,
        /// even when the list ends up empty.
        /// </summary>
        protected void Refresh()
        {
            redPointList.Clear();
            foreach (SevenTargetInfo info in sevenTargetInfoDic.Values)
            {
                bool b = false;
                // An entry qualifies only when its reward is unclaimed and its day has been
                // reached. With TargetDays 3, SevenID 4 is skipped, while SevenID 2 and 3 go on to
                // the config check.
                if (!info.HasReceive && TargetDays >= info.SevenID)
                {
                    TargetMainRef _info = ConfigMng.Instance.GetTargetMainRef(info.SevenID);
                    if (_info != null)
                    {
                        // Either condition is enough: all targets counted (HaveTotalTargetNum
                        // equal to valCount, such as 5 of 5) or at least one sub-target ready to
                        // claim. An entry with no config row never gets a red point.
                        if (info.HaveTotalTargetNum == _info.valCount)
                        {
                            b = true;
                        }
                        if (info.CanGetTargetNum > 0)
                        {
                            b = true;
                        }
                    }
                }
                if (b)
                {
                    // SevenID is stored, not the dictionary key, so listeners look up days with
                    // it.
                    redPointList.Add(info.SevenID);
                }
            }
            if (OnTargetRedPointEvent != null)
                OnTargetRedPointEvent();
        }

        /// <summary>
        /// 获取当前开启特权界面
        /// </summary>
        /// <returns></returns>
        public TargetMainRef GetCurOpenDayRef()
        {
            // Walks the seven-day entries in dictionary order and returns the first config row
            // whose target count is met, or falls back to the row for the current day.
            TargetMainRef info = null;
            foreach (SevenTargetInfo _info in sevenTargetInfoDic.Values)
            {
                if (!_info.HasReceive)
                {
                    // A past day uses its own config row, and a current or future day uses the row
                    // for TargetDays. With TargetDays 3, entry 2 reads row 2, while entry 5 reads
                    // row 3 and compares its own count against that row's valCount.
                    if (this.TargetDays > _info.SevenID)
                    {
                        info = ConfigMng.Instance.GetTargetMainRef(_info.SevenID);
                    }
                    else
                    {
                        info = ConfigMng.Instance.GetTargetMainRef(this.TargetDays);
                    }

                    // Meeting or passing valCount counts as done. With HaveTotalTargetNum 4 and
                    // valCount 4, that row is returned at once, and later entries are not
                    // examined.
                    if (info != null && _info.HaveTotalTargetNum >= info.valCount)
                    {
                        return info;
                    }
                }

            }
            // Fallback when no unclaimed entry qualifies: the day is capped at 7, so TargetDays 10
            // reads row 7, and TargetDays 3 reads row 3. The result can still be null if config
            // has no such row.
            int _temp = this.TargetDays > 7 ? 7 : this.TargetDays;
            info = ConfigMng.Instance.GetTargetMainRef(_temp);
            return info;
        }
        #region 目标跳转

        /// <summary>
        /// 判断跳转的功能是否开启
        /// </summary>
        /// <param name="_systemID"></param>
        /// <param name="_tabID"></param>
        /// <returns></returns>
        protected bool JugeIsFunOpen(int _systemID, int _tabID)
        {
            // The int system id is cast to FunctionType for the unlock check. When the function is
            // locked, client message 163 is queued, so callers only need to return.
            bool temp = GameCenter.mainPlayerMng.IsOpenFun((FunctionType)_systemID, _tabID);
            if (!temp)
            {
                GameCenter.messageMng.AddClientMsg(163);
            }
            return temp;
        }
        /// <summary>
        /// Jumps from a target to the window that progresses it. Types without a case do nothing.
        /// Inside a case, a sub-tab value with no branch passes the unlock check but opens nothing.
        /// </summary>
        public void ActionToUI(FunctionType _type, int _sysTwo)
        {
            switch (_type)
            {
                case FunctionType.Achievement:
                    {
                        // Each gated case passes its own system id and usually the sub-tab, so the
                        // unlock is checked per tab.
                        if (!JugeIsFunOpen(2, _sysTwo))
                        {
                            return;
                        }
                        GameCenter.uIMng.SwitchToUI(GUIType.ACHIEVEMENT);//主角下成就界面
                    }
                    break;
                case FunctionType.Bag:
                    {
                        // The bag and some later cases open without any unlock check.
                        GameCenter.uIMng.SwitchToUI(GUIType.BACKPACK);//主角下道具界面
                    }
                    break;
                case FunctionType.Forging:
                    {
                        if (!JugeIsFunOpen(10, _sysTwo))
                        {
                            return;
                        }
                        // Sub-tabs 1 to 5 each pick one forging sub-window. Independent ifs are
                        // used, but only one can match.
                        if(_sysTwo == 1)
                        GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.STRENG);//强化
                        if (_sysTwo == 2)
                        GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.STARUP);//星级提升
                        if (_sysTwo == 3)
                        GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.INLAY);//宝石镶嵌
                        if (_sysTwo == 4)
                        GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.RECAST);//洗练
                        if (_sysTwo == 5)
                        GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.GemIntoSubWnd);//宝石合成
                    }
                    break;
                case FunctionType.Skill:
                    {
                        if (!JugeIsFunOpen(7, _sysTwo))
                        {
                            return;
                        }
                        // Only sub-tabs 1, 3 and 4 have a window. Sub-tab 2 passes the check and
                        // opens nothing.
                        if (_sysTwo == 1)
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.SKILLUPGRADE, SubGUIType.SKILLUPGRUADE);//进阶
                        }
                        if (_sysTwo == 3)
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.SKILLUPGRADE, SubGUIType.MASTERY);//专精

                        }
                        if (_sysTwo == 4)
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.SKILLUPGRADE, SubGUIType.SKILLINSCRIPT);//符文
                        }
                    }
                    break;
                case FunctionType.Relic:
                    {
                        if (!JugeIsFunOpen(13, _sysTwo))
                        {
                            return;
                        }
                        GameCenter.uIMng.SwitchToUI(GUIType.ANCIENTRELIC);
                    }
                    break;
                case FunctionType.Entourage:
                    {
                        if (!JugeIsFunOpen(9, _sysTwo))
                        {
                            return;
                        }
                        GameCenter.uIMng.SwitchToUI(GUIType.ENTOURAGE_MAIN);//随从
                    }
                    break;
                case FunctionType.Pet:
                    {
                        // Here the unlock check uses tab 1 while _sysTwo only picks the pet
                        // sub-window. Mount, Friend, Camp, WorldFight and DailyTask below do the
                        // same.
                        if (!JugeIsFunOpen(12, 1))
                        {
                            return;
                        }
                        if(_sysTwo == 1)
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.PET, SubGUIType.PETDEVOUR);//精灵

                        }
                        if (_sysTwo == 2)
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.PET, SubGUIType.PETSKill);//精灵

                        }
                    }
                    break;
                case FunctionType.Mount:
                    {
                        if (!JugeIsFunOpen(11, 1))
                        {
                            return;
                        }
                        // Sub-tab 1 opens the mount window with no sub-window argument. Sub-tabs 2
                        // and 3 pick a specific page.
                        if(_sysTwo == 1)
                        GameCenter.uIMng.SwitchToUI(GUIType.MOUNT);//坐骑
                        if (_sysTwo == 2)
                        GameCenter.uIMng.SwitchToUI(GUIType.MOUNT,SubGUIType.MOUNTCHANGE);
                        if (_sysTwo == 3)
                        GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, SubGUIType.MOUNTEQ);
                    }
                    break;
                case FunctionType.Dragon:
                    {
                        GameCenter.uIMng.SwitchToUI(GUIType.DUNGEON);
                    }
                    break;
                case FunctionType.Friend:
                    {
                        if (!JugeIsFunOpen(40, 1))
                        {
                            return;
                        }
                        GameCenter.uIMng.SwitchToUI(GUIType.CHAT);//好友                   
                    }
                    break;
                case FunctionType.Union:
                    {
                        if (!JugeIsFunOpen(41, _sysTwo))
                        {
                            return;
                        }
                        // Unlock alone is not enough: with no guild, client message 358 is queued
                        // in place of the window.
                        if (GameCenter.guildMng.MyGuildInfo != null)
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN);//公会主界面                 
                        }
                        else
                        {
                            GameCenter.messageMng.AddClientMsg(358);
                        }

                    }
                    break;
                case FunctionType.TestField://试炼
                    {
                        if (!JugeIsFunOpen(26, _sysTwo))
                        {
                            return;
                        }
                        // Each sub-tab maps to one trial type, and the trial window opens through
                        // its static helper rather than through uIMng.
                        if (_sysTwo == 1)
                        {
                            NewTrialMainWnd.OpenTrialsWndByType(TrialsOpenType.Exp);
                        }
                        if (_sysTwo == 2)
                        {
                            NewTrialMainWnd.OpenTrialsWndByType(TrialsOpenType.Gold);
                        }
                        if (_sysTwo == 3)
                        {
                            NewTrialMainWnd.OpenTrialsWndByType(TrialsOpenType.Grass);
                        }
                    }
                    break;
                case FunctionType.Luck:
                    {
                        if (!JugeIsFunOpen(22, _sysTwo))
                        {
                            return;
                        }
                        // The pot type is set before switching, so the random chest window opens
                        // in chest mode.
                        GameCenter.randomChestMng.JacketPotOpenType = JacketPotType.RANDCHEST;
                        GameCenter.uIMng.SwitchToUI(GUIType.RANDCHEST);
                    }
                    break;
                case FunctionType.HeroBattle:
                    {
                        if (!JugeIsFunOpen(29, _sysTwo))
                        {
                            return;
                        }
                        GameCenter.uIMng.SwitchToUI(GUIType.HEROKILLER);//英雄杀
                    }
                    break;
                case FunctionType.Camp:
                    {
                        if (!JugeIsFunOpen(42, 1))
                        {
                            return;
                        }
                        if(_sysTwo == 1)
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.CAMPMAIN, SubGUIType.CAMPBASE);//阵营基地
                        }
                        if (_sysTwo == 2)
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.CAMPMAIN, SubGUIType.CAMPFIGHT);//阵营战
                        }
                    }
                    break;
                case FunctionType.Boss:
                    {
                        if (!JugeIsFunOpen(23, _sysTwo))
                        {
                            return;
                        }
                        GameCenter.uIMng.SwitchToUI(GUIType.WILDBOSS, SubGUIType.WOLRDWILDBOSS);
                    }
                    break;
                case FunctionType.Abyss:
                    {
                        if (!JugeIsFunOpen(28, _sysTwo))
                        {
                            return;
                        }
                        GameCenter.uIMng.SwitchToUI(GUIType.ABYSS);//深渊
                    }
                    break;
                case FunctionType.FightPVP:
                    {
                        if (!JugeIsFunOpen(27, _sysTwo))
                        {
                            return;
                        }
                        GameCenter.uIMng.SwitchToUI(GUIType.BATTLEFIELD);//战场
                    }
                    break;
                case FunctionType.WorldFight:
                    {
                        if (!JugeIsFunOpen(44, 1))
                        {
                            return;
                        }
                        // Only sub-tab 1 opens a window. Other values pass the tab 1 check and do
                        // nothing.
                        if(_sysTwo == 1)
                        GameCenter.uIMng.SwitchToUI(GUIType.ANGELTRIAL);//天使试炼
                    }
                    break;
                case FunctionType.Growhappy:
                    {
                        GameCenter.uIMng.SwitchToUI(GUIType.GROWBOOK, SubGUIType.TREASUERBOOKSUBWND);
                    }
                    break;
                case FunctionType.Train:
                    {
                        if (!JugeIsFunOpen(31, _sysTwo))
                        {
                            return;
                        }
                        // With an empty devil player list, the team window opens. Otherwise, the
                        // player window opens.
                        if (GameCenter.devilTeamMng.devilPlayerList.Count == 0)
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.DEVILTEAMWND);////魔女洋装
                        }
                        else
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.DEVILPLAYERWND);
                        }
                    }
                    break;
                case FunctionType.AngelWing:
                    {
                        if (!JugeIsFunOpen(15, _sysTwo))
                        {
                            return;
                        }
                        GameCenter.uIMng.SwitchToUI(GUIType.WINGWND,SubGUIType.WINGLEVEL);
                    }
                    break;
                case FunctionType.DailyTask:
                    {
                        if (!JugeIsFunOpen(24, 1))
                        {
                            return;
                        }
                        // Sub-tabs 1 to 3 pick the daily, guild or camp task page of the same
                        // window.
                        if(_sysTwo == 1)
                        GameCenter.uIMng.SwitchToUI(GUIType.POSTCRUSADE,SubGUIType.POSTREWWRD);//日常任务
                        if (_sysTwo == 2)
                        GameCenter.uIMng.SwitchToUI(GUIType.POSTCRUSADE, SubGUIType.GuildDaliyTask);//公会任务
                        if (_sysTwo == 3)
                        GameCenter.uIMng.SwitchToUI(GUIType.POSTCRUSADE, SubGUIType.CAMPPOSTREWARD);//阵营周常任务
                    }
                    break;
                case FunctionType.StarCraft:
                    {
                        if (!JugeIsFunOpen(19, _sysTwo))
                        {
                            return;
                        }
                        GameCenter.uIMng.SwitchToUI(GUIType.STARCRAFT);//星河战场
                    }
                    break;
                case FunctionType.Arena:
                    {
                        if (!JugeIsFunOpen(111, _sysTwo))
                        {
                            return;
                        }
                        GameCenter.uIMng.SwitchToUI(GUIType.ARENE);
                    }
                    break;
                case FunctionType.Toppk:
                    {
                        if (!JugeIsFunOpen(43, _sysTwo))
                        {
                            return;
                        }
                        GameCenter.uIMng.SwitchToUI(GUIType.TOPPK);
                    }
                    break;
                case FunctionType.AngelSword:
                    {
                        if (!JugeIsFunOpen(6, _sysTwo))
                        {
                            return;
                        }
                        GameCenter.uIMng.SwitchToUI(GUIType.ANGELSWORD, SubGUIType.Choose);//天使之剑
                    }
                    break;
                case FunctionType.AngelBox:
                    {
                        if (!JugeIsFunOpen(34,_sysTwo))
                        {
                            return;
                        }
                        GameCenter.uIMng.SwitchToUI(GUIType.TFBOX);//天使宝箱
                    }
                    break;
                case FunctionType.Role:
                    {
                        if (!JugeIsFunOpen(4, _sysTwo))
                        {
                            return;
                        }
                        // Only sub-tabs 1 and 5 open a page. The else-if stops at the first match.
                        if (_sysTwo == 1)
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.INFORMATION, SubGUIType.INFORMATION);//角色信息
                        }
                        else if(_sysTwo == 5)
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.INFORMATION, SubGUIType.YUANGODSUBWND);//角色圆神转换
                        }
                    }
                    break;
                case FunctionType.MagicRing:
                    {
                        if (!JugeIsFunOpen(8, _sysTwo))
                        {
                            return;
                        }
                        GameCenter.uIMng.SwitchToUI(GUIType.LORDRINGS);//魔戒
                    }
                    break;
                case FunctionType.Sign:
                    {
                        if (!JugeIsFunOpen(105, _sysTwo))
                        {
                            return;
                        }
                        // The reward system toggle is set before the shared reward window opens,
                        // so it starts on the sign-in page.
                        GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.Sign;
                        GameCenter.uIMng.SwitchToUI(GUIType.COMMONDREWARD);
                    }
                    break;
                case FunctionType.Artifact:
                    {
                        if (!JugeIsFunOpen(16, _sysTwo))
                        {
                            return;
                        }
                        GameCenter.uIMng.SwitchToUI(GUIType.ArtifactForge);
                    }
                    break;
                case FunctionType.Search:
                    {
                        if (!JugeIsFunOpen(25,_sysTwo))
                        {
                            return;
                        }
                        // The break sits inside the braces, unlike the other cases. Control flow
                        // is the same.
                        GameCenter.uIMng.SwitchToUI(GUIType.SEARCHTREASURE);
                        break;
                    }
                case FunctionType.HonorBattle:
                    {
                        if (!JugeIsFunOpen(47, _sysTwo))
                        {
                            return;
                        }
                        GameCenter.uIMng.SwitchToUI(GUIType.HONORBATTLE);
                    }
                    break;
                case FunctionType.GuildHomeLand:
                    {
                        if (!JugeIsFunOpen(115, _sysTwo))
                        {
                            return;
                        }
                        // Like Union, this requires guild membership after the unlock check, and
                        // queues message 358 otherwise.
                        if (GameCenter.guildMng.MyGuildInfo != null)
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.GUILDHOMELAND);//公会领地
                        }
                        else
                        {
                            GameCenter.messageMng.AddClientMsg(358);
                        }
                    }
                    break;
                case FunctionType.CrossServer:
                    {
                        // The locked path returns without braces, which behaves the same as the
                        // braced returns elsewhere.
                        if (!JugeIsFunOpen(113, _sysTwo))
                            return;
                        GameCenter.uIMng.SwitchToUI(GUIType.CROSSSERVERMAINWND);
                    }
                    break;
                case FunctionType.BoxClub:
                    {
                        if (!JugeIsFunOpen(30,_sysTwo))
                        {
                            return;
                        }
                        // The last case. After the switch, nothing else runs, so the method ends
                        // with no further effect.
                        GameCenter.uIMng.SwitchToUI(GUIType.BOXINGCLUB);//拳击俱乐部
                    }
                    break;
            }
        }
        #endregion
    }
