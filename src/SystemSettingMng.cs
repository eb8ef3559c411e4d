/*
 * Holds game-wide setting constants and a few runtime values, and decides by render quality
 * whether equipment slots and buff effects are drawn. CreateNew reuses the GameCenter instance by
 * unregistering it and running Init again, which also copies the stored sound-effect volume into
 * NGUI. CanShowSlot and CanShowBuffEffect read CurRendererQuality and FXRoot's live effect count.
 * They keep the main player and bosses visible where the other rules would hide them.
 */
using System;
using UnityEngine;

public class SystemSettingMng : SettingsMng
{
    public const int INCRE_BAG_ADDCARD = 1831;
    public const int CHAT_HORN_ITEMID = 5006;
    public const int CHAT_LEVEL_LIMIT = 30;
    public const int CHAT_NUM_LIMIT = 40;
    public const int SEARCHTREASURE_RELOAD_FEE = 10;
    public const int SEARCHTREASURE_FASTFINISH_FEE = 30;
    public const int PLAYCIRCLE_ITEM_NUM = 1;
    public const int PLAYCIRCLE_ONE_DIAMOND = 100;
    public const int PLAYCIRCLE_TEN_DIAMOND = 880;
    public const int COUNTRY_LV_LIMIT = 55;
    public const int OFFLINEEXP_PUSHTIME = 3600;
    public const int OFFLINEEXP_LIMITTIME = 43200;
    public const int REBORNTIME = 3;
    public const int SELECT_CAMP_REWARDID = 24000058;
    public const int REBORN_CDTIME = 30;
    public const int INPUT_LIMIT = 18;
    public const bool ISREPLACEPIC = false;
    public const bool ISANDROID = true;


    /// <summary>
    /// Static, so it is shared by all instances rather than held per instance.
    /// </summary>
    public static int curDeadOffTerrianCount = 0;


    protected int hereCurTime = 0;  //此处的时间

    public DateTime hereTime;  //此时的日期

    protected bool firstOpen = true; //首次打开副本
    /// <summary>
    /// Reuses an existing instance instead of replacing it, so references to it held elsewhere stay
    /// valid.
    /// </summary>
    public static SystemSettingMng CreateNew()
    {
        if (null == GameCenter.systemSettingMng)
        {
            SystemSettingMng handler = new SystemSettingMng();
            handler.Init();
            return handler;
        }

        GameCenter.systemSettingMng.UnRegist();
        GameCenter.systemSettingMng.Init();
        return GameCenter.systemSettingMng;
    }
    
    protected override void Init()
    {
        base.Init();
        // Runs after base.Init, so NGUI plays sounds at the stored effect volume once the base
        // setup has finished.
        NGUITools.soundVolume = SettingsMng.soundEffectVolume;
    }

    public int HereCurTime
    {
        get { return hereCurTime; }
        set { hereCurTime = value; }
    }

    public void C2S_KasiNeed()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1251;
        NetMsgMng.SendMsg(msg);
    }

    public bool FirstOpen
    {
        get { return firstOpen; }
        set { firstOpen = value; }
    }

    /// <summary>
    /// Delegates to the base SetCurRendererQuality and returns its result.
    /// </summary>
    public RendererQuality InitCurRendererQuality()
    {
        return SetCurRendererQuality();
    }

    public bool CanShowSlot(ActorInfo _info, EquipSlot _slot)
    {
        // A null actor gets no slots drawn.
        if (null == _info) return false;

        switch (_info.ActorType)
        {
            case ObjectType.Player:
                // The main player's slots always show, whatever the quality setting.
                if (null != GameCenter.curMainPlayer && _info.ServerInstanceID == GameCenter.curMainPlayer.id) return true;
                // Only LOW quality reaches the return false, which hides the slot.
                if (CurRendererQuality != RendererQuality.LOW) return true; return false;
            // Boss monsters keep every slot. Other monsters lose only wings below HIGHT. A MOB
            // that isn't a MonsterInfo falls through to true.
            case ObjectType.MOB:
                if (_info is MonsterInfo)
                {
                    if ((_info as MonsterInfo).IsBoss) return true;
                    else if (CurRendererQuality != RendererQuality.HIGHT && _slot == EquipSlot.wing) return false;
                } break;
            // Entourage members show wings only at HIGHT, while NPCs lose wings only at LOW.
            case ObjectType.Entourage: 
                if (CurRendererQuality != RendererQuality.HIGHT && _slot == EquipSlot.wing) return false; break;
            case ObjectType.NPC: 
                if(CurRendererQuality == RendererQuality.LOW && _slot == EquipSlot.wing) return false; break;
            // Pets never show wings but keep every other slot; actor types not listed always
            // return true.
            case ObjectType.Pet: 
                if(_slot == EquipSlot.wing) return false; break;
        }
        return true;
    }

    public bool CanShowBuffEffect(SmartActor _actor, BuffInfo _buff)
    {
        if (null == _buff || null == _actor) return false;

        // Below 16 active effects every buff shows; at 16 or more, only the cases below still
        // show.
        if (FXRoot.CurFxCount < 16) return true;

        switch (_actor.typeID)
        {
            // A player shows the effect if they are the main player or if the main player cast the
            // buff.
            case ObjectType.Player: if ((null != GameCenter.curMainPlayer && _actor == GameCenter.curMainPlayer) || _buff.User == GameCenter.curMainPlayer) return true; break;
            // Bosses keep all effects, and other monsters show only buffs cast by the main player.
            // Any other actor type returns false once the limit is reached.
            case ObjectType.MOB:
                Monster mob = _actor as Monster;
                if (null != mob)
                {
                    if (mob.IsBoss) return true;
                    else if (_buff.User == GameCenter.curMainPlayer) return true;
                }
                break;
        }
        return false;
    }
}
