/*
 * Guild dungeon window. Awake binds the close, open and enter buttons. While the window is enabled
 * it listens to the guild manager's dungeon event, and OnOpen asks for dungeon info. Refresh
 * builds or reuses one tile per configured dungeon, gives each tile its server state, then clicks
 * the tile with id 1 so the detail panel is filled. A tile click calls UpdateDungeonInfo, which
 * stores the selected config and state that the open and enter buttons act on.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildDraungeWnd : GUIBase
{
    public GameObject close;

    public GuildDranugeItem temp;
    public UIGrid grid;

    public UILabel curDranugeName;

    public UILabel des;

    public ItemUI itme;
    public UIGrid rewardP;


    public UILabel adjustLv;

    public UILabel adjustNum;

    public UILabel adjustFight;

    public GameObject open;


    public GameObject enter;

    /// <summary>
    /// Selected dungeon and its state, set only by UpdateDungeonInfo. Both buttons do nothing while
    /// curInfo is null.
    /// </summary>
    GuilddungeonConfigRef curInfo;
    int curState;

    /// <summary>
    /// Tiles are keyed by dungeon config id, and reward icons by list index; both pools are reused
    /// and never emptied.
    /// </summary>
    Dictionary<int, GuildDranugeItem> guilddraungeDic = new Dictionary<int, GuildDranugeItem>();
    Dictionary<int, ItemUI> rewardDic = new Dictionary<int, ItemUI>();

    void Awake()
    {
        mutualExclusion = false;
        if (close != null)
        {
            UIEventListener.Get(close).onClick = delegate(GameObject x)
                {
                    GameCenter.uIMng.HideGUI(GUIType.GuildDranunge);
                };
        }

        if (open != null)
        {
            UIEventListener.Get(open).onClick = delegate(GameObject x)
                {
                    if (curInfo != null)
                    {
                        // The open request is sent only when GuildDraungeState is false and the
                        // player is chairman or vice chairman; otherwise message 1044 is shown.
                        if ((!GameCenter.guildMng.GuildDraungeState)
                            && (GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.CHAIRMAN
                            || GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.VICECHAIRMAN))
                        {
                            GameCenter.guildMng.C2S_AskOpenGuildDrungen(curInfo.id);
                        }
                        else
                        {
                            GameCenter.messageMng.AddClientMsg(1044);
                        }
                    }
                };
        }
        if (enter != null)
        {
            UIEventListener.Get(enter).onClick = delegate(GameObject x)
                {
                    if (curInfo != null)
                    {

                        // Below the required level, or in any state other than 2, the click is
                        // only logged. In state 1 the button is visible but refused here.
                        if (GameCenter.curMainPlayer.actorInfo.Level < curInfo.lev)
                        {
                            Debug.LogError("Level don't full");
                            return;
                        }


                        if (curState != 2)
                        {
                            Debug.LogError("未到达进入时间  等待倒计时");
                            return;
                        }
                        // After the enter request, both the guild main window and this window are
                        // hidden.
                        GameCenter.guildMng.C2S_AskEnterGuildDrunen(curInfo.id);
                        GameCenter.uIMng.HideGUI(GUIType.GUILDMAIN);
                        GameCenter.uIMng.HideGUI(GUIType.GuildDranunge);
                    }
                };
        }

    }

    void OnEnable()
    {
        GameCenter.guildMng.OnGuildDraungeEvent += this.Refresh;
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.guildMng.C2S_AskGuildDrungenInfo();
    }
    void OnDisable()
    {
        GameCenter.guildMng.OnGuildDraungeEvent -= this.Refresh;
    }

    void Refresh(List<st.net.NetBase.guild_copy_info> draungeList)
    {

        // Every configured dungeon gets a tile, whether or not the server list mentions it.
        FDictionary guildDungeon = ConfigMng.Instance.GetGuiildDungeon();

        foreach (var item in guildDungeon.Keys)
        {

            GuilddungeonConfigRef dungeonRef = guildDungeon[item] as GuilddungeonConfigRef;
            if (!guilddraungeDic.ContainsKey(dungeonRef.id))
            {
                // New tiles come from the temp template under grid. Existing tiles are bound again
                // so that their config data and callback are updated.
                GuildDranugeItem g = GuildDranugeItem.CreateNew(grid.transform, temp);
                g.Set(dungeonRef, UpdateDungeonInfo);
                guilddraungeDic.Add(dungeonRef.id, g);

            }
            else
            {
                guilddraungeDic[dungeonRef.id].Set(dungeonRef, UpdateDungeonInfo);
            }

            // The state is cleared first and the match overwrites it, so a dungeon the list leaves
            // out (or an empty list) shows as not open.
            guilddraungeDic[dungeonRef.id].SetState(null);
            for (int i = 0; i < draungeList.Count; i++)
            {
                if ((long)draungeList[i].guild_copy_id == dungeonRef.id)
                {
                    guilddraungeDic[dungeonRef.id].SetState(draungeList[i]);
                    break;
                }
                else
                {
                    guilddraungeDic[dungeonRef.id].SetState(null);
                }
            }



        }
        grid.Reposition();
        // NGUI's UIEventListener handles the OnClick message, so this runs the tile's click
        // handler and selects dungeon 1. DontRequireReceiver keeps the call quiet if nothing
        // answers it.
        if (guilddraungeDic.ContainsKey(1))
        {
            guilddraungeDic[1].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
    }

    void UpdateDungeonInfo(GuilddungeonConfigRef info, int state)
    {
      
        curState = state;
        curInfo = info;
        curDranugeName.text = "[b]" + info.name;
        des.text = "[b]" + info.des;
        // All reward icons are hidden first, so slots beyond a shorter list stay hidden.
        foreach (var item in rewardDic.Keys)
        {
            if (rewardDic[item] != null)
            {
                rewardDic[item].gameObject.SetActive(false);
            }
        }
        // An icon is created from the itme template under rewardP the first time an index is seen.
        // After that it is refilled with the new reward id.
        for (int i = 0; i < info.rewardShowList.Count; i++)
        {
            if (!rewardDic.ContainsKey(i))
            {
                ItemUI temp = Instantiate<ItemUI>(this.itme);
                temp.transform.SetParent(this.rewardP.transform, false);
                temp.FillInfo(new EquipmentInfo(info.rewardShowList[i], EquipmentBelongTo.PREVIEW));
                temp.gameObject.SetActive(true);
                rewardDic.Add(i, temp);
            }
            else
            {
                rewardDic[i].FillInfo(new EquipmentInfo(info.rewardShowList[i], EquipmentBelongTo.PREVIEW));
                rewardDic[i].gameObject.SetActive(true);
            }
        }
        rewardP.Reposition();

        adjustLv.text = "[b]" + info.lev;
        adjustNum.text = "[b]" + info.num;
        adjustFight.text = "[b]" + info.power;
        // Both buttons start hidden, and the switch turns on only what the state allows.
        open.SetActive(false);
        enter.SetActive(false);
        switch (state)
        {
            // State 0 shows open, and only to the chairman or vice chairman. States 1 and 2 show
            // enter. States 3 and 4 show neither.
            case 0:
                if (GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.CHAIRMAN
                || GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.VICECHAIRMAN)
                {
                    //副本未开放
                    open.SetActive(true);
                    enter.SetActive(false);
                    
                }
                break;
            case 1:
                enter.SetActive(true);
               
                break;
            case 2:
                //进入公会地下城
                enter.SetActive(true);
               
                break;
            case 3:
            case 4:
                //CD不显示
                break;
        }


    }
    
}
