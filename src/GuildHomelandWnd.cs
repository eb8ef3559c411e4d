/*
 * Guild homeland entry window. Opening it requests the homeland state, and the
 * OnGuildHomelandUpdate reply runs Refresh. Refresh fills the notice and opening time from
 * homeland config entry 1 and builds a preview grid of the drop rewards that match the player's
 * profession. The go button asks the server to enter the homeland unless ThisFunctionCanClick
 * reports true. Reward icons are cached by position and handed back to the spawner when the window
 * is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildHomelandWnd : GUIBase
{
    public GameObject closeBtn;

    public UILabel desLab;
    public UIGrid gridFather;

    public GameObject goBtn;
    public GameObject goGray;

    public UILabel openTimeLab;

    public UITimer countDownTime;

    /// <summary>
    /// Reward icon cache keyed by position in rewardList, so later refreshes refill icons in place
    /// instead of spawning new ones.
    /// </summary>
    private Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();

    /// <summary>
    /// Cleared at the start of every Refresh and rebuilt from the filtered drop list.
    /// </summary>
    List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    void Awake()
    {
        mutualExclusion = true;

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = delegate(GameObject x)
            {
                TryClose();
            };
        }

        if (goBtn != null)
        {
            UIEventListener.Get(goBtn).onClick = delegate(GameObject x)
            {
                // 入侵场景中 无法使用传送
                if (GameCenter.mainPlayerMng.ThisFunctionCanClick() == true)
                {
                    return;
                }

                GameCenter.guildMng.C2S_AskIntoHomeland();
            };
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.guildMng.C2S_AskHomelandState();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind == true)
        {
            GameCenter.guildMng.OnGuildHomelandUpdate += Refresh;
        }
        else
        {
            GameCenter.guildMng.OnGuildHomelandUpdate -= Refresh;
        }
    }

    private void OnDestroy()
    {
        if (itemsItemUI != null)
        {
            foreach (var item in itemsItemUI)
            {
                // Icons were created through the spawner, so they are returned through it rather
                // than destroyed directly; the dictionary is then emptied.
                GameCenter.spawner.DespawnItemUI(item.Value);
            }
            itemsItemUI.Clear();
        }
    }

    private void Refresh()
    {
        rewardList.Clear();

        ActivityInvasionSetRef refData = ConfigMng.Instance.GetguildHomelandRef(1);
        if (refData != null)
        {
            if (desLab != null)
            {
                desLab.text = refData.noticeDes;
            }
            if (openTimeLab!=null)
            {
                openTimeLab.text = refData.openTime;
            }

            List<DropContentRef> dropList = ConfigMng.Instance.GetDropItemListByDropId(refData.dropId);
            List<DropContentRef> onlymenList = null;
            if (dropList != null)
            {
                // Keeps drop entries whose first required profession is the player's own or 0, and
                // drops entries with an empty profession list. For example, with profession 2 the
                // lists {2}, {0} and {0,1} pass, while {1} and {} do not.
                onlymenList = dropList.FindAll(delegate(DropContentRef temp) {
                    return (temp.profNeededList.Count > 0 && (temp.profNeededList[0] == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || temp.profNeededList[0] == 0));
                });
            }
            else
            {
                Debug.LogError("掉落表中找不到：" + refData.dropId + " 的掉落id配置。");
            }

            if (onlymenList != null)
            {
                for (int i = 0; i < onlymenList.Count; i++)
                {
                    int id = onlymenList[i].rewardItemId;
                    int num = onlymenList[i].rewardNum;
                    rewardList.Add(new EquipmentInfo(id, num, EquipmentBelongTo.PREVIEW));
                }
            }

            if (gridFather != null)
            {
                for (int i = 0; i < rewardList.Count; i++)
                {
                    EquipmentInfo info = rewardList[i];
                    // Each reward slot reuses the icon at its index, or spawns one under the grid
                    // with zero position and unit scale. The slot is then refilled and shown.
                    if (!itemsItemUI.ContainsKey(i))
                    {
                        ItemUI item = GameCenter.spawner.SpawnItemUI(gridFather.transform, Vector3.zero, Vector3.one, true);
                        item.FillInfo(info);
                        itemsItemUI.Add(i, item);
                    }
                    else
                    {
                        itemsItemUI[i].FillInfo(info);
                    }
                    itemsItemUI[i].gameObject.SetActive(true);
                }
                gridFather.Reposition();
            }
        }
        // The go button is shown after every refresh, even when config entry 1 is missing.
        if (goBtn != null)
        {
            goBtn.SetActive(true);
        }
    }

}
