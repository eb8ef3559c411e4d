/*
 * Represents one step row inside a seven-day target day. SetData looks up the step config and
 * reads its progress from the seven-target manager. It then sets the progress text, the reward
 * preview and which of the go, claim and claimed objects is shown, and binds the claim click when
 * the step is claimable. The go object's click is bound once in Awake and reads the row's config
 * at click time, so a row reused for another step sends the player to that step's NPC, dungeon or
 * UI. CreateEveryTarget instantiates and fills a row in one call.
 */
using UnityEngine;

/// <summary>
/// Seven Target item.
/// 每个条目
/// </summary>
public class TargetItemSubUI : MonoBehaviour
{
    //每种目的key
    public UILabel targetLab;    //"累计达5转"
    public UILabel desLab;       //"累计达5转  钱币 X2000"
    public GameObject notGetGo;  //未领取
    public GameObject canGetGo;  //已完成未领取
    public GameObject hasGetGo;  //已领取
    public ItemUI rewardItem;

    protected string timesLab;  //次数
    protected string des;       //文本描述
    protected TargetStepRef refData;
    protected SevenTargetInfo curEveryTarget;

    void Awake()
    {
        if (notGetGo != null)
        {
            // Bound once here rather than in SetData. OnClickGo reads refData at click time, so
            // this binding stays valid as the row is refilled.
            UIEventListener.Get(notGetGo).onClick = OnClickGo;
        }
    }

    /// <summary>
    /// 设置每个目的格子信息
    /// </summary>
    /// <param name="_info"></param>
    public void SetData(TargetStepRef _info, int _order)
    {
        // The step is re-resolved from the day and the order, so the passed reference only
        // supplies its days value.
        refData = ConfigMng.Instance.GetTargetStepRef(_info.days, _order);//根据大类Id和顺序Id 获取项数据
        if (refData != null)
        {
            curEveryTarget = GameCenter.sevenTargetMng.GetEveryTargetInfoById(refData.id);
            //没有进度信息 显示0
            if (curEveryTarget != null)
            {
                //如果已达成 但没领取的状态 次数显示绿色
                if (curEveryTarget.EveryTargetState == 1 || curEveryTarget.EveryTargetState == 2)
                {
                    // States 1 and 2 use the first colour tag, and any other state uses the
                    // second. A step with no progress record shows 0. Example: 3 of 5 becomes the
                    // tag-wrapped text 3/5.
                    timesLab = "[B3EE3A]" + curEveryTarget.EveryTargetNum + "/" + refData.val + "[-]";
                }
                else
                {
                    timesLab = "[EE0000]" + curEveryTarget.EveryTargetNum + "/" + refData.val + "[-]";
                }
            }
            else
            {
                timesLab = "[EE0000]" + "0" + "/" + refData.val + "[-]";
            }
          
            //显示文本
            if (targetLab != null)
            {
                targetLab.text = refData.targetName;
            }

            des = refData.text;
            // The coloured count replaces the #0# placeholder in the step's description.
            des = des.Replace("#0#", timesLab);     //替换填入次数
            if (desLab != null)
            {
                desLab.text = des;                  //设置文本
            }
            //根据完成情况Active itemUI============================;
            if (curEveryTarget != null)
            {
                bool isCanGet = false;
                if (refData.sysId == 111)
                {
                    //等级达标
                    isCanGet = curEveryTarget.EveryTargetState == 1;
                }
                else
                {
                    isCanGet = curEveryTarget.EveryTargetState == 1;
                }
                bool isHasGet = curEveryTarget.EveryTargetState == 2;

                if (hasGetGo != null)
                {
                    hasGetGo.SetActive(isHasGet);
                }
                if (notGetGo != null)
                {
                    // The go object appears only for steps that are neither claimed nor claimable
                    // and that name an NPC or a system. Those are the two targets OnClickGo can
                    // act on.
                    notGetGo.SetActive(!isHasGet && !isCanGet && (refData.npcId != 0  || refData.sysId != 0));
                }
                if (canGetGo != null)
                {
                    canGetGo.SetActive(!isHasGet && isCanGet);
                }
            }
            else//没数据//默认跳转...
            {
                if (hasGetGo != null)
                {
                    hasGetGo.SetActive(false);
                }
                if (notGetGo != null)
                {
                    // Without progress data the step is treated as not started: it is never shown
                    // as claimed or claimable, and the go object is shown if the step has a
                    // destination.
                    notGetGo.SetActive(refData.npcId != 0 || refData.sysId != 0);
                }
                if (canGetGo != null)
                {
                    canGetGo.SetActive(false);
                }

            }
            //加载奖励物品
            if (rewardItem != null)
            {
                rewardItem.FillInfo(new EquipmentInfo(refData.rewardItem.eid, refData.rewardItem.count, EquipmentBelongTo.PREVIEW));
            }
            //领取事件
            if (canGetGo != null && canGetGo.activeSelf)
            {
                // The handler is assigned only while the claim object is visible. The assignment
                // replaces any earlier handler, and the lambda reads refData when clicked, so it
                // claims the row's current step.
                UIEventListener.Get(canGetGo).onClick = (GameObject a) =>
                {
                    GameCenter.sevenTargetMng.C2S_ReqGetEveryTargetReward(refData.id);
                };
            }
        }
    }

    public void OnClickGo(GameObject _obj)
    {
        if (refData == null)
        {
            return;
        }
        // 判断是不是 种豆得豆
        if (refData.typeId == 10400)
        {
            // For type 10400, value1 selects a dungeon config. Message 1065 is shown, and its
            // first callback requests entry to that dungeon while the second does nothing.
            DungeonRef dungeonRef = ConfigMng.Instance.GetDungeonSceneTypeRef(refData.value1); //首先获取到单人副本配置表中 对应的单人副本类型配置表 所属副本类型 ==》 3（伐木场）
            if (dungeonRef != null)                  
            {
                GameCenter.messageMng.AddClientMsg(1065,
                    (data) =>
                    {
                        GameCenter.dungeonMng.C2S_RequestSingleIntoDG(dungeonRef.id); 

                    }, (data) => { });
            }
        }   
        else if (refData.npcId != 0 && refData.sysId == 0)
        {
            // A step with only an NPC walks the player to that NPC, and a step with only a system
            // opens that UI. When both are non-zero or both are zero, nothing happens.
            GameCenter.curMainPlayer.GoTraceNPC(refData.npcId);
        }
        else if (refData.npcId == 0 && refData.sysId != 0)
        {
            GameCenter.sevenTargetMng.ActionToUI((FunctionType)refData.sysId, refData.sysIdTwo);
        }
    }
    public static TargetItemSubUI CreateEveryTarget(TargetStepRef _info, Transform _parent, int _order, GameObject _prefab)
    {
        GameObject item = null;
        // The copy is reset to the parent's origin at unit scale, and SetData runs at once so the
        // row is filled on creation.
        item = GameObject.Instantiate(_prefab);
        item.transform.parent = _parent;
        item.SetActive(true);
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        TargetItemSubUI ui = item.GetComponent<TargetItemSubUI>();
        if (ui == null)
        {
            ui = item.AddComponent<TargetItemSubUI>();
        }
        ui.SetData(_info, _order);
        return ui;
    }
}
