/*
 * Shows the guild angel's stats, level, experience, prayer costs, reward previews and alive or
 * dead state, and sends pray and challenge requests. While the panel is enabled, Refresh is
 * subscribed to the guild manager's angel event and the scene manager's get event. Refresh reloads
 * config through InitConfig, fills the labels from that config and from the player's inventory,
 * then sets the alive or dead state from the refresh time. After a pray request, isPraying blocks
 * further pray clicks until the next Refresh clears it.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildAngel : SubWnd
{
    public UILabel attackLabel;

    public UILabel defenceLabel;

    public UILabel critLabel;

    public UILabel tenacityLabel;

    public UILabel hitChanceLabel;

    public UILabel dodgeLabel;

    public UILabel angelName;

    public UILabel angelHp;

    public UIProgressBar angelHpProgressBar;

    public UILabel angelLv;

    public UILabel angelExp;

    public UIProgressBar angelExpProgressBar;

    public UILabel oneRes;

    public GameObject prayOne;

    public UILabel tenRes;

    public GameObject paryTen;

    public GameObject challengeAngel;

    public UITexture angelBg;

    public ItemUI temp;

    /// <summary>
    /// Reward slots are keyed by reward index. They are reused across refreshes and only hidden,
    /// never destroyed.
    /// </summary>
    private Dictionary<int, ItemUI> rewardList = new Dictionary<int, ItemUI>();

    public UITimer AngelRefreshTimer;

    public GameObject AngelAliveObj;
    public GameObject AngelDeadOjb;
    public UIGrid guildAngelGrid;
    private AngelConfigRef angel;

    private MonsterRef monsterRef;

    /// <summary>
    /// Set when a pray request is sent and cleared at the start of Refresh, so at most one request
    /// goes out per refresh.
    /// </summary>
    private bool isPraying = false;

    /// <summary>
    /// Reset in OnDisable so the model preview is built again on the next enable.
    /// </summary>
    private bool isModelInit;

    private void Awake()
    {
        if(prayOne != null)
        {
            UIEventListener.Get(prayOne).onClick += OnPrayOneTime;
        }

        if(paryTen != null)
        {
            UIEventListener.Get(paryTen).onClick += OnPrayTenTiem;
        }
    }

    private void OnEnable()
    {
        if(challengeAngel != null)
        {
            // The handler is assigned with = rather than +=, so re-enabling replaces it instead of
            // stacking it. A click is ignored while ThisFunctionCanClick returns true; otherwise
            // it asks for the angel challenge and the homeland state.
            UIEventListener.Get(challengeAngel).onClick = (x) =>
            {
                if (GameCenter.mainPlayerMng.ThisFunctionCanClick())
                    return;
                GameCenter.guildMng.C2S_AskGuildAngelDrangen();
                GameCenter.guildMng.C2S_AskHomelandState();
            };
        }
        GameCenter.guildMng.OnGuildAngelEvent += this.Refresh;

        GameCenter.sceneMng.OnGetEvent += this.Refresh;
        GameCenter.guildMng.isOpenGuildAngel = true;
    }

    private void InitConfig()
    {
        // The config id is the angel level offset by camp: camp 3 uses 1000 plus the level and any
        // other camp uses 2000 plus the level, so level 5 maps to 1005 or 2005.
        if(GameCenter.curMainPlayer.actorInfo.Camp == 3)
        {
            angel = ConfigMng.Instance.GetAngelInfo((int)GameCenter.guildMng.GuildAngelLv + 1000);
        }
        else
        {
            angel = ConfigMng.Instance.GetAngelInfo((int)GameCenter.guildMng.GuildAngelLv + 2000);
        }

        // On a missing angel, monsterRef keeps its previous value, and Refresh stops on its own
        // angel null check.
        if (angel == null)
        {
            return;
        }

        monsterRef = ConfigMng.Instance.GetMonsterRef(angel.mosterId);

        if(monsterRef == null)
        {
            Debug.LogError("Init monsterRef failure!");
            return;
        }
    }

    void OnPrayOneTime(GameObject _obj)
    {
        if (isPraying)
        {
            return;
        }

        // costList[0] is the cost item type and costList[1] the amount for one prayer. With 3 per
        // prayer, one prayer needs at least 3 of that item in the inventory.
        if(GameCenter.mainPlayerMng.inventoryMng.GetNumberByType(angel.costList[0]) >= angel.costList[1] * 1)
        {
            GameCenter.guildMng.C2S_AskGuildAngelPray(1);
            isPraying = true;
        }
        else
        {
            // When the player has too few items, client message 1011 is shown with the cost item's
            // name from the equipment config.
            EquipmentRef equipmentRef = ConfigMng.Instance.GetEquipmentRef(angel.costList[0]);

            if(equipmentRef == null)
            {
                Debug.LogError("Method----->OnEnable:equipmentRef is null");
            }

            GameCenter.messageMng.AddClientMsg(1011,new string[] { equipmentRef.name}) ;
        }
    }

    void OnPrayTenTiem(GameObject _obj)
    {
        if (isPraying)
        {
            return;
        }

        // Ten prayers need ten times the single cost, so 30 items when one prayer costs 3.
        if (GameCenter.mainPlayerMng.inventoryMng.GetNumberByType(angel.costList[0]) >= angel.costList[1] * 10)
        {
            GameCenter.guildMng.C2S_AskGuildAngelPray(10);
            isPraying = true;
        }
        else
        {
            EquipmentRef equipmentRef = ConfigMng.Instance.GetEquipmentRef(angel.costList[0]);

            if (equipmentRef == null)
            {
                Debug.LogError("Method----->OnEnable:equipmentRef is null");
            }

            GameCenter.messageMng.AddClientMsg(1011, new string[] { equipmentRef.name });
        }
    }

    private void OnDisable()
    {
        // Removes the same handlers that OnEnable added, so a disabled panel receives no refresh
        // events.
        GameCenter.guildMng.OnGuildAngelEvent -= this.Refresh;
        GameCenter.sceneMng.OnGetEvent -= this.Refresh;
        GameCenter.guildMng.isOpenGuildAngel = false;
        isModelInit = false;
    }
    private void Refresh()
    {
        // Clearing isPraying here means that any angel or scene event makes the pray buttons
        // usable again.
        isPraying = false;

        InitConfig();

        if (angel == null)
        {
            Debug.LogError("公会天使功能静态数据不存在");
            return;
        }

        FillAngelProperty(monsterRef);

        if (angelName != null)
        {
            angelName.text = "[b]" + angel.name;
        }

        if(angelLv != null)
        {
            angelLv.text = "[b]" + GameCenter.guildMng.GuildAngelLv;
        }

        if(angelHp != null)
        {
            angelHp.text = "[b]" + monsterRef.hpMax;
        }

        if(angelHpProgressBar != null)
        {
            // The HP bar is set full every time, and the label shows the config's maximum HP.
            angelHpProgressBar.value = 1.0f;
        }

        if(angelExp != null)
        {
            angelExp.text = "[b]" + GameCenter.guildMng.CurGuildAngelExp + "/" + angel.expOne;
        }

        if(angelExpProgressBar != null)
        {
            // Experience ratio: 30 current experience over an expOne of 120 gives 0.25.
            angelExpProgressBar.value = (float)GameCenter.guildMng.CurGuildAngelExp / (float)angel.expOne;
        }

        if(oneRes != null)
        {
            // Shows the cost over the owned count, for example 3 needed with 10 owned reads 3/10.
            oneRes.text = "[b]" + angel.costList[1] + "/" + GameCenter.mainPlayerMng.inventoryMng.GetNumberByType(angel.costList[0]);
        }

        if(tenRes != null)
        {
            tenRes.text = "[b]" + (angel.costList[1] * 10) + "/" + GameCenter.mainPlayerMng.inventoryMng.GetNumberByType(angel.costList[0]);
        }

        MonsterInfo monster = new MonsterInfo(monsterRef);

        // The model preview is built once per enable, and later refreshes keep the existing model.
        if (angelBg != null && monsterRef != null && !isModelInit)
        {
            GameCenter.previewManager.TryPreviewSingelMonster(monster, angelBg, PreviewConfigType.Dialog);
            isModelInit = true;
        }

        // Every slot is hidden first, then the first angel.rewardList.Count slots are refilled and
        // shown. With 5 slots and 3 rewards, slots 3 and 4 stay hidden.
        foreach (int key in this.rewardList.Keys)
        {
            if (this.rewardList[key] != null)
            {
                this.rewardList[key].gameObject.SetActive(false);
            }
        }

        for (int index = 0; index < angel.rewardList.Count; index++)
        {
            EquipmentInfo equipmentInfo = new EquipmentInfo(angel.rewardList[index], EquipmentBelongTo.PREVIEW);

            if (!this.rewardList.ContainsKey(index))
            {
                // New slots are cloned from temp and parented under the grid with
                // worldPositionStays false, so they keep their local layout.
                ItemUI newItemUI = GameObject.Instantiate(this.temp);
                newItemUI.transform.SetParent(this.guildAngelGrid.transform,false);
                newItemUI.gameObject.SetActive(true);
                newItemUI.FillInfo(equipmentInfo);
                rewardList.Add(index, newItemUI);
            }
            else
            {
                this.rewardList[index].FillInfo(equipmentInfo);
                this.rewardList[index].gameObject.SetActive(true);
            }
        }

        if(this.guildAngelGrid != null)
        {
            // Repositioning after slots are shown or hidden closes the gaps in the grid.
            this.guildAngelGrid.Reposition();
        }

        SetAngelState();
    }
    private void SetAngelState()
    {
        // A refresh time of 0 means the angel is alive. Any other value shows the dead state and
        // starts the timer with that value, and when the timer runs out onTimeOut switches the
        // view back to alive.
        int time = GameCenter.mainPlayerMng.guildMng.GuildAngelReFreshTime;

        if (time == 0)
        {
            SetAngelAlive();
        }
        else
        {
            if (this.AngelDeadOjb != null)
            {
                AngelDeadOjb.SetActive(true);
            }
            if (this.AngelAliveObj != null)
            {
                AngelAliveObj.SetActive(false);
            }
            AngelRefreshTimer.StartIntervalTimer(time);
            // onTimeOut is replaced on each call rather than added to, so only one alive callback
            // is set.
            this.AngelRefreshTimer.onTimeOut = (x) => { SetAngelAlive(); };
        }
    }
    private void SetAngelAlive()
    {
        if (this.AngelDeadOjb != null)
        {
            AngelDeadOjb.SetActive(false);
        }
        if (this.AngelAliveObj != null)
        {
            AngelAliveObj.SetActive(true);
        }
    }

    private void FillAngelProperty(MonsterRef _monsterRef)
    {
        // Each label is optional and is filled only when assigned.
        if (attackLabel != null)
            attackLabel.text = _monsterRef.atk.ToString();

        if (defenceLabel != null)
            defenceLabel.text = _monsterRef.def.ToString();

        if (critLabel != null)
            critLabel.text = _monsterRef.cri.ToString();

        if (tenacityLabel != null)
            tenacityLabel.text = _monsterRef.tough.ToString();

        if (hitChanceLabel != null)
            hitChanceLabel.text = _monsterRef.hit.ToString();

        if (dodgeLabel != null)
            dodgeLabel.text = _monsterRef.dod.ToString();
    }
}
