/*
 * Builds a list of clickable card entries from a CardrankRef and sends each click to a game
 * window. CreateCardUI hides every pooled item, then walks the sysId list and shows one item for
 * each entry that is not yet used up, reusing pooled items in order and creating new ones under
 * the grid only when the pool runs short. Each shown item gets the data, its entry index and
 * GoToWnd through SingleCardTask, so a click hands back that entry's sysId. GoToWnd opens the
 * matching window or sends the player to the hang-up spot, then hides this panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardTaskUI:MonoBehaviour{
	public UIGrid itemGird;
	public GameObject itemPrefab;
	public GameObject closeBtn;

	/// <summary>
	/// Pool of created entries; it only grows, and entries left over from a longer earlier list
	/// stay hidden.
	/// </summary>
	private List<GameObject> itemList = new List<GameObject>();

	private void Awake()
	{
		if(closeBtn != null)
		{
			UIEventListener.Get(closeBtn).onClick = (x) => gameObject.SetActive(false);
		}
	}

	public void CreateCardUI(CardrankRef _data)
	{
		ActivityEveryDaysInfo dayInfo = GameCenter.treasureBookMng.CurActivityEveryDaysInfo;
		if(_data != null)
		{
			// Hide everything first so a shorter list does not leave stale entries visible.
			for(int i = 0; i < itemList.Count; ++i)
			{
				if(itemList[i] != null)
				{
					itemList[i].SetActive(false);
				}
			}

			int itemIndex = 0;
			for(int i = 0, iMax = _data.sysId.Count;i < iMax;++i)
			{
				bool isShow = true;
				// An entry is hidden only when it links to an activity (id above 0) that is found
				// and whose count is used up, e.g. ActoinNum 3 with CurActivityDot 3 gives 3 < 3
				// false, so it is hidden.
				if(dayInfo != null && _data.activityList.Count > i && _data.activityList[i] > 0)
				{
					ActivityEveryDaysData dayData = dayInfo.ActivityEveryDaysDataList.Find(temp => temp.ID == _data.activityList[i]);
					if(dayData != null && dayData.CurSerData != null)
					{
						isShow = dayData.CurSerData.CurActivityDot < dayData.ActoinNum;
					}
				}

				if (isShow)
				{
					// itemIndex counts only shown entries, so visible items stay packed from the
					// start of the pool even when data entries are skipped.
					if (itemList.Count <= itemIndex)
					{
						GameObject item = (GameObject)GameObject.Instantiate(itemPrefab);
						item.transform.parent = itemGird.transform;
						item.transform.localPosition = Vector3.zero;
						item.transform.localScale = Vector3.one;
						itemList.Add(item);
					}
					if (itemList[itemIndex] != null)
					{
						itemList[itemIndex].SetActive(true);
						SingleCardTask singleTaskJump = itemList[itemIndex].GetComponent<SingleCardTask>();
						if (singleTaskJump != null && _data.sysName.Count > i)
						{
							// Passes the data index i, not itemIndex, so the card reads the
							// matching sysId and sysName.
							singleTaskJump.SetCardInfo(_data, i, GoToWnd); 
						}
					}
					itemIndex++;
				}
			}

			if (itemGird != null)
			{
				itemGird.Reposition();
			}
		}
	}

	/// <summary>sysName转化到界面</summary>
	/// <param name="_sysId">返回的指定sysId</param>
	void GoToWnd(int _sysId)
	{
		// Unlisted ids open nothing but still close this panel below.
		switch (_sysId)
		{
			case 0://挂机
				// Uses the player's current level to look up where to hang up, and clears the
				// focused task and NPC before moving there.
				PlayerExpRef expData = ConfigMng.Instance.GetPlayerExpRef(GameCenter.mainPlayerMng.MainPlayerInfo.Level);
				if (expData != null)
				{
					GameCenter.taskMng.CurfocusTask = null;
					PathFindUtility.CurfocusNpc = 0;
					GameCenter.curMainPlayer.GoToScene(expData.handUpPos.sceneID, expData.handUpPos.handPos);
				}
				break;
			case 20://秘境深渊
				GameCenter.uIMng.SwitchToUI(GUIType.DUNGEON);
				break;
			case 22://每日抽宝
				GameCenter.uIMng.SwitchToUI(GUIType.RANDCHEST);
				break;
			case 24://助0倍奖励
				GameCenter.uIMng.SwitchToUI(GUIType.POSTCRUSADE, SubGUIType.POSTREWWRD);
				break;	
			case 241://全势力血战0倍奖励
				GameCenter.uIMng.SwitchToUI(GUIType.POSTCRUSADE, SubGUIType.CAMPPOSTREWARD);
				break;
			case 242:
				GameCenter.uIMng.SwitchToUI(GUIType.POSTCRUSADE, SubGUIType.GuildDaliyTask);
				break;
			case 26://副本扫荡
				NewTrialMainWnd.OpenTrialsWndByType(TrialsOpenType.Exp);
				break;
			case 27://战场
				GameCenter.uIMng.SwitchToUI(GUIType.BATTLEFIELD);
				break;
			case 28://深渊战场
				GameCenter.uIMng.SwitchToUI(GUIType.ABYSS);
				break;
			case 31://恶魔小队
				GameCenter.uIMng.SwitchToUI(GUIType.DEVILTEAMWND);
				break;
		}
		// Runs for every id, so any click closes the card list.
		gameObject.SetActive(false);
	}
}
