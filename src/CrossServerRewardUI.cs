/*
 * Detail popup for one cross-server activity. SetData shows its name, text and reward items,
 * decides from the current server date whether the activity is open now, and shows either a go
 * button or a gray one. The go button hides the hub window and travels to the configured scene
 * position, or traces the configured NPC when no position is set. Item widgets are kept by reward
 * index, reused on later calls and despawned on destroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class CrossServerRewardUI : MonoBehaviour
{
	public UILabel		actName;
	public UILabel		actText;
	public UIGrid 		grid;
	public GameObject closeBtn;
	public GameObject goToBtn;
	public GameObject grayBtn;

	Dictionary<int, ItemUI>	allItems	= new Dictionary<int, ItemUI>();

	void Awake()
	{
		if (closeBtn != null)
		{
			UIEventListener.Get(closeBtn).onClick = (x) =>
			{
				this.gameObject.SetActive(false);
			};
		}
	}

	public void SetData(CrossServerRef crossServerRef)
	{
		if (crossServerRef != null)
		{
			if (actName != null)
			{
				actName.text = crossServerRef.name;
			}

			if (actText != null)
			{
				actText.text = crossServerRef.text;
			}

			// Hides every pooled item first so a record with fewer rewards shows no leftovers from
			// the previous one.
			for (int i = 0; i < allItems.Count; i++)
			{
				if (allItems[i] != null)
				{
					allItems[i].gameObject.SetActive(false);
				}
			}

			for (int i = 0; i < crossServerRef.rewardList.Count; i++)
			{
				EquipmentInfo	equipInfo	=	new EquipmentInfo(crossServerRef.rewardList[i], EquipmentBelongTo.PREVIEW);			
				if(equipInfo != null)
				{
					if (false == allItems.ContainsKey(i))
					{
						ItemUI iu = GameCenter.spawner.SpawnItemUI(grid.transform, Vector3.zero, Vector3.one, true);
						iu.FillInfo(equipInfo);
						allItems.Add(i,iu);
					}else{
						allItems[i].FillInfo(equipInfo);
						allItems[i].gameObject.SetActive(true);
					}

				}
			}

			if (grid != null)
			{
				grid.Reposition();
			}

			// A first openWeek entry of 7 counts as open on every day, since DayOfWeek only runs
			// from 0 (Sunday) to 6; otherwise today's DayOfWeek must appear in the list.
			System.DateTime	curTime	=	GameCenter.mainPlayerMng.TimeDate;//当前日期
			//开启时间
			bool isOpenTime = (crossServerRef.openWeek.Count >= 1 && crossServerRef.openWeek[0] == 7)	
					|| crossServerRef.openWeek.FindAll((item)=>{return item ==(int)curTime.DayOfWeek;}).Count >0;

			//开启时间点
			bool	isOpenPoint = true;
			// A "0" in either start or end skips the hour check. Otherwise strings such as "20:30"
			// become "20:30:00" on today's date, and a result of 0 from JugeMentTimeIsInside
			// counts as inside the window.
			if (crossServerRef.openTime != "0" && crossServerRef.endTime != "0")
			{
				System.DateTime openTime = System.Convert.ToDateTime(crossServerRef.openTime + ":00");
				System.DateTime endTime = System.Convert.ToDateTime(crossServerRef.endTime + ":00");
				isOpenPoint = GameCenter.timeMng.JugeMentTimeIsInside(openTime, endTime, curTime) == 0;
			}

			//是否满足时间点
			bool isWeek = isOpenTime && isOpenPoint;

			if (goToBtn != null)	
			{
				goToBtn.SetActive(isWeek);
			}

			if (grayBtn != null)	
			{
				grayBtn.SetActive(!isWeek);
			}


			//前往
			if (goToBtn != null)
			{
				// Assigning onClick replaces the handler from an earlier SetData, so the button
				// always travels for the last activity shown.
				UIEventListener.Get(goToBtn.gameObject).onClick = (a) =>
				{
					if (crossServerRef != null)
					{
						GameCenter.uIMng.HideGUI(GUIType.CROSSSERVERMAINWND);
						GameCenter.taskMng.CurfocusTask					=	null;
						// Vector3.zero marks a record without a position, which then falls back to
						// tracing its NPC.
						if (crossServerRef.pos != UnityEngine.Vector3.zero)
						{
							PathFindUtility.CurfocusNpc						=	0;
							GameCenter.curMainPlayer.GoToScene(crossServerRef.sceneID, crossServerRef.pos);
						}else{
							GameCenter.curMainPlayer.GoTraceNPC(crossServerRef.npcId);
						}
						
					}else{
						UnityEngine.Debug.LogError("跨服静态数据没有了！！！");
					}
				};
			}

		}
	}


	void OnDestroy()
	{
		foreach (KeyValuePair<int,ItemUI> kv in allItems)
		{
			GameCenter.spawner.DespawnItemUI(kv.Value);
		}
		allItems.Clear();
	}
}
