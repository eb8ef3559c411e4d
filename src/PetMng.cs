/*
 * Keeps the client-side state of the player's pets and pet settings, exchanges pet messages with
 * the server, and picks backpack equipment for pets to devour. CreateNew and Init register network
 * handlers and seed the pet table from config. They then request the pet list and restore the
 * pickup and recovery flags from PlayerPrefs. S2C_GetPetList later overwrites level, experience
 * and per-pet data and raises events for the UI, while the C2S_ methods only build and send
 * request packets. Backpack change events drive Refresh and RefAutomatic, which rebuild the devour
 * candidate dictionaries and, when the bag is nearly full, send an automatic devour request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;


/// <summary>
/// Instances come from CreateNew; UnRegist must run before Init on a reused instance, because Init
/// appends to the flag lists instead of replacing them.
/// </summary>
public class PetMng
{

    #region PlayerPrefs中存储的Key值
    
      /// <summary>
      /// The P_ keys hold the three pickup flags and the D_ keys the three recovery flags, each
      /// stored as 1 or 0; the list setters write them and Init reads them back only when
      /// PET_MAINPLAYER_ID matches the current player.
      /// </summary>
      public static readonly string P_SET_ONE = "P_SET_ONE";
      public static readonly string P_SET_TWO = "P_SET_TWO";
      public static readonly string P_SET_THREE = "P_SET_THREE";
      public static readonly string D_SET_ONE = "D_SET_ONE";
      public static readonly string D_SET_TWO = "D_SET_TWO";
      public static readonly string D_SET_THREE = "D_SET_THREE";



    /// <summary>
    /// 存储主玩家的Id
    /// </summary>
    public static readonly string PET_MAINPLAYER_ID = "PET_MAINPLAYER_ID";
    #endregion

    #region 变量

    #region 飞宠入口变量
    /// <summary>
    /// 当前英雄所选择的宠物信息
    /// </summary>
    public PetInfo CurChosePet { get; set; }

    /// <summary>
    /// 宠物拾取设置选项
    /// </summary>
    protected bool isManualDevour = false;

    public bool IsManualDevour
    {
        get { return isManualDevour; }
        set { isManualDevour = value; }
    }
    /// <summary>
    /// 是否打开吞噬窗口
    /// </summary>
    public bool isOpenDeviur = false;
    #endregion

    /// <summary>
    /// 用以确定宠物转生次数和外形的等级
    /// </summary>
    public int PetLev = 1;

    /// <summary>
    /// 存储宠物的列表
    /// </summary>
    protected FDictionary petDictionary = new FDictionary();
    public FDictionary PetDic
    {
        get { return petDictionary; }
    }
    public int getPetId
    {
        get
        {
            // Divides by 50 and rounds up: PetLev 50 gives 50 % 50 == 0, so 1; PetLev 51 gives 51
            // / 50 + 1 = 2; PetLev 100 gives 2. A PetLev of 0 gives 0.
            return PetLev % 50 == 0 ? PetLev / 50 : PetLev / 50 +1;
        }
    }

    /// <summary>
    /// 作战战力，客户端显示
    /// </summary>
    public int  Fighting
    {
        get
        {
            // Looks up the experience row for the level held by GameCenter.petMng, which need not
            // be this instance. It sums four attribute gs values, each times the row's matching
            // value: gs 2 times value 10 plus three zero terms gives 20. No row for the level
            // gives 0.
            PetsdexpRef tempRef = ConfigMng.Instance.GetPetExpRef(GameCenter.petMng.PetLev);
            if (tempRef!=null)
            {
                int tempOne = ConfigMng.Instance.GetAttributeRef((ActorPropertyTag)tempRef.propertyOne).gs * tempRef.valueOne;
                int tempTwo = ConfigMng.Instance.GetAttributeRef((ActorPropertyTag)tempRef.propertyTwo).gs * tempRef.valueTwo;
                int tempThree = ConfigMng.Instance.GetAttributeRef((ActorPropertyTag)tempRef.propertyThree).gs * tempRef.valueThree;
                int tempFour = ConfigMng.Instance.GetAttributeRef((ActorPropertyTag)tempRef.propertyFour).gs * tempRef.valueFour;
                return tempOne + tempTwo + tempThree + tempFour;
            }
            else return 0;
        }
    }

    /// <summary>
    /// 当前使用宠物的id
    /// </summary>
    public int UseId = 0;
    /// <summary>
    /// 现有经验
    /// </summary>
    public uint PetExp = 0;

    /// <summary>
    /// Last experience value received from the server; the baseline for the gain shown in the
    /// floating tip.
    /// </summary>
    private uint oldPetExp = 0;
    /// <summary>
    /// Gain computed on the latest list reply, or 0 when experience went down.
    /// </summary>
    private uint everyTimeAddExp = 0;
    //第一次拿到宠物信息（上线）
    private bool firstGotExpData = true;

    /// <summary>
    /// 当前正在使用的宠物的信息
    /// </summary>
    public PetInfo CurPetInfo
    {
        // Set only by S2C_GetPetList when an entry is flagged as in use, and reset to null by
        // UnRegist.
        get { return curPetInfo; }
    }
    /// <summary>
    /// 当前正在使用的宠物
    /// </summary>
    protected PetInfo curPetInfo;

    /// <summary>
    /// 合成得到的技能书id
    /// </summary>
    public int composeSkillBookId = 0;

    /// <summary>
    /// Raised by S2C_BookComposeResult after composeResult, composeSkillBookId and
    /// skillBookComposeList are updated.
    /// </summary>
    public Action OnComposeSkillBookEvent;

    protected List<bool> pickupList=new List<bool>();
    public List<bool> PickupList
    {
        set
        {
            // Clears the old list object before swapping it out, so any other holder of that
            // reference sees it emptied. The new value must be non-null with at least three
            // entries, or the writes below throw.
            if (pickupList != value) pickupList.Clear();
            pickupList = value;
            PlayerPrefs.SetInt(P_SET_ONE, pickupList[0] ? 1 : 0);
            PlayerPrefs.SetInt(P_SET_TWO, pickupList[1] ? 1 : 0);
            PlayerPrefs.SetInt(P_SET_THREE, pickupList[2] ? 1 : 0);
            // Saves the current player's ServerInstanceID next to the flags so Init can tell whose
            // settings these are.
            PlayerPrefs.SetString(PET_MAINPLAYER_ID,GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID.ToString());
        }
        get
        { return pickupList;}
    }
    /// <summary>
    /// 判断是否需要拾取
    /// </summary>
    /// <param name="_quality">当前品质</param>
    /// <returns>返回布尔值</returns>
    public bool IsNeedPickUp(int _quality)
    {

        switch (_quality)
        {
            case 1:
                return false;
            case 2:
                return false;
            case 3:
                return false;
            default:
                return false;
        }
    }
    /// <summary>
    /// Maps quality 2, 3 and 4 to recoveryList entries 0, 1 and 2; any other quality returns false.
    /// Needs the three entries that Init adds.
    /// </summary>
    public bool IsNeedRecovery(int _quality)
    {
        switch (_quality)
        {
            case 2:
                return recoveryList[0];
            case 3:
                return recoveryList[1];
            case 4:
                return recoveryList[2];
            default:
                return false;
        }
    }

    protected List<bool> recoveryList=new List<bool>();
    public List<bool> RecoveryList
    {
        set
        {
            // Unlike PickupList, the old list is not cleared; the same three-entry precondition
            // applies.
            recoveryList = value;
            PlayerPrefs.SetInt(D_SET_ONE, recoveryList[0] ? 1 : 0);
            PlayerPrefs.SetInt(D_SET_TWO, recoveryList[1] ? 1 : 0);
            PlayerPrefs.SetInt(D_SET_THREE, recoveryList[2] ? 1 : 0);
            PlayerPrefs.SetString(PET_MAINPLAYER_ID, GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID.ToString());
        }
        get
        {
            return recoveryList;
        }
    }
    /// <summary>
    /// 快捷分解的四种装备类型选择状态
    /// </summary>
    public List<bool> devourEquipSetList=new List<bool>();

    /// <summary>
    /// 判断是否选择此品质
    /// </summary>
    /// <param name="_quality">装备品质</param>
    /// <returns>是否选择</returns>
    public bool IsSetDevour(int _quality)
    {
        // Qualities 2 to 5 map to devourEquipSetList entries 0 to 3. With the defaults set in Init
        // (true, true, true, false), qualities 2 to 4 are on and 5 is off; other qualities return
        // false.
        switch (_quality)
        {
            case 2:
                return devourEquipSetList[0];
            case 3:
                return devourEquipSetList[1];
            case 4:
                return devourEquipSetList[2];
            case 5:
                return devourEquipSetList[3];
            default:
                return false;
        }
    }

    /// <summary>
    /// 收藏
    /// </summary>
    public List<pet_coll_info> collectList = new List<pet_coll_info>(); 
    #endregion

    #region 吞噬装备相关
    /// <summary>
    /// 宠物吞噬能吞噬的装备字典
    /// </summary>
    protected Dictionary<int,EquipmentInfo> canDevourDic=new Dictionary<int, EquipmentInfo>();
    public Dictionary<int, EquipmentInfo> CanDevourDic
    {
        get { return canDevourDic; }
    }
    /// <summary>
    /// Rebuilds canDevourDic from the backpack, keyed by backpack index, and empties devourList so
    /// a previous selection is dropped. An item qualifies by the first matching rule: gear for
    /// slots 1 to 10 needing a nonzero profession other than the player's; else gear whose slot
    /// holds equipped gear of equal or higher BaseGS, with Postion below 10000; else pet food.
    /// </summary>
    public void SetCanDevourEquip()
    {
        canDevourDic.Clear();
        devourList.Clear();
        //遍历玩家背包里的所有装备，找到其中的合法装备并存储起来
        foreach (var index in GameCenter.inventoryMng.BackPackDictionary.Keys)
        {
            //其他职业的装备
           if (GameCenter.inventoryMng.BackPackDictionary[index].Slot>0&&(int)GameCenter.inventoryMng.BackPackDictionary[index].Slot<=10
               &&(GameCenter.inventoryMng.BackPackDictionary[index].NeedProf!=0)&&(GameCenter.inventoryMng.BackPackDictionary[index].NeedProf!=GameCenter.mainPlayerMng.MainPlayerInfo.Prof))
           {
               if (!canDevourDic.ContainsKey(index))
               {
                   canDevourDic[index] = GameCenter.inventoryMng.BackPackDictionary[index];
               }
           }

           else if (GameCenter.inventoryMng.EquipDictionary.ContainsKey(GameCenter.inventoryMng.BackPackDictionary[index].Slot))
           {
               //将不同种类的装备依次存储于各自的列表中
               if (GameCenter.inventoryMng.EquipDictionary[
                 GameCenter.inventoryMng.BackPackDictionary[index].Slot].BaseGS >= GameCenter.inventoryMng.BackPackDictionary[index].BaseGS
                 && GameCenter.inventoryMng.BackPackDictionary[index].Postion < 10000)
               {
                   if (!canDevourDic.ContainsKey(index))
                   {
                       canDevourDic[index] = GameCenter.inventoryMng.BackPackDictionary[index];
                   }
               }
           }
           else if (GameCenter.inventoryMng.BackPackDictionary[index].Slot == EquipSlot.petfood)
           {
               if (!canDevourDic.ContainsKey(index))
               {
                   canDevourDic[index] = GameCenter.inventoryMng.BackPackDictionary[index];
               }
           }
        }
    }

    /// <summary>
    /// 要返回的选择列表
    /// </summary>
    public Dictionary<int, EquipmentInfo> devourList=new Dictionary<int, EquipmentInfo>();

    #endregion
    #region 转职
    /// <summary>
    /// 是否拥有材料
    /// </summary>
    protected bool haveFood = false;
    /// <summary>
    /// True when the backpack holds at least one of any item in the pet material table; the loop
    /// checks every entry instead of stopping at the first hit. An empty table gives false, and a
    /// missing table or inventory manager logs an error and gives false.
    /// </summary>
    public bool HaveFood
    {
        get
        {
            // Reset on each read, so the result reflects only the current backpack.
            haveFood = false;
            var metirsTabel = ConfigMng.Instance.GetPetMetrisRefTable();
            if (metirsTabel==null)
            {
                Debug.LogError("宠物材料配置表有问题，找孙晓");
                return false;
            }
            foreach (PetGorwItemRef metirs in metirsTabel.Values)
            {
                if (GameCenter.inventoryMng==null)
                {
                    Debug.LogError("背包类有问题，找周涛");
                    return false;
                }
                if (GameCenter.inventoryMng.GetNumberByID(metirs.itemId) > 0)
                {
                    haveFood = true;
                }
            }
            return haveFood;
        }
    }
    #endregion

    #region 事件
    /// <summary>
    /// 获得宠物事件
    /// </summary>
    public Action OnGetPetEvent;

    /// <summary>
    /// 使用中的宠物变化事件
    /// </summary>
    public Action<int> OnUsingPetChangeEvent;

    /// <summary>
    /// 宠物回炉事件
    /// </summary>
    public Action<PetInfo> OnBackCallImpro;

    /// <summary>
    /// 宠物选中事件
    /// </summary>
    public Action OnChosePet;

    /// <summary>
    /// 收藏宠物事件
    /// </summary>
    public Action OnCollect;
    /// <summary>
    /// 飞宠切换使用事件
    /// </summary>
    public Action OnReturnUse;
    /// <summary>
    /// 装备自动分解面板被选中事件
    /// </summary>
    public Action OnSelectDevour;
    // 装备刷新事件
    public Action OnEquipmentEvent;
    /// <summary>
    /// 药材组合结果
    /// </summary>
    public System.Collections.Generic.Dictionary<int, EquipmentInfo> skillBookComposeList=new System.Collections.Generic.Dictionary<int, EquipmentInfo>();

    /// <summary>
    /// Result code of the last compose reply. S2C_BookComposeResult treats 1 as success and 2 as
    /// failure, and Init resets it to 1.
    /// </summary>
    public uint composeResult =1;
    #endregion

    #region 函数

    #region 成员函数

    #region 创建/销毁宠物管理类对象
    /// <summary>
    /// 创建一个宠物管理类
    /// </summary>
    /// <param name="_main">宠物管理类的持有者，玩家</param>
    /// <returns></returns>
    public static PetMng CreateNew(MainPlayerMng _main)
    {
        // An instance already held by _main is torn down with UnRegist before Init, so handlers
        // and subscriptions are not registered twice. A fresh instance is only returned; this
        // method does not store it on _main.
        if (_main.petMng == null)
        {
            PetMng petMng = new PetMng();
            petMng.Init(_main);
            return petMng;
        }
        else
        {
            _main.petMng.UnRegist();
            _main.petMng.Init(_main);
            return _main.petMng;
        }
    }
    /// <summary>
    /// 初始化宠物管理类
    /// </summary>
    /// <param name="_main"></param>
    protected void Init(MainPlayerMng _main)
    {
        // Each registration here has a matching UnRegist call; keep the two lists in step.
        MsgHander.Regist((int)PetAPI.MSG_S2C_POS_PET_LIST_D201, S2C_GetPetList);
        MsgHander.Regist((int)PetAPI.SYNC_COLLECT_D265, S2C_OnCollectReturn);
        MsgHander.Regist((int)PetAPI.SYNC_USE_BOOK_D264, S2C_OnUseBookReturn);
        MsgHander.Regist((int)PetAPI.PET_BOOK_COMPOSE_RESULT_D275, S2C_BookComposeResult);
        MsgHander.Regist((int)PetAPI.SYNC_AUTO_OPEN_PET_INFO_D27B, S2C_GotNewPetSkin);
        // 初始化宠物列表
        petDictionary.Clear();
        // Calls GetPetRef with 1 to Count, skipping null results and ids already present.
        // S2C_GetPetList later updates or adds entries keyed by the server's prof value.
        for (int i = 0; i < ConfigMng.Instance.GetPetRefTabel().Count; i++)
        {
            PetRef pet = ConfigMng.Instance.GetPetRef(i + 1);
            if (pet != null&&!petDictionary.ContainsKey(pet.id))
            {
                // 设置细节数据
                PetMngData petMngData = new PetMngData(pet.id);
                petDictionary[pet.id] = new PetInfo(petMngData);
            }
        }
        // Only sends the request; the reply is handled by S2C_GetPetList, registered above.
        C2S_AskPetList();
        // With no inventory manager at this point, backpack changes never reach Refresh or
        // RefAutomatic for this instance.
        if (GameCenter.inventoryMng != null)
        {
            GameCenter.inventoryMng.OnBackpackUpdate += this.Refresh;
            GameCenter.inventoryMng.OnIsEquipUpdate += this.RefAutomatic;
        }
        //如果有保存宠物拾取的设置则读取上一次设置，如果没有则按照默认值
        if (PlayerPrefs.HasKey(PET_MAINPLAYER_ID))
        {
            // Saved flags are reused only for the same player. A different or absent saved id
            // falls back to all pickup on and all recovery off, and a missing single key reads as
            // false.
            if (PlayerPrefs.GetString(PET_MAINPLAYER_ID) == _main.MainPlayerInfo.ServerInstanceID.ToString())
            {
                // Add, not assign: the lists must be empty here, which holds for a new instance
                // and after UnRegist.
                pickupList.Add(PlayerPrefs.HasKey(P_SET_ONE) ? PlayerPrefs.GetInt(P_SET_ONE) == 1 : false);
                pickupList.Add(PlayerPrefs.HasKey(P_SET_TWO) ? PlayerPrefs.GetInt(P_SET_TWO) == 1 : false);
                pickupList.Add(PlayerPrefs.HasKey(P_SET_THREE) ? PlayerPrefs.GetInt(P_SET_THREE) == 1 : false);

                recoveryList.Add(PlayerPrefs.HasKey(D_SET_ONE) ? PlayerPrefs.GetInt(D_SET_ONE) == 1 : false);
                recoveryList.Add(PlayerPrefs.HasKey(D_SET_TWO) ? PlayerPrefs.GetInt(D_SET_TWO) == 1 : false);
                recoveryList.Add(PlayerPrefs.HasKey(D_SET_THREE) ? PlayerPrefs.GetInt(D_SET_THREE) == 1 : false);
            }
            else
            {
                pickupList.Add(true);
                pickupList.Add(true);
                pickupList.Add(true);

                recoveryList.Add(false);
                recoveryList.Add(false);
                recoveryList.Add(false);
            }
        }
        else
        {
            pickupList.Add(true);
            pickupList.Add(true);
            pickupList.Add(true);

            recoveryList.Add(false);
            recoveryList.Add(false);
            recoveryList.Add(false);
        }

        // Default quick-devour selection: qualities 2 to 4 on, quality 5 off (see IsSetDevour).
        devourEquipSetList.Clear();
        devourEquipSetList.Add(true);
        devourEquipSetList.Add(true);
        devourEquipSetList.Add(true);
        devourEquipSetList.Add(false);

        //重置默认值
        isOpenDeviur = false;
        PetLev = 1;
        UseId = 0;
        PetExp = 0;
        oldPetExp = 0;
        everyTimeAddExp = 0;
        // Makes the first experience value after this reset set the baseline without showing a
        // gain tip.
        firstGotExpData = true;

        
        composeSkillBookId = 0;
        composeResult = 1;
        skillBookComposeList.Clear();
    }
    /// <summary>
    /// 销毁宠物管理类
    /// </summary>
    protected void UnRegist()
    {
        // Undoes Init's handler registrations and backpack subscriptions, then resets state. The
        // flag lists are left empty so Init can fill them again.
        MsgHander.UnRegist((int)PetAPI.MSG_S2C_POS_PET_LIST_D201, S2C_GetPetList);
        MsgHander.UnRegist((int)PetAPI.SYNC_COLLECT_D265, S2C_OnCollectReturn);
        MsgHander.UnRegist((int)PetAPI.SYNC_USE_BOOK_D264, S2C_OnUseBookReturn);
        MsgHander.UnRegist((int)PetAPI.PET_BOOK_COMPOSE_RESULT_D275, S2C_BookComposeResult);
        MsgHander.UnRegist((int)PetAPI.SYNC_AUTO_OPEN_PET_INFO_D27B, S2C_GotNewPetSkin);
        if (GameCenter.inventoryMng != null)
        {
            GameCenter.inventoryMng.OnBackpackUpdate -= this.Refresh;
            GameCenter.inventoryMng.OnIsEquipUpdate -= this.RefAutomatic;
        }
        petDictionary.Clear();
        curPetInfo = null;

        pickupList.Clear();
        recoveryList.Clear();

        devourEquipSetList.Clear();
        devourEquipSetList.Add(true);
        devourEquipSetList.Add(true);
        devourEquipSetList.Add(true);
        devourEquipSetList.Add(false);

        isOpenDeviur = false;
        PetLev = 1;
        UseId = 0;
        PetExp = 0;
        oldPetExp = 0;
        everyTimeAddExp = 0;
        firstGotExpData = true;

        composeSkillBookId = 0;
        skillBookComposeList.Clear();

    }
    #endregion


    #region 宠物信息处理
    /// <summary>
    /// 通过id获得宠物的信息
    /// </summary>
    /// <param name="_id">宠物的id</param>
    /// <returns></returns>
    public PetInfo GetPetInfoById(int _id)
    {
        // Returns null for an unknown key. The entry is cast with as, so a stored value that is
        // not a PetInfo also gives null. Keys are the prof values used by S2C_GetPetList.
        if (petDictionary.ContainsKey(_id))
        {
            PetInfo petInfo = petDictionary[_id] as PetInfo;
            return petInfo;
        }
        else
        {
            return null;
        }
    }


    /// <summary>
    /// 获得宠物列表
    /// </summary>
    /// <param name="data"></param>
    protected void S2C_GetPetList(st.net.NetBase.Pt data)
    {
        // Applies a full pet list reply: UseId, PetLev and PetExp are overwritten, then each entry
        // updates or creates the PetInfo stored under its prof. A packet of another type is
        // ignored.
        PetInfo petInfo=null;
        int i = 0;
        var list = data as pt_pet_d201;
        if (list!=null)
        {
            UseId = (int)list.selected_id;
            PetLev = (int)list.lev;
            PetExp = list.exp;
            //第一次不发飘字，第一次获得宠物数据：1:刚进入游戏：2：断线
            if (oldPetExp != PetExp)
            {
                // Old 100 and new 130 give a gain of 30 and a tip. A lower new value gives 0 and
                // no tip, but the baseline still moves to it.
                everyTimeAddExp = PetExp > oldPetExp ? PetExp - oldPetExp : 0;
                oldPetExp = PetExp;
                if (!firstGotExpData && (everyTimeAddExp != 0))
                {
                    GameCenter.messageMng.PetExpValueTip(everyTimeAddExp);
                }
            }
            // Cleared after the first reply whether or not experience changed, so only that first
            // reply is silent.
            firstGotExpData = false;

            for (int _jnd = 0; _jnd < list.pets.Count; _jnd++)
            {
                // 设置细节数据
                PetMngData petMngData = new PetMngData(list.pets[_jnd]);
                bool isUsing = petMngData.isUsing;
                if (petDictionary.ContainsKey(petMngData.prof))
                {
                    petInfo = petDictionary[petMngData.prof] as PetInfo;
                    // Read before Updata, so the check below uses the value from before this
                    // update.
                    bool hasChange = petInfo.HasChange;
                    if (isUsing)
                    {
                        curPetInfo = petInfo;
                        i++;
                    }
                    petInfo.Updata(petMngData);
                    // Only an existing in-use pet with HasChange raises this; newly created
                    // entries never do.
                    if (hasChange && isUsing && OnUsingPetChangeEvent != null)
                    {
                        OnUsingPetChangeEvent(petInfo.Prof);
                    }
                }
                else
                {
                    // Pets absent from the seeded table are added here under their prof.
                    petDictionary[petMngData.prof] = new PetInfo(petMngData);

                    petInfo = petDictionary[petMngData.prof] as PetInfo;
                    petInfo.Updata(petMngData);
                    if (isUsing)
                    {
                        curPetInfo = petInfo;
                        i++;
                    }
                }
            }
            //没有使用中的宠物
            if (i == 0 && OnUsingPetChangeEvent != null)
            {
                // No entry was in use, so -1 is sent; curPetInfo keeps whatever it held before.
                OnUsingPetChangeEvent(-1);
            }
            // Both events fire on every valid reply, after all entries are updated.
            if (OnGetPetEvent != null)
            {
                OnGetPetEvent();
            }
            if (OnReturnUse!=null)
            {
                OnReturnUse();
            }
        }
    }
    

    #region 拾取回收相关
    /// <summary>
    /// 收藏状态返回事件
    /// </summary>
    /// <param name="pt"></param>
    void S2C_OnCollectReturn(st.net.NetBase.Pt pt)
    {
        pt_pet_collect_d265 collect = pt as pt_pet_collect_d265;
        if (collect != null)
        {
            // Takes the packet's own list object rather than copying its entries.
            collectList = collect.pet_collect_list;
            if (OnCollect!=null)
                OnCollect();
        }else
        {
            UnityEngine.Debug.LogError("找赵强");
        }
    }

    /// <summary>
    /// 使用技能书返回
    /// </summary>
    /// <param name="pt"></param>
    void S2C_OnUseBookReturn(st.net.NetBase.Pt pt)
    {
        pt_pet_book_d264 bois = pt as pt_pet_book_d264;
        if (bois != null)
        {
            // CurChosePet must be set before this reply arrives, or this line throws.
            CurChosePet.Updata(bois.books);
            if (OnReturnUse != null) OnReturnUse();
        }
        else
        {
            UnityEngine.Debug.LogError("找赵强");
        }
    }

    /// <summary>
    /// 药材组合技能书返回结果
    /// </summary>
    /// <param name="obj">返回协议</param>
    protected void S2C_BookComposeResult(st.net.NetBase.Pt obj)
    {
        pt_pet_book_compose_result_d275 bookResult = obj as pt_pet_book_compose_result_d275;

        // Cleared before the type check, so even an unexpected packet empties the failure list.
        skillBookComposeList.Clear();

        if (bookResult != null)
        {

            composeResult = bookResult.result;
            //成功
            if (bookResult.result == 1)
            {
                // On success only the first returned item is read, as the new book's id.
                id_list item = bookResult.items[0];
                composeSkillBookId = (int)item.id;
            }//失败
            else if (bookResult.result == 2)
            {
                // Each returned id is matched to the first backpack index with that EID that is
                // not yet taken. Two returned entries with the same EID therefore map to two
                // different indices, and ids with no match are skipped.
                for (int i = 0; i < bookResult.items.Count; i++)
                {
                    id_list items = bookResult.items[i];
                    foreach (int index in GameCenter.inventoryMng.BackPackDictionary.Keys)
                    {
                        if (items.id == GameCenter.inventoryMng.BackPackDictionary[index].EID)
                        {
                            if (!skillBookComposeList.ContainsKey(index))
                            {
                                skillBookComposeList.Add(index, GameCenter.inventoryMng.BackPackDictionary[index]);
                                break;
                            }
                        }

                    }
                }
            }

            // Raised for every reply of the expected type, whatever its result code.
            if (OnComposeSkillBookEvent != null)
                OnComposeSkillBookEvent();
        }
    }


    /// <summary>
    /// 获得新宠物皮肤时候推送的信息
    /// </summary>
    /// <param name="obj"></param>
    protected void S2C_GotNewPetSkin(st.net.NetBase.Pt obj)
    {
        pt_auto_open_pet_info_d27b pet = obj as pt_auto_open_pet_info_d27b;
        if (pet != null)
        {
            // Only the first pet in the push is used, and a pet with no config row shows nothing.
            if (pet.pets.Count > 0)
            {
                PetRef petRef = ConfigMng.Instance.GetPetRef((int)pet.pets[0].id);
                if (petRef != null)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.NEWTHINGSGET, GUIType.NONE);
                    if (GameCenter.inventoryMng.OnGetItemWithModelEvent != null)
                        GameCenter.inventoryMng.OnGetItemWithModelEvent(petRef.petItemId);
                }
            }
        }
    }
    #endregion
    #endregion
    #region  拾取回收吞噬 C2S

    /// <summary>
    /// Like the other C2S_ methods, only sends a packet; local state changes only when a reply
    /// reaches a registered handler.
    /// </summary>
    public void C2S_AskCollect()
    {
        pt_action_d002 action = new pt_action_d002();
        action.action = 88;
        NetMsgMng.SendMsg(action);
    }



    #endregion
    #region 飞宠显示相关 C2S


    /// <summary>
    /// 询问宠物列表
    /// </summary>
    public void C2S_AskPetList()
    {
        pt_action_d002 action = new pt_action_d002();
        action.action = 11;
        NetMsgMng.SendMsg(action);
    }

    /// <summary>
    /// 激活宠物
    /// </summary>
    public void C2S_ActivePetList(int _action, int id)
    {
        // The caller supplies the action code. id is widened to UInt64 in an unchecked conversion,
        // so a negative id becomes a very large value.
        pt_action_int_d003 action = new pt_action_int_d003();
        action.action = _action;
        action.data = (UInt64)id;
        NetMsgMng.SendMsg(action);
    }
    /// <summary>
    /// 使道具获得宠物
    /// </summary>
    /// <param name="itemId"></param>
    public void C2S_UseToGetPet(int itemId)
    {
        pt_action_int_d003 action = new pt_action_int_d003();
        action.action = 31;
        action.data = (UInt64)itemId;
        NetMsgMng.SendMsg(action);
    }

    /// <summary>
    /// 使用宠物材料
    /// </summary>
    /// <param name="petId">宠物id</param>
    /// <param name="metirsId">材料id</param>
    public void C2S_UsingMetiers(int petId, int metirsId)
    {
        pt_action_two_int_d012 action = new pt_action_two_int_d012();
        action.action = 51;
        action.data_One = (UInt64)petId;
        action.data_Two = (UInt64)metirsId;
        NetMsgMng.SendMsg(action);
    }


    /// <summary>
    /// 使用技能书
    /// </summary>
    /// <param name="pet">宠物</param>
    /// <param name="bookID">技能书id</param>
    public void C2S_UseBooK(PetInfo pet, int bookID)
    {
        // Sends pet.PetId, not the prof used as the PetDic key; pet must be non-null.
        pt_action_two_int_d012 action = new pt_action_two_int_d012();
        action.action = 87;
        action.data_One = (UInt64)pet.PetId;
        action.data_Two = (UInt64)bookID;
        NetMsgMng.SendMsg(action);
    }

    /// <summary>
    /// 宠物的吞噬
    /// </summary>
    /// <param name="selectDevourList">选择好的列表</param>
    public void C2S_Devour(int petId, Dictionary<int, EquipmentInfo> selectDevourList)
    {
        // Each selected stack becomes one entry per unit: a stack of 3 with InstanceID 500 adds
        // 500 three times. An empty selection still sends a packet with no equips.
        pt_req_pet_devour_equip_d271 action = new pt_req_pet_devour_equip_d271();
        action.pet_id = (uint)petId;
        foreach (int _index in selectDevourList.Keys)
        {
            for (int i = 0; i < selectDevourList[_index].StackCurCount; i++)
            {
                equip_id_list equip = new equip_id_list();
                equip.equip_id = (uint)selectDevourList[_index].InstanceID;
                action.equips.Add(equip);
            }
        }
        NetMsgMng.SendMsg(action);
    }
    /// <summary>
    /// 药材组合
    /// </summary>
    public void C2S_ComposeBook(List<EquipmentInfo> _bookList)
    {
        // Sends each item's EID, not its InstanceID, in list order; a repeated item is sent as
        // repeated entries.
        pt_pet_skill_book_compose_d274 action = new pt_pet_skill_book_compose_d274();
        for (int i = 0; i < _bookList.Count; i++)
        {
            id_list book = new id_list();
            book.id = (uint)_bookList[i].EID;
            action.books.Add(book);
        }
        NetMsgMng.SendMsg(action);
    }

    /// <summary>
    /// 宠物境界提升
    /// </summary>
    public void C2S_DiamondUp()
    {
        pt_action_d002 action = new pt_action_d002();
        action.action=151;
        NetMsgMng.SendMsg(action);

    }
    #endregion
    #endregion
    #region 查看装备用


    /// <summary>
    /// 装备背包刷新服务器返回事件
    /// </summary>
    void Refresh()
    {
        // Runs on every backpack update, so canDevourDic is rebuilt and devourList emptied before
        // listeners hear OnEquipmentEvent.
        SetCanDevourEquip();
        // 发布装备刷新信息
        if (OnEquipmentEvent != null)
        {
            OnEquipmentEvent();
        }
    }
    #endregion

    /// <summary>
    /// 用于自动分解服务器返回后装备背包自动刷新事件
    /// </summary>
    void RefAutomatic()
    {
        // Acts only when three or fewer bag slots are free. For example, 100 slots with 98 used
        // leaves 2, so candidates are collected and sent for the current pet. With no current pet
        // or no candidates, nothing is sent.
        if ((GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum) <= 3)
        {
            SetAutomaticDevourEquip();
            if (automaticDevourDic.Count > 0 && CurPetInfo != null)
            {
                C2S_Devour(CurPetInfo.PetId, automaticDevourDic);
            }
        }
    }

    #region 自动分解相关
    /// <summary>
    /// 自动分解字典（存储装备id和装备的字典）
    /// </summary>
    protected Dictionary<int,EquipmentInfo> automaticDevourDic=new Dictionary<int, EquipmentInfo>();
    public Dictionary<int, EquipmentInfo> AutomaticDevourDic
    {
        get { return automaticDevourDic; }
    }


    /// <summary>
    /// 设置可自动分解的列表
    /// </summary>
    public void SetAutomaticDevourEquip()
    {
        // Stricter than SetCanDevourEquip: only gear whose slot holds equipped gear of equal or
        // higher BaseGS, with Postion below 10000 and a quality whose recovery flag is on.
        // Other-profession gear and pet food are not included.
        automaticDevourDic.Clear();
        //遍历玩家背包里的所有装备，找到其中的合法装备并存储起来
        foreach (var index in GameCenter.inventoryMng.BackPackDictionary.Keys)
        {
            if (GameCenter.inventoryMng.EquipDictionary.ContainsKey(
                GameCenter.inventoryMng.BackPackDictionary[index].Slot))
            {
                //将不同种类的装备依次存储于各自的列表中
                if (GameCenter.inventoryMng.EquipDictionary[
                  GameCenter.inventoryMng.BackPackDictionary[index].Slot].BaseGS >= GameCenter.inventoryMng.BackPackDictionary[index].BaseGS
                  && GameCenter.inventoryMng.BackPackDictionary[index].Postion < 10000
                  && IsNeedRecovery(GameCenter.inventoryMng.BackPackDictionary[index].Quality)
                  && (!automaticDevourDic.ContainsKey(index)))
                {
                    automaticDevourDic[index] = GameCenter.inventoryMng.BackPackDictionary[index];
                }
            }
        }
    }
    #endregion
    #endregion
}
