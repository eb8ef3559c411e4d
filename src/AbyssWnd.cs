/*
 * Shows the abyss area window: the player's portrait, name, job, level and fatigue bar, a list of
 * area rows built from the abyss manager, and the selected area's star slider and usable drop
 * items. Binding the events refreshes the manager's player info and fires AbyssInformationShow,
 * which rebuilds the window through AbyssShow and InitEveryAbyss, and the first row is then sent a
 * click. StarAndItemsWnd, driven by AbyssStarAndItems, filters the area's drops by profession and
 * fills pooled item slots. It shows the walk button only when the player's level reaches the
 * area's monster level.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using ResType = ResourceType;
using st.net.NetBase;

public class AbyssWnd : GUIBase
{
    public GameObject closeBtn;
    public UISprite iconPlayer;
    public UILabel namePlayer;
    public UILabel jobPlayer;
    public UILabel levelPlayer;
    public UILabel topLevelPalyer;
    public UILabel tirdValue;
    public UISlider tirdPlayer;
    public UISlider starSlider;
    public UISprite star;
    public UISprite starBack;
    public GameObject parentUI;//父物体
    public UIGrid container; //装Item的容器
    public UISpriteEx flyToBtn;//飞行按钮  
    public GameObject walkToBtn; //走路到按钮
    public UILabel lowLevelLab; //玩家等级低于怪物等级时显示
    /// <summary>
    /// Reused buffer for the "current/max" fatigue text, cleared before each build.
    /// </summary>
    protected StringBuilder tirdsb = new StringBuilder(128);
    /// <summary>
    /// Keys are added in order from 0, so they always stay 0..Count-1, which HideItems relies on
    /// when it indexes by count.
    /// </summary>
    private Dictionary<int,ItemUI> bossDropItems = new Dictionary<int, ItemUI>();//怪物掉落字典[key为掉落顺序，从左到右0-n ItemUI为消耗预览格式
    /// <summary>
    /// Rebuilt on each StarAndItemsWnd call and holds the drop IDs that passed the profession
    /// filter, in drop list order.
    /// </summary>
    private List<int> equipmentList = new List<int>();//已经删选后满足条件的equipID列表	  
    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.TOPWINDOW;
        if (closeBtn != null) { UIEventListener.Get(closeBtn).onClick = TryClose; }
        if (walkToBtn != null) { UIEventListener.Get(walkToBtn).onClick = WalkThing; }
        // The click listener sits on the fly sprite's parent object, so clicks anywhere on that
        // parent trigger FlyThing.
        if (flyToBtn != null) { UIEventListener.Get(flyToBtn.transform.parent.gameObject).onClick = FlyThing; }
    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.abyssMng.AbyssInformationShow += AbyssShow;
            GameCenter.abyssMng.AbyssStarAndItems += StarAndItemsWnd;
            GameCenter.abyssMng.CloseAbyssMainUI += CloseMainUI;
            GameCenter.abyssMng.RefreshVirlues += RefreshTirdValueAndLEvel;
        }
        else
        {
            GameCenter.abyssMng.AbyssInformationShow -= AbyssShow;
            GameCenter.abyssMng.AbyssStarAndItems -= StarAndItemsWnd;
            GameCenter.abyssMng.CloseAbyssMainUI -= CloseMainUI;
            GameCenter.abyssMng.RefreshVirlues -= RefreshTirdValueAndLEvel;
        }
        // This runs after both binding and unbinding. On bind it pulls fresh player info and
        // invokes the event at once, so AbyssShow fills the window; after unbind it fires only if
        // other subscribers remain.
        if (GameCenter.abyssMng.AbyssInformationShow != null)
        {
            GameCenter.abyssMng.GetPlayerInfo();
            GameCenter.abyssMng.AbyssInformationShow();
        }
    }
    void OnDisable()
    {
    }
    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    /// <param name="go"></param>
    private void CloseWnd(GameObject go)
    {
        GameCenter.uIMng.HideGUI(GUIType.ABYSS);
    }
    private void CloseMainUI()
    {
        GameCenter.uIMng.HideGUI(GUIType.ABYSS);
    }
    /// <summary>
    /// 走路
    /// </summary>
    /// <param name="go"></param>
    private void WalkThing(GameObject go)
    {
        GameCenter.abyssMng.C2S_FlyThing();
    }
    /// <summary>
    /// 飞草坪
    /// </summary>
    /// <param name="go"></param>
    private void FlyThing(GameObject go)
    {
        GameCenter.abyssMng.C2S_FlyThing();
    }
    /// <summary>
    /// 刷新完成怪物后的疲劳条和疲劳值
    /// </summary>
    public void RefreshTirdValueAndLEvel()
    {
        MainPlayerInfo player = GameCenter.mainPlayerMng.MainPlayerInfo;
        if (player == null)
        {
            Debug.LogError("主角管理数据为空，找张伟");
            return;
        }
        // The builder is cleared before appending; 30 fatigue of 100 gives "30/100" and a bar
        // value of 0.3.
        tirdsb.Remove(0, tirdsb.Length);
        tirdsb.Append(player.TirdValue.ToString());
        tirdsb.Append('/');
        tirdsb.Append(player.MaxTirdValue.ToString());
        tirdValue.text = tirdsb.ToString();
        tirdPlayer.value = (float)player.TirdValue / (float)player.MaxTirdValue;
    }
    /// <summary>
    /// 刷新信息
    /// </summary>
    private void AbyssShow()
    {
        MainPlayerInfo player = GameCenter.mainPlayerMng.MainPlayerInfo;
        if (player != null)
        {
            // The profession config supplies the head icon and job name; a missing entry stops the
            // refresh before any label changes.
            PlayerConfig playerConfig = ConfigMng.Instance.GetPlayerConfig(GameCenter.mainPlayerMng.MainPlayerInfo.Prof);
            if (playerConfig == null)
            {
                Debug.LogError("角色配置表有问题，找相应策划");
                return;
            }
            iconPlayer.spriteName = playerConfig.res_head_Icon;
            namePlayer.text = player.Name;
            jobPlayer.text = playerConfig.name;
            levelPlayer.text = player.Level.ToString();
            // Here the fatigue text comes from the manager's prepared string, while
            // RefreshTirdValueAndLEvel builds it from the player info.
            tirdValue.text = GameCenter.abyssMng.tirdstring.ToString();
            tirdPlayer.value = (float)player.TirdValue / (float)player.MaxTirdValue;
            InitEveryAbyss();
        }
        else
        {
            Debug.LogError("主角管理数据为空，找张伟");
            return;
        }
    }
    private void InitEveryAbyss()
    {
        // A new row is instantiated for every area on every call, after the rows made by earlier
        // calls are removed here.
        NGUITools.DestroyChildren(parentUI.transform);
        int total = GameCenter.abyssMng.TotalAbyss.Count;
        for (int i = 0; i < total; i++)
        {
            AbyssConfigRef info = GameCenter.abyssMng.TotalAbyss[i];
            GameObject go = null;
            // The row prefab is loaded from the GUI resources on each iteration and instantiated
            // under parentUI with zero local position and unit scale.
            UnityEngine.Object obj = exResources.GetResource(ResType.GUI, "Abyss/Single_abyss_p11");
            go = UnityEngine.Object.Instantiate(obj) as GameObject;
            go.transform.parent = parentUI.transform;
            go.SetActive(true);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            // Show receives the area config and its index in TotalAbyss.
            go.GetComponent<AbyssEvery>().Show(info, i);
            // Only the first row is sent OnClick, with its checkeBtn as the argument, so any
            // OnClick method on that row's components runs as if it were clicked.
            if (i == 0)
            {
                go.SendMessage("OnClick", go.GetComponent<AbyssEvery>().checkeBtn);
            }
        }
    }
    /// <summary>
    /// 被点击之后，刷新右部分信息
    /// </summary>
    /// <param name="_info"></param>
    public void StarAndItemsWnd(AbyssConfigRef _info)
    {
        if (starSlider != null)
        {
            // explv is divided by 10 for the slider, so an explv of 7 gives 0.7.
            starSlider.value = _info.explv / 10.0f;
        }
        equipmentList.Clear();
        // All pooled slots are hidden first, so slots past the new filtered count stay hidden.
        HideItems();

        for (int i = 0; i < _info.droplistShow.Count; i++)
        {
            EquipmentRef _equipRef = ConfigMng.Instance.GetEquipmentRef(_info.droplistShow[i]);//找掉落列表中每一个也表中对应的数据
            if (null != _equipRef)
            {
                // With the player's profession 2, drops needing 2 or 0 are kept and drops needing
                // 1 are skipped.
                int _profID = _equipRef.req_prof;
                if (_profID == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || _profID == 0)//等于0指男女都可穿戴
                {
                    equipmentList.Add(_info.droplistShow[i]);
                }
            }
        }
        for (int i = 0; i < equipmentList.Count; i++)
        {
            EquipmentInfo _equipinfo = new EquipmentInfo(equipmentList[i], EquipmentBelongTo.PREVIEW);//获取该装备信息
            if (null != _equipinfo)
            {
                // A slot is spawned only the first time a position is needed; later calls refill
                // and re-show the existing slot.
                if (!bossDropItems.ContainsKey(i))
                {
                    ItemUI itemUi = GameCenter.spawner.SpawnItemUI(container.transform, Vector3.zero, Vector3.one, true);
                    itemUi.FillInfo(_equipinfo);
                    bossDropItems.Add(i, itemUi);
                }
                else
                {
                    bossDropItems[i].FillInfo(_equipinfo);
                    bossDropItems[i].gameObject.SetActive(true);
                }
            }
        }
        if (null != container)
        {
            container.Reposition();
        }
        // monlv is a string parsed with int.Parse, which throws on non-numeric text. A monlv of
        // "60" against level 55 hides the walk button and shows lowLevelLab, while at level 60 the
        // button shows.
        if (int.Parse(_info.monlv) > GameCenter.curMainPlayer.Level)
        {
            walkToBtn.gameObject.SetActive(false);
            lowLevelLab.gameObject.SetActive(true);
        }
        else
        {
            walkToBtn.gameObject.SetActive(true);
            lowLevelLab.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 关闭当前面板时隐藏所有item，便于下一次重复使用
    /// </summary>
    private void HideItems()
    {
        for (int i = 0; i < bossDropItems.Count; i++)
        {
            if (null != bossDropItems[i])
            {
                bossDropItems[i].gameObject.SetActive(false);
            }
        }
    }
    void OnDestroy()
    {
        // Slots go back to the spawner only here; hiding the window keeps them in the dictionary
        // for reuse.
        foreach (var item in bossDropItems)
        {
            GameCenter.spawner.DespawnItemUI(item.Value);
        }
        bossDropItems.Clear();
    }
}
