/*
 * A purchase popup for one store cell. SetData fills in the icon, name, description, cost icon,
 * remaining-purchase label and an optional model preview, then shows quantity and total. The add
 * and reduce buttons change the shared count field, and the add step is capped by a maximum taken
 * either from the remaining purchase limit or from the player's holdings of the cost item divided
 * by a discounted unit cost. The buy button runs SureBuy, which recomputes that maximum and checks
 * funds, authority level and bag space before opening a confirmation message whose accept callback
 * sends the buy request and hides the popup. Clicking outSide hides the popup, and count goes back
 * to 1 on every enable and every SetData.
 */
using UnityEngine;
using st.net.NetBase;

public class PopupBox : MonoBehaviour {
	private int count = 1;//玩家打算买多少个--银币
	public UISprite texture;
	public UILabel shopItemName;
	public UILabel useLv;
	public UILabel explain;
	public UILabel way;
	public GameObject duceBtn;
	public GameObject addBtn;
	public UILabel counts;
	public UISprite buyIcon;
	public UILabel allPrice;
	public GameObject buyBtn;//购买按钮
	public UILabel limmitCount;//限购数量
	public GameObject outSide;
	/// <summary>
	/// Holdings of the cost item, recomputed by the add handler and SureBuy right before each use.
	/// </summary>
	protected int resourceNum = 0;
	private store_cell_info curInfo;
	private PlayerBaseInfo curTargetInfo;
	protected MountInfo curMountInfo;
	public UITexture dressingRoomTexture;
	/// <summary>
	/// Largest quantity allowed, shared by the add handler and SureBuy; each overwrites it before
	/// reading.
	/// </summary>
	int maxNum = 0;
	// Use this for initialization
	void Awake(){
		if (addBtn != null) {
			UIEventListener.Get (addBtn).onClick = delegate (GameObject x) {
				if (curInfo != null) {
					StoreCellRef storeCellRef = ConfigMng.Instance.GetStoreCellRef (curInfo.config_id);
					MallMngData mallMngData = GameCenter.mallMng.GetMallDicByMallId (GameCenter.mallMng.CurMallID);
					StoreRef storeGroupRef = ConfigMng.Instance.GetMallRef (GameCenter.mallMng.CurMallID);
					if (mallMngData != null) {
					}
					// Cost type 5 counts the combined holdings of item ids 2 and 5; any other cost
					// type counts only that item id.
					if (storeCellRef.costType == 5) {
						resourceNum = GameCenter.inventoryMng.GetNumberByID (2) + GameCenter.inventoryMng.GetNumberByID (5);
					} else {
						resourceNum = GameCenter.inventoryMng.GetNumberByID (storeCellRef.costType);
					}
					// With no buy limit the cap is what the holdings can pay for; otherwise it is
					// the purchases left, e.g. limit 5 with 3 bought gives 2.
					if (storeCellRef.buyLimits == 0) {
						maxNum = Mathf.FloorToInt ((float)resourceNum / (float)(storeCellRef.discountRate * storeGroupRef.discountLimit / 10000 * storeCellRef.costNum));
					} else {
						maxNum = storeCellRef.buyLimits - curInfo.buy_num;
					}
					// If the cap is zero or negative the count is left unchanged.
					if (maxNum > 0) {
						// The step grows with the count and is clipped to the cap: 9 becomes 10,
						// 10 becomes 20, 100 becomes 200, and 95 with a cap of 100 becomes 100
						// instead of 105.
						if (count < 10) {
							if (count + 1 > maxNum) {
								count = maxNum;
							} else {
								count += 1;
							}
						} else if (count >= 10 && count < 100) {
							if (count + 10 > maxNum) {
								count = maxNum;
							} else {
								count += 10;
							}
						} else {
							if (count + 100 > maxNum) {
								count = maxNum;
							} else {
								count += 100;
							}
						}
					}
				}
				RefreshNum ();
			};
		}
		if (duceBtn != null) {
			UIEventListener.Get (duceBtn).onClick = delegate(GameObject x) {
				if (curInfo != null) {
					// Decrements only from 2 or more, so the count never drops below 1.
					if (count >= 1 * 2) {
						count -= 1;
					}
				}
				RefreshNum();
			};
		}
		if (buyBtn != null) {
			UIEventListener.Get (buyBtn).onClick = delegate(GameObject x) {
				if(curInfo != null){
					SureBuy(curInfo);
				}
			};
		}
		if (outSide != null) {
			UIEventListener.Get(outSide).onClick = delegate(GameObject x){
				gameObject.SetActive(false);
			};
		}
	}

	void OnEnable(){
		count = 1;
	}


	public void SetData(store_cell_info info){
		// curInfo must be set before RefreshNum runs, because RefreshNum writes nothing while it
		// is null.
		curInfo = info;
		count = 1;
		StoreCellRef storeCellRef = ConfigMng.Instance.GetStoreCellRef (info.config_id);
		if (storeCellRef != null) {
			if (limmitCount != null) {
				// The remaining-purchase label shows only for limited items and fills the "#0#"
				// placeholder in text 119 with limit minus already bought.
				if (storeCellRef.buyLimits == 0) {
					limmitCount.gameObject.SetActive (false);
				} else {
					limmitCount.gameObject.SetActive (true);
					TextReplaceConfigRef replace = ConfigMng.Instance.GetTextReplaceConfigRef (119);
					if (replace != null) {
						limmitCount.text = replace.textReplace.Replace ("#0#", (storeCellRef.buyLimits - info.buy_num).ToString ());
					} else {
						limmitCount.text = string.Empty;
					}
				}
			}
			EquipmentInfo itemEquipInfo = new EquipmentInfo (storeCellRef.itemId, EquipmentBelongTo.PREVIEW);
			EquipmentInfo moneyInfo = new EquipmentInfo (storeCellRef.costType, EquipmentBelongTo.PREVIEW);	
			if (texture != null) {
				texture.spriteName = storeCellRef.icon;
			}
			if (shopItemName != null) {
				shopItemName.text = "[b]" + itemEquipInfo.ItemName;
			}
			if (explain != null) {
				// Turns literal backslash-n sequences in the description into real line breaks.
				explain.text = itemEquipInfo.Description.Replace("\\n","\r\n");
			}
			if (buyIcon != null) {
				buyIcon.spriteName = moneyInfo.IconName;
			}
		}
		RefreshNum ();
		// The preview depends on the item's action type: dress previews use action_arg, while
		// mount and wing previews use the item id. Any other type hides the preview texture.
		if (dressingRoomTexture != null) {
			EquipmentRef equipEffectRef = ConfigMng.Instance.GetEquipmentRef (storeCellRef.itemId);
			if (equipEffectRef != null) {
				if (equipEffectRef.action == EquipActionType.add_dress) {
					dressingRoomTexture.gameObject.SetActive (true);
					RefreshPreview (equipEffectRef.action_arg);
				} else if (equipEffectRef.action == EquipActionType.add_mount) {
					dressingRoomTexture.gameObject.SetActive (true);
					RefreshPreviewMount (storeCellRef.itemId);
				} else if (equipEffectRef.action == EquipActionType.add_wing) {
					dressingRoomTexture.gameObject.SetActive (true);
					RefreshPreviewWing (storeCellRef.itemId);
				} else {
					dressingRoomTexture.gameObject.SetActive (false);
				}
			} else {
				dressingRoomTexture.gameObject.SetActive (false);
			}
		}
	}

	//刷新页面数据
	private void RefreshNum(){
		if (curInfo != null) {
			if (counts != null) {
				counts.text = "[b]" + count;
			}
			if (allPrice != null) {
				// The displayed total is count times the cell's buy_price. SureBuy later shows
				// this text in the confirmation.
				allPrice.text = "[b]" + count*curInfo.buy_price;
			}
		}
	}

	//购买
	private void SureBuy(store_cell_info info){
		bool sure = false;

		StoreCellRef storeCellRef = ConfigMng.Instance.GetStoreCellRef(info.config_id);

		MallMngData mallMngData = GameCenter.mallMng.GetMallDicByMallId(GameCenter.mallMng.CurMallID);
		StoreRef storeGougRef = ConfigMng.Instance.GetMallRef(GameCenter.mallMng.CurMallID);

		if (mallMngData != null) {

		}

		if (storeCellRef.costType == 5) {
			resourceNum = GameCenter.inventoryMng.GetNumberByID(2) + GameCenter.inventoryMng.GetNumberByID(5);
		} else { 
			resourceNum = GameCenter.inventoryMng.GetNumberByID(storeCellRef.costType);
		}
		if (storeCellRef.buyLimits == 0) {
			// Unit cost is discountRate times discountLimit over 10000 times costNum. For example,
			// 100*100/10000*50 gives 50, so 1000 held allows 20.
			maxNum = Mathf.FloorToInt(resourceNum/ (storeCellRef.discountRate * storeGougRef.discountLimit / 10000f * storeCellRef.costNum));
		} else { 
			maxNum = storeCellRef.buyLimits - (info.buy_num);
		}
		if (info != null) {
			EquipmentInfo moneyInfo = new EquipmentInfo (storeCellRef.costType, EquipmentBelongTo.PREVIEW);	
			// A limited item with nothing left shows message 124 and stops.
			if (maxNum == 0 && storeCellRef.buyLimits != 0) {
				GameCenter.messageMng.AddClientMsg (124,delegate(object[] args) {
				});
				return;
			}
			// Rejects the purchase if not even one unit is affordable, if the count is over the
			// cap, or if count times unit cost exceeds holdings. The funds test still runs for
			// limited items.
			if (Mathf.FloorToInt (resourceNum / (storeCellRef.discountRate * storeGougRef.discountLimit / 10000f * storeCellRef.costNum)) == 0
				|| count > maxNum || (storeCellRef.discountRate * storeGougRef.discountLimit / 10000f * storeCellRef.costNum) * count > resourceNum) {
				// For cost types 2 and 5, message 137 opens the recharge window from its callback.
				// Other currencies get message 12 with the currency item's name.
				if (storeCellRef.costType == 2 || storeCellRef.costType == 5) {
					GameCenter.messageMng.AddClientMsg (137, delegate (object[] args) {
						GameCenter.uIMng.SwitchToUI (GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE);
					});
				} else {
					GameCenter.messageMng.AddClientMsg (12, new string[]{
						moneyInfo.ItemName
					});
				}
				return;
			}

			// sure stays false for any authority type not handled here, so nothing is bought.
			switch (storeCellRef.authorityType) {
			case AuthorityType.NO:
				sure = true;
				break;
			case AuthorityType.VIP:
				// A VIP item needs both a high enough VIP level and an active VIP.
				if (storeCellRef.authorityLevel > GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel || GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive == false) {
					GameCenter.messageMng.AddClientMsg (205, new string[] {
						storeCellRef.authorityLevel.ToString ()
					}, delegate(object[] args) {
						GameCenter.uIMng.SwitchToUI (GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE);
					}
					);
				} else { 
					sure = true;
				}
				break;
			case AuthorityType.MILITARY:
				if (storeCellRef.authorityLevel > GameCenter.mainPlayerMng.MainPlayerInfo.MilitaryLv) {
					GameCenter.messageMng.AddClientMsg (206);
				} else { 
					sure = true;
				}
				break;
			}

			if (sure) {
				int canBagSpace = GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum;
				EquipmentInfo itemEquipInfo = new EquipmentInfo(storeCellRef.itemId, EquipmentBelongTo.PREVIEW);
				// Slots needed are the count divided by the stack size, rounded up; for example,
				// 25 items stacking 10 need 3.
				int needBagSpace = Mathf.CeilToInt((float)count / (float)itemEquipInfo.StackMaxCount);

				// Blocks only when the bag reports full and the needed slots exceed the free ones.
				if (GameCenter.inventoryMng.IsBagFull && needBagSpace > canBagSpace) {
					GameCenter.messageMng.AddClientMsg(18);//提示背包已满
					return;
				}

				// The buy request is sent only from the confirm callback, using the count at the
				// moment of confirming. A guild building-list request follows, then the popup
				// hides.
				GameCenter.messageMng.AddClientMsg (469, new string[] { allPrice.text, storeCellRef.costName }, delegate(object[] args) {
					GameCenter.mallMng.C2S_BuyItem (GameCenter.mallMng.CurMallID, (int)info.cell_id, count);
					GameCenter.guildMng.C2S_NoDataAsk (GuildAction.BUILDINGLIST);

					gameObject.SetActive (false);

				}, delegate(object[] args) {
				
				});
			}
		}

	}

	//刷新展示
	public void RefreshPreview(int _configId){
		// Previews the dress config on the main player's own actor.
		curTargetInfo = GameCenter.curMainPlayer.actorInfo;
		if (curTargetInfo != null) {
			if (dressingRoomTexture != null) {
				GameCenter.previewManager.TryPreviewSinglePlayer (curTargetInfo, dressingRoomTexture, _configId);
			}
		}
	}

	public void RefreshPreviewMount(int _configId){
		curMountInfo = GameCenter.mountMng.CurMountInfo;
		if (dressingRoomTexture != null && curMountInfo != null) {
			// Keeps the current mount's level, equipment and owner but swaps in the item's config
			// id, so the preview shows the new mount in the player's current mount state.
			MountInfo myInfo = new MountInfo (curMountInfo.Level, _configId, curMountInfo.EqDic, GameCenter.mainPlayerMng.MainPlayerInfo);
			if (dressingRoomTexture != null) {
				GameCenter.previewManager.TryPreviewMount (myInfo, dressingRoomTexture);
			}
		}
	}

	public void RefreshPreviewWing(int _configId){
		if (dressingRoomTexture != null) {
			EquipmentRef equipmentRef = ConfigMng.Instance.GetEquipmentRef (_configId);
			// The wing item's action_arg selects a wing illusion, and the illusion's model is then
			// previewed as a single equipment.
			WingIllusionRef wingIllusionRef = ConfigMng.Instance.GetWingIllusionRef (equipmentRef.action_arg);
			EquipmentInfo wingInfo = new EquipmentInfo (wingIllusionRef.model, EquipmentBelongTo.PREVIEW);
			GameCenter.previewManager.TryPreviewSingleEquipment (wingInfo, dressingRoomTexture);
		} 
	}
}
