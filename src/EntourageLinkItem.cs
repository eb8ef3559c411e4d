/*
 * Draws one soul-link slot as unlocked with a partner, unlocked and empty, or locked, depending on
 * whether the slot's id is present in the manager's SoulLinkDic, and wires its cancel and lock
 * buttons to the matching server requests. CreateNew loads the slot prefab and returns its
 * component, after which SetData is called with the slot's config row. SetData can be called again
 * to redraw, because it reassigns the click handlers rather than adding to them.
 */
using UnityEngine;

public class EntourageLinkItem : MonoBehaviour
{

    public UILabel propLab;
    public UILabel unLockLevLab; //等级锁定 非团队
    public UILabel levLab;
    public UISprite headIcon;
    public UILabel typeLabel;




    public GameObject lockObj;     //未解锁 上锁
    public GameObject waitLockObj; // 未解锁 等待解锁 上锁
    public GameObject unLockObj;   // 解锁界面 
    public GameObject emptyObj;     // 座位空  加号 ；
    public GameObject fullObj;      // 座位满了 详情；

    public UIButton cancelBtn;
    public UISprite consumeItemSp; // 需要的道具

    /// <summary>
    /// Server state for this slot, stored by SetData when the slot is unlocked and read by the
    /// cancel handler at click time.
    /// </summary>
    private SoulLinkData linkData;

	/// <summary>
	/// 设置伙伴作用位的数据
	/// </summary>
	/// <param name="_data"></param>
	public void SetData(SoulLinkRef _data)
	{
		if(_data != null)
		{
			if(GameCenter.entourageMng.SoulLinkDic.Count !=0 && GameCenter.entourageMng.SoulLinkDic.ContainsKey(_data.id))   // 解锁界面
			{
				if(lockObj != null)lockObj.SetActive(false);
				if(unLockObj != null)unLockObj.SetActive(true);
				if(waitLockObj != null)waitLockObj.SetActive(false);

                linkData = GameCenter.entourageMng.SoulLinkDic[_data.id] as SoulLinkData; 
				// A linkID of 0 means no partner occupies the unlocked slot.
				if(linkData.linkID != 0)
				{
					if(fullObj != null)fullObj.SetActive(true);
					if(emptyObj != null)emptyObj.SetActive(false);
					EntourageInfo entInfo = GameCenter.entourageMng.GetEntourageInfoById(linkData.linkID);
					if( propLab != null)
						propLab.text = "[b]"+ConfigMng.Instance.GetAttributeTypeName(linkData.tag)+"+ "+linkData.propValue;
                    if (entInfo != null)
                    {
                        if (levLab != null)
                            levLab.text = "[b]" + entInfo.CurLevel;
                        if (headIcon != null)
                            headIcon.spriteName = entInfo.HeadIcon;

                        // The partner's card type picks one of three text-replace config ids: S
                        // and SS each have their own, and every other type uses the third.
                        int stype = 0;
                        if (entInfo.EntourageRef.type == (int)HeroCardType.S)
                            stype = 122;
                        else if (entInfo.EntourageRef.type == (int)HeroCardType.SS)
                            stype = 123;
                        else
                            stype = 124;
                        if (typeLabel != null)
                        {
                            TextReplaceConfigRef textRef = ConfigMng.Instance.GetTextReplaceConfigRef(stype);
                            typeLabel.text = textRef != null ? textRef.textReplace : string.Empty;
                        }
                    }
			     	           
				}
				else
				{
					if(fullObj != null)fullObj.SetActive(false);
					if(emptyObj != null)emptyObj.SetActive(true);
				}
			}
			else
			{
				if(unLockObj != null)unLockObj.SetActive(false);
				if(lockObj != null)lockObj.SetActive(true);

				// The waiting-to-unlock marker shows when the prerequisite slot named by orderopen
				// is unlocked but this one is not.
				if(GameCenter.entourageMng.SoulLinkDic.ContainsKey(_data.orderopen) && !GameCenter.entourageMng.SoulLinkDic.ContainsKey(_data.id))  // 等待解锁界面
				{
					if(waitLockObj != null)waitLockObj.SetActive(true);
				}
				else
				{
					if(waitLockObj != null)waitLockObj.SetActive(false);
				}


				// unlockCondition 1 labels the slot with a level requirement and 2 with a VIP
				// requirement; any other value is treated as an item id, whose icon is shown next
				// to the required count.
				switch(_data.unlockCondition)
				{
				case 1:     // 等级锁住
						if( unLockLevLab != null)
						unLockLevLab.text = "Lv."+_data.unlockNum;
					break;
				case 2:     // vip锁住
                        if (unLockLevLab != null)
						unLockLevLab.text = "Vip"+_data.unlockNum;
					break;
				default:
                        if (unLockLevLab != null)
                    unLockLevLab.text = _data.unlockNum.ToString();

					if(consumeItemSp !=null)
						{
					EquipmentRef equRef = ConfigMng.Instance.GetEquipmentRef(_data.unlockCondition);
					consumeItemSp.spriteName = equRef !=null?equRef.item_res:string.Empty;
						}

					break;
				}
			}


            // onClick is assigned, not added, so a redraw replaces the previous handlers.
            UIEventListener.Get(cancelBtn.gameObject).onClick = delegate(GameObject x) {
                GameCenter.entourageMng.C2S_ReduceSoulLink(linkData.linkID, linkData.position);
            };

			// Clicking a locked slot does nothing for page 1 slots. Other slots first require the
			// prerequisite slot named by orderopen (0 for the first slot) to be unlocked. When the
			// condition names an item, they then require at least unlockNum of it before asking
			// for confirmation and sending the unlock request. If no equipment config matches the
			// condition, the click does nothing.
			UIEventListener.Get(lockObj.gameObject).onClick = delegate(GameObject x) {
                if (_data.page == 1) //团队位置
                {

                }
                else //非团队 解锁位置
                {
                    if (_data.orderopen != 0 && GameCenter.entourageMng.SoulLinkDic.ContainsKey(_data.orderopen) == false)// 不是第一个位置 且 前一位置未解锁
                    {
                        //前置条件 未满足
                        GameCenter.messageMng.AddClientMsg(446);
					return;
                    }
                    else
                    {
                        EquipmentRef equRef = ConfigMng.Instance.GetEquipmentRef(_data.unlockCondition);
                        if (equRef != null) // 是道具解锁
                        {
                            // Without enough items, message 12 with the item name is shown instead
                            // of the confirmation.
                            if (GameCenter.inventoryMng.GetNumberByType(_data.unlockCondition) >= _data.unlockNum)
                            {
                                GameCenter.messageMng
                                    .AddClientMsg(445, new string[] { _data.unlockNum.ToString(), equRef.name },
                                    delegate (object[] obj)  // 确认
                                    {
                                        GameCenter.entourageMng.C2S_UseItemLockLink(_data.id);
                                    },
                                    delegate (object[] obj)  // 取消
                                    {
                                        return;
                                    });
                            }
                            else
                                GameCenter.messageMng.AddClientMsg(12, new string[] { equRef.name });
                        }
                    }
                }


			};
		}
	}

	/// <summary>
	/// Loads the slot prefab from GUI resources, parents it at local origin with unit scale, and
	/// adds the component if the prefab lacks it.
	/// </summary>
	public static EntourageLinkItem CreateNew(Transform _parent)
	{
		GameObject obj = null;

		Object depend = exResources.GetResource(ResourceType.GUI, "Mercenary/Single_gayme");
		obj = Instantiate(depend) as GameObject;
		depend = null;
		
		obj.transform.parent = _parent;
		obj.SetActive(true);
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		EntourageLinkItem item = obj.GetComponent<EntourageLinkItem>();
		if (item == null)
		{
			item = obj.AddComponent<EntourageLinkItem>();
		}
		return item;
	}
}
