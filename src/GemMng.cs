/*
 * Keeps the client's gem state in two caches filled from server replies and sends gem requests to
 * the server. CreateNew either builds and initialises a new instance or, for an existing one,
 * calls UnRegist before Init, so the reused instance starts with empty caches. The gem list reply
 * writes gems by ID and raises OnUpdateGem. The part info reply fills a part-then-seat table,
 * refreshes the inventory's gem hint and raises OnGetGemIntoInfo. The C2S methods only build and
 * send packets and leave the caches unchanged.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

public class GemMng
{
    public GemInfo curSelectGem;
    public EquipmentInfo curSelectItem;


    public System.Action OnUpdateGem;
    public System.Action OnGetGemIntoInfo;


    Dictionary<int, GemInfo> gemDictionary = new Dictionary<int, GemInfo>();
    public Dictionary<int, Dictionary<int, GemInfo>> GemIntoDic = new Dictionary<int, Dictionary<int, GemInfo>>();
    /// <summary>
    /// The ref parameter is only read, never assigned, so when passing null the caller must keep
    /// the returned instance.
    /// </summary>
    public static GemMng CreateNew(ref GemMng _gemMng)
    {
        if (_gemMng == null)
        {
            GemMng _info = new GemMng();
            _info.Init();
            return _info;
        }
        _gemMng.UnRegist();

        _gemMng.Init();
        return _gemMng;
    }

    protected virtual void Init()
    {

        MsgHander.Regist(53507, S2C_OnGetGemList);
        MsgHander.Regist(54545, S2C_GetGemPartInfo);
    }

    protected virtual void UnRegist()
    {
        gemDictionary.Clear();
        GemIntoDic.Clear();
        MsgHander.UnRegist(53507, S2C_OnGetGemList);
        MsgHander.UnRegist(54545, S2C_GetGemPartInfo);
    }

    public Dictionary<int, GemInfo> GemDictionary
    {
        get
        {
            return gemDictionary;
        }
    }
    void S2C_OnGetGemList(st.net.NetBase.Pt _info)
    {
        var data = _info as pt_return_gem_update_d103;
        if (data != null)
        {
            for (int i = 0; i < data.gem_list.Count; i++)
            {
                GemInfo info = new GemInfo(data.gem_list[i]);
                // Assigning by index replaces an entry with the same ID and never removes gems
                // absent from the reply, so each reply updates the cache rather than reloading it.
                gemDictionary[info.ID] = info;
            }
        }

        // Raised even when the packet is not the expected type and nothing was stored.
        if (OnUpdateGem != null)
        {
            OnUpdateGem();
        }
    }

    public void C2S_GemReq()
    {
        var pt = new pt_action_d002();
        pt.action = 1022;
        NetMsgMng.SendMsg(pt);
    }

    public void C2S_GemAdd(int ID)
    {

        var pt = new pt_action_int_d003();
        pt.action = 1021;
        pt.data = (ulong)ID;
        NetMsgMng.SendMsg(pt);
    }

    public void C2S_GemUp(int _gemID, int _itemID, int _state)
    {
        var pt = new pt_req_gem_update_d102();
        pt.gem_id = _gemID;
        pt.item_id = _itemID;
        pt.state = _state;
        NetMsgMng.SendMsg(pt);
    }

    //是否激活宝石选项卡 
    public bool JugeAdvanceGemIsOpen(GemInfo _gemInfo)
    {
        // ContainsKey is checked first so an unknown gem gives false instead of throwing; a cached
        // gem with LV 0 also gives false.
        bool _result = this.gemDictionary.ContainsKey(_gemInfo.ID) && this.gemDictionary[_gemInfo.ID].LV > 0;
        return _result;
    }
    void S2C_GetGemPartInfo(st.net.NetBase.Pt _info)
    {
        var data = _info as pt_equ_gem_info_d511;
        if (data != null)
        {
            for (int i = 0; i < data.equ_gem_list.Count; i++)
            {
                equ_gem_list _equ_gem_list = data.equ_gem_list[i];
                GemInfo info = new GemInfo(_equ_gem_list);
                // Creates a part's inner table the first time that part appears; a later entry for
                // the same part and seat replaces the earlier GemInfo.
                if (!GemIntoDic.ContainsKey((int)_equ_gem_list.equ_part))
                {
                    GemIntoDic[(int)_equ_gem_list.equ_part] = new Dictionary<int, GemInfo>();
                }
                GemIntoDic[(int)_equ_gem_list.equ_part][(int)_equ_gem_list.seat] = info;
            }
            GameCenter.inventoryMng.GemIntoRed();
        }


        if (OnGetGemIntoInfo != null)
        {
            OnGetGemIntoInfo();
        }
    }

    public void C2S_GetGemPartInfo(int _part)
    {
        var pt = new pt_action_int_d003();
        pt.action = 4026;
        pt.data = (ulong)_part;
        NetMsgMng.SendMsg(pt);

    }

    public void C2S_ReqIntoGem(int _part, int _oder, int _id)
    {
        var pt = new pt_req_equ_gem_update_d512();
        pt.part = (uint)_part;
        pt.seat = (uint)_oder;
        pt.gemid = (uint)_id;
        NetMsgMng.SendMsg(pt);
    }

    /// <summary>
    /// Part goes in data_One and seat in data_Two; the cache is not changed here.
    /// </summary>
    public void C2S_UnlodGem(int _part, int _oder)
    {
        var pt = new pt_action_two_int_d012();
        pt.data_One = (ulong)_part;
        pt.data_Two = (ulong)_oder;
        pt.action = 4027;
        NetMsgMng.SendMsg(pt);
    }

    public void C2S_ReqUpGem(int _part, int _oder)
    {
        var pt = new pt_action_two_int_d012();
        pt.data_One = (ulong)_part;
        pt.data_Two = (ulong)_oder;
        pt.action = 4028;
        NetMsgMng.SendMsg(pt);
    }
}
