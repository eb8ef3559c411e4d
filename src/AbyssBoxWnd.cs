/*
 * Shows the abyss treasure box panel: the box name, its position as whole x,z values, a row of
 * reward item slots and a countdown. Opening the panel, and each AbyssBoxInformationShow event,
 * reads the box manager's current box and refills the view. RefreshTime switches between the
 * countdown and the searching picture. Reward slots come from the spawner, are reused across
 * refreshes, and go back to it on close or destroy. Both buttons hide the window through the UI
 * manager, and GO first sends the player toward the box.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 深渊宝箱找到之后的界面
/// </summary>
public class AbyssBoxWnd : GUIBase
{
    public UITimer DataTime;//剩余给了时间
    public UILabel Box_Name;//宝箱名字
    public GameObject Go_Btn;//GO按钮
    public GameObject closebtn;//关闭按钮
    public UILabel Position;//宝箱坐标
    public UIGrid itemGrid;//奖励列表
    public int TimeValue = 0;
    public GameObject FindBox;//搜寻宝藏的图片
    /// <summary>
    /// Overwritten with the manager's current box on each AbyssBoxShow.
    /// </summary>
    public AbyssBoxRef curAbyssBoxInfo = new AbyssBoxRef();
    /// <summary>
    /// Spawned reward slots, indexed by reward position; RefreshReward reuses slot i before
    /// spawning more.
    /// </summary>
    private List<ItemUI> itemList = new List<ItemUI>();
    void Awake()
    {
        if (Go_Btn != null) { UIEventListener.Get(Go_Btn).onClick = Go; }
        if (closebtn != null) { UIEventListener.Get(closebtn).onClick = Close; }
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        AbyssBoxShow();//打开该界面的时候刷新一次界面
    }

    protected override void OnClose()
    {
        base.OnClose();
        // The pooled slots are returned to the pool here, so the next open spawns new ones.
        for (int i = 0; i < itemList.Count; i++)
        {
            GameCenter.spawner.DespawnItemUI(itemList[i]);
        }
        itemList.Clear();
    }
    /// <summary>
    /// GO按钮，走路前往
    /// </summary>
    /// <param name="_obj"></param>
    private void Go(GameObject _obj)
    {
        GameCenter.curMainPlayer.TraceToAbyssBox();
        CloseMainUI();
    }
    /// <summary>
    /// 关闭按钮
    /// </summary>
    /// <param name="_obj"></param>
    private void Close(GameObject _obj)
    {
        CloseMainUI();
    }
    //刷新剩余回收时间
    public void RefreshTime()
    {
        // A positive remaining time shows the countdown and hides the searching picture; zero or
        // less goes straight to OutTime, the same state the countdown reaches when it expires.
        if (GameCenter.abyssBoxMng.BoxInfoTime > 0)
        {
            if (!DataTime.gameObject.activeSelf)
            {
                DataTime.gameObject.SetActive(true);
                FindBox.SetActive(false);
            }
            // The timer restarts from the manager's value on every call, and the timeout handler
            // is assigned rather than added, so repeated refreshes leave a single handler.
            DataTime.StartTimer(GameCenter.abyssBoxMng.BoxInfoTime);
            DataTime.onTimeOut = delegate(GameObject x)
            {
                OutTime();
            };
        }
        else
        {
            OutTime();
        }
    }
    //超时消失后，隐藏宝箱面板
    public void OutTime()
    {
        // Hides the countdown and shows the searching picture; calling it again changes nothing.
        DataTime.gameObject.SetActive(false);
        if (!FindBox.activeSelf)
        {
            FindBox.SetActive(true);
        }
    }
    /// <summary>
    /// 宝箱信息广播
    /// </summary>
    private void AbyssBoxShow()
    {
        curAbyssBoxInfo = GameCenter.abyssBoxMng.CurAbyssBoxInfo;
        // A null current box leaves the previous contents on screen, though RefreshTime still runs
        // through its own event subscription.
        if (curAbyssBoxInfo != null)
        {
            Box_Name.text = curAbyssBoxInfo.name;
            // The int cast truncates toward zero, so a position of (12.7, 0, -3.4) is shown as
            // "12,-3"; the y value is not shown.
            int x=(int)GameCenter.abyssBoxMng.BoxPosition.x;
            int z=(int)GameCenter.abyssBoxMng.BoxPosition.z;
            Position.text = x.ToString() + "," + z.ToString();
            RefreshReward(curAbyssBoxInfo);
            RefreshTime();
        }
    }
    /// <summary>
    /// 关闭这个界面
    /// </summary>
    private void CloseMainUI()
    {
        GameCenter.uIMng.HideGUI(GUIType.ABYSSBOX);
    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.abyssBoxMng.AbyssBoxInformationShow += AbyssBoxShow;
            // RefreshTime is subscribed separately, so each event runs it even when there is no
            // current box, and runs it twice when there is one, once through AbyssBoxShow.
            GameCenter.abyssBoxMng.AbyssBoxInformationShow += RefreshTime;
            // The abyss manager's close event also hides this box window.
            GameCenter.abyssMng.CloseAbyssMainUI += CloseMainUI;
        }
        else
        {
            GameCenter.abyssBoxMng.AbyssBoxInformationShow -= AbyssBoxShow;
            GameCenter.abyssMng.CloseAbyssMainUI -= CloseMainUI;
            GameCenter.abyssBoxMng.AbyssBoxInformationShow -= RefreshTime;
        }
    }
    /// <summary>
    /// 刷新奖励
    /// </summary>
    /// <param name="_ref"></param>
    private void RefreshReward(AbyssBoxRef _ref)
    {
        // Every slot is hidden first, so slots past the new reward count stay hidden; 5 slots and
        // 2 rewards leaves slots 2 to 4 hidden.
        HideItems();
        for (int i = 0; i < _ref.rewardList.Count; i++)
        {
            EquipmentInfo _equipinfo = new EquipmentInfo(_ref.rewardList[i], EquipmentBelongTo.PREVIEW);//获取该装备信息
            ItemUI ui = null;
            // Slots grow only as needed: with 3 existing slots and 5 rewards, slots 0 to 2 are
            // reused and 2 new ones are spawned under itemGrid.
            if (itemList.Count <= i)
            {
                ui = GameCenter.spawner.SpawnItemUI(itemGrid.transform, Vector3.zero, Vector3.one, true);
                itemList.Add(ui);
            }
            else
            {
                ui = itemList[i];
            }
            if (ui != null && _equipinfo != null)
            {
                if (ui.gameObject != null)
                {
                    ui.gameObject.SetActive(true);
                }
                ui.FillInfo(_equipinfo);
            }
        }
        if (itemGrid != null)
        {
            itemGrid.Reposition();
        }
    }
    /// <summary>
    /// 关闭当前面板时隐藏所有item，便于下一次重复使用
    /// </summary>
    private void HideItems()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].gameObject != null)
            {
                itemList[i].gameObject.SetActive(false);
            }
        }
    }
    void OnDestroy()
    {
        // Returns any slots still held when the object is destroyed; after OnClose the list is
        // already empty.
        for (int i = 0; i < itemList.Count; i++)
        {
            GameCenter.spawner.DespawnItemUI(itemList[i]);
        }
        itemList.Clear();
    }
}
