/*
 * Keeps the hero challenge state the server reports: wave, difficulty and challenge count. It
 * raises OnNewHeroChanllengeEvent after storing them, so listeners such as the panel read fresh
 * values. CreateNew reuses an existing GameCenter instance by unregistering and re-registering its
 * message handler, which prevents duplicate registrations. The HeroDekaronRef property resolves
 * the config row for the current pair on every access.
 */
using System;
using st.net.NetBase;
using System.Collections.Generic;
using UnityEngine;

    public class HeroChangllageMng
    {
        public Dictionary<int, HeroKillerInfo> infoDic = new Dictionary<int, HeroKillerInfo>();

        public HeroKillerPlayerInfo playerInfo;
        public HeroKillerPlayerInfo curMercenery;
        public List<HeroKillerPlayerInfo> merceneryList = new List<HeroKillerPlayerInfo>();

        /// <summary>
        /// Both default to 1 and are reset to 1 on Init and UnRegist, so they hold 1 until the
        /// first server message arrives.
        /// </summary>
        protected int curCheckpoint = 1;
        protected int curLevDiff = 1;
        protected int curProcess;

        private int leftChallengeTime;

        /// <summary>
        /// Builds a new manager only when GameCenter has none; otherwise the existing one is
        /// unregistered and initialised again.
        /// </summary>
        public static HeroChangllageMng CreateNew(MainPlayerMng _mng)
        {
            if (GameCenter.heroChangllageMng == null)
            {
                HeroChangllageMng _HeroChangllageMng = new HeroChangllageMng();
                _HeroChangllageMng.Init(_mng);
                return _HeroChangllageMng;
            }
            else
            {
                // UnRegist must run before Init, or the existing handler would be registered a
                // second time.
                GameCenter.heroChangllageMng.UnRegist(_mng);
                GameCenter.heroChangllageMng.Init(_mng);
                return GameCenter.heroChangllageMng;
            }
        }

        protected void Init(MainPlayerMng _mng)
        {
            MsgHander.Regist((int)CsCode._SC_HERO_CHALLENGE_INFO, S2C_GetHeroChanllengeData);

            curCheckpoint = 1;
            curLevDiff = 1;
        }

        protected void UnRegist(MainPlayerMng _mng)
        {
            MsgHander.UnRegist((int)CsCode._SC_HERO_CHALLENGE_INFO, S2C_GetHeroChanllengeData);

            curCheckpoint = 1;
            curLevDiff = 1;
        }

        #region 王者之路剩余次数
        public int LeftChallengeTime
        {
            get { return this.leftChallengeTime; }
        }
        #endregion


        public int CurCheckpoint
        {
            get { return curCheckpoint; }
        }

        public int CurLevDiff
        {
            get { return curLevDiff; }
        }

        /// <summary>
        /// Public multicast delegate; it is invoked only when at least one listener is attached.
        /// </summary>
        public Action OnNewHeroChanllengeEvent;

        private void S2C_GetHeroChanllengeData(Pt pt)
        {
            // The as-cast yields null for any other packet type, which is then ignored.
            pt_hero_challenge_info_d415 msg = pt as pt_hero_challenge_info_d415;
            if (msg != null)
            {
                // All three fields are written before the event fires, so every listener sees a
                // consistent set.
                curCheckpoint = (int)msg.hero_challenge_wave;
                curLevDiff = (int)msg.hero_challenge_difficulty;
                this.leftChallengeTime = (int)msg.challenge_time;
                if (OnNewHeroChanllengeEvent != null)
                {
                    OnNewHeroChanllengeEvent();
                }
            }
        }

        /// <summary>
        /// Only sends the request; the data arrives later through S2C_GetHeroChanllengeData.
        /// </summary>
        public void C2S_RequestHeroData()
        {
            pt_action_d002 requestMsg = new pt_action_d002()
            {
                action = (int)OPERATE_TYPE.HERO_CHALLENGE,
            };
            NetMsgMng.SendMsg(requestMsg);
        }

        public void C2S_RequestChanllenge(List<uint> list,int sceneId)
        {
            pt_join_hero_challenge_d416 requestMsg = new pt_join_hero_challenge_d416();
            // The scene id is stored on heroKillerMng before the join request is sent, and each
            // request carries a new serial id.
            GameCenter.heroKillerMng.heroKillMapID = sceneId;
            requestMsg.hero_challenge_id_list = list;
            requestMsg.seq = NetMsgMng.CreateNewSerializeID();
            NetMsgMng.SendMsg(requestMsg);
        }


        public HeroDekaronRef HeroDekaronRef
        {
            get
            {
                // Not cached: each access looks the config up again from CurCheckpoint and
                // CurLevDiff.
                return ConfigMng.Instance.GetHeroDekaronRef(CurCheckpoint, CurLevDiff);
            }
        }
    }
