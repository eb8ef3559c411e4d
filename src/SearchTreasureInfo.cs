/*
 * Models a treasure-hunt adventure at one archaeology point, built from the point id, the step
 * reached, the profession and the reward-multiple refresh state. Values come from the
 * ArcheologyPointRef config plus ParaConfigRef entries chosen by refresh step. curRefreshTimes and
 * refreshMultipleSuceesssFlag together decide the current multiple, the next multiple, the fee and
 * success rate of the next refresh, and when refreshing stops. The constructor assigns PlayerProf
 * last, so its setter sees every other field already set when it scales each preview reward by the
 * current multiple.
 */
using System.Collections.Generic;
using UnityEngine;
public class SearchTreasureInfo
{
	/// <summary>
	/// Steps per adventure. Because it is static it is shared by every instance, and isEnd is true
	/// once curNum reaches it.
	/// </summary>
	public static int maxNum = 9;

	public int id;

	public bool isEnd;

	public int curNum;

	public int curRefreshTimes;

	protected int rewardMutiple;

	protected int refreshSuccessRate;

	protected int refreshMultipleSuceesssFlag;

	protected ArcheologyPointRef pointRefData;

	protected int enemyGroup;

	protected int RewardBoxID
	{
		get
		{
			return (this.pointRefData != null) ? this.pointRefData.rewardBoxId : 0;
		}
	}

	protected List<int> EnemyGroupList
	{
		get
		{
			return (this.pointRefData != null) ? this.pointRefData.enemyGroupList : new List<int>();
		}
	}

	/// <summary>
	/// Used only by CurRefreshTimesText; IsStopMultipleRefresh compares against a literal 4
	/// instead.
	/// </summary>
	protected int maxRefreshTimes = 4;

	protected List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

	public SearchTreasureInfo(int _id, int _curNum, int _prof, int _multipleTimes, int _multipleSuccess)
	{
		this.pointRefData = ConfigMng.Instance.GetArcheologyPointRef(_id);
		this.id = _id;
		this.curNum = _curNum;
		this.isEnd = _curNum >= SearchTreasureInfo.maxNum;
		this.curRefreshTimes = _multipleTimes;
		this.refreshMultipleSuceesssFlag = _multipleSuccess;
		this.PlayerProf = _prof;
	}

	public int SceneID
	{
		get
		{
			return (this.pointRefData != null) ? this.pointRefData.sceneId : 0;
		}
	}

	public Vector3 MapPoint
	{
		get
		{
			return (this.pointRefData != null) ? this.pointRefData.coordinate : Vector3.zero;
		}
	}

	public string CurAdventureNum
	{
		get
		{
			// curNum is shown one-based. With curNum 3 this yields [ff3334]4[-]/[33ff34]9[-], with
			// the counter in the first colour. From curNum 8 on, the whole 9/9 text uses the
			// second colour.
			if (this.curNum + 1 < SearchTreasureInfo.maxNum)
			{
				return string.Concat(new object[]
				{
					"[ff3334]",
					this.curNum + 1,
					"[-]/[33ff34]",
					SearchTreasureInfo.maxNum,
					"[-]"
				});
			}
			return string.Concat(new object[]
			{
				"[33ff34]",
				this.curNum + 1,
				"/",
				SearchTreasureInfo.maxNum,
				"[-]"
			});
		}
	}

	public string MapPointDes
	{
		get
		{
			string coordinates = string.Empty;
			SceneRef sceneRef = null;
			string sceneName = string.Empty;
			if (this.SceneID > 0)
			{
                sceneRef = ConfigMng.Instance.GetSceneRef(this.SceneID);
			}
			if (sceneRef != null)
			{
				sceneName = sceneRef.name;
			}
			coordinates = string.Concat(new string[]
			{
				coordinates,
				"(",
				this.MapPoint.x.ToString(),
				",",
				this.MapPoint.z.ToString(),
				")"
			});
			return sceneName + coordinates;
		}
	}

	public List<EquipmentInfo> RewardList
	{
		get
		{
			return this.rewardList;
		}
	}

	public string EnemyName
	{
		get
		{
			string text = string.Empty;
			// Adds the name of each positive group id that has an enemy config. Each name is
			// followed by \r\n, so any non-empty result ends with a line break.
			for (int i = 0; i < this.EnemyGroupList.Count; i++)
			{
				if (this.EnemyGroupList[i] > 0)
				{
                    ArcheologyEnemyRef archeologyEnemyRefTable = ConfigMng.Instance.GetArcheologyEnemyRefTable(this.EnemyGroupList[i]);
					if (archeologyEnemyRefTable != null)
					{
						text = text + archeologyEnemyRefTable.enemyName + "\r\n";
					}
				}
			}
			return text;
		}
	}

	public int RewardMutiple
	{
		get
		{
			int result = 0;
			ParaConfigRef paraConfigRef = ConfigMng.Instance.GetParaRef(0x357);
			// Example: with curRefreshTimes 2, step 2 (key 0x358) is used when the last refresh
			// succeeded, and step 1 (key 0x357) when it failed. With no refresh yet the step is 0,
			// which falls to default and returns 0.
			int step = (this.curRefreshTimes > 0) ? this.CurRefreshTimes : 0;
			switch (step)
			{
			case 1:
                paraConfigRef = ConfigMng.Instance.GetParaRef(0x357);
				result = ((paraConfigRef != null) ? ((int)paraConfigRef.val) : 0);
				break;
			case 2:
                paraConfigRef = ConfigMng.Instance.GetParaRef(0x358);
				result = ((paraConfigRef != null) ? ((int)paraConfigRef.val) : 0);
				break;
			case 3:
                paraConfigRef = ConfigMng.Instance.GetParaRef(0x359);
				result = ((paraConfigRef != null) ? ((int)paraConfigRef.val) : 0);
				break;
			case 4:
                paraConfigRef = ConfigMng.Instance.GetParaRef(0x35A);
				result = ((paraConfigRef != null) ? ((int)paraConfigRef.val) : 0);
				break;
			default:
				break;
			}
			return result;
		}
	}

	public int NextRewardMutiple
	{
		get
		{
			int result = 0;
			ParaConfigRef paraConfigRef = ConfigMng.Instance.GetParaRef(0x357);
			// Looks one step past RewardMutiple. Step 5, reached for example after a successful
			// fourth refresh, returns the literal 4 instead of a config value.
			int nextStep = ((this.curRefreshTimes > 0) ? this.CurRefreshTimes : 0) + 1;
			switch (nextStep)
			{
			case 1:
                paraConfigRef = ConfigMng.Instance.GetParaRef(0x357);
				result = ((paraConfigRef != null) ? ((int)paraConfigRef.val) : 0);
				break;
			case 2:
                paraConfigRef = ConfigMng.Instance.GetParaRef(0x358);
				result = ((paraConfigRef != null) ? ((int)paraConfigRef.val) : 0);
				break;
			case 3:
                paraConfigRef = ConfigMng.Instance.GetParaRef(0x359);
				result = ((paraConfigRef != null) ? ((int)paraConfigRef.val) : 0);
				break;
			case 4:
                paraConfigRef = ConfigMng.Instance.GetParaRef(0x35A);
				result = ((paraConfigRef != null) ? ((int)paraConfigRef.val) : 0);
				break;
			case 5:
				result = 4;
				break;
			default:
				break;
			}
			return result;
		}
	}

	protected int CurRefreshTimes
	{
		get
		{
			// After a failed refresh, that attempt is not counted. With curRefreshTimes 0 and no
			// success flag this gives -1, but the multiple properties test curRefreshTimes > 0
			// first and use 0 in that case.
			return (!this.RefreshMultipleSuceesss) ? (this.curRefreshTimes - 1) : this.curRefreshTimes;
		}
	}

	public string CurRefreshTimesText
	{
		get
		{
			// Shows the refreshes left over the cap; for example, one refresh used gives 3/4.
			return this.maxRefreshTimes - this.curRefreshTimes + "/" + this.maxRefreshTimes;
		}
	}

	public string RefreshSuccessRate
	{
		get
		{
			float successRate = 0f;
			ParaConfigRef paraConfigRef = ConfigMng.Instance.GetParaRef(0x35B);
			// Both the rate and the fee are keyed by the next attempt number. From a fifth attempt
			// on, the default case leaves the rate at 0 and the text reads 0%.
			int nextAttempt = this.curRefreshTimes + 1;
			switch (nextAttempt)
			{
			case 1:
				successRate = ((paraConfigRef == null) ? 0f : paraConfigRef.val);
				break;
			case 2:
                paraConfigRef = ConfigMng.Instance.GetParaRef(0x35C);
				successRate = ((paraConfigRef == null) ? 0f : paraConfigRef.val);
				break;
			case 3:
                paraConfigRef = ConfigMng.Instance.GetParaRef(0x35D);
				successRate = ((paraConfigRef == null) ? 0f : paraConfigRef.val);
				break;
			case 4:
                paraConfigRef = ConfigMng.Instance.GetParaRef(0x35E);
				successRate = ((paraConfigRef == null) ? 0f : paraConfigRef.val);
				break;
			default:
				break;
			}
			return successRate + "%";
		}
	}

	public bool RefreshMultipleSuceesss
	{
		get
		{
			return this.refreshMultipleSuceesssFlag == 1;
		}
	}

	public bool IsStopMultipleRefresh
	{
		get
		{
			// True once any refresh has happened and either the last one failed or the fourth one
			// succeeded; before the first refresh it is false.
			return this.curRefreshTimes != 0 && (!this.RefreshMultipleSuceesss || (this.curRefreshTimes == 4 && this.RefreshMultipleSuceesss));
		}
	}

	public int RefreshMultipleFee
	{
		get
		{
			int result = 0;
			ParaConfigRef paraConfigRef = ConfigMng.Instance.GetParaRef(0x35F);
			// As with the rate, attempts past the fourth fall to default, and the fee is 0.
			int nextAttempt = this.curRefreshTimes + 1;
			switch (nextAttempt)
			{
			case 1:
                paraConfigRef = ConfigMng.Instance.GetParaRef(0x35F);
				result = ((paraConfigRef != null) ? ((int)paraConfigRef.val) : 0);
				break;
			case 2:
                paraConfigRef = ConfigMng.Instance.GetParaRef(0x360);
				result = ((paraConfigRef != null) ? ((int)paraConfigRef.val) : 0);
				break;
			case 3:
                paraConfigRef = ConfigMng.Instance.GetParaRef(0x361);
				result = ((paraConfigRef != null) ? ((int)paraConfigRef.val) : 0);
				break;
			case 4:
                paraConfigRef = ConfigMng.Instance.GetParaRef(0x362);
				result = ((paraConfigRef != null) ? ((int)paraConfigRef.val) : 0);
				break;
			default:
				break;
			}
			return result;
		}
	}

	public bool IsAlreadyClickMultipleBtn
	{
		get
		{
			return this.curRefreshTimes > 0;
		}
	}

	public int PlayerProf
	{
		set
		{
			int prof = value;
			SearchTreasureInfo curAdventureInfo = GameCenter.searchTreasureMng.curAdventureInfo;
            List<DropContentRef> dropItemListByDropId = ConfigMng.Instance.GetDropItemListByDropId(this.RewardBoxID);
			List<DropContentRef> list = null;
			if (dropItemListByDropId != null)
			{
				list = dropItemListByDropId.FindAll((DropContentRef temp) => temp.profNeededList[0] == prof || temp.profNeededList[0] == 0);
			}
			if (list != null)
			{
				for (int i = 0; i < list.Count; i++)
				{
					int rewardItemId = list[i].rewardItemId;
					// The multiple is at least 1. After a failed refresh it is raised by one:
					// curRefreshTimes 3 with a failed flag picks step 2, and if that config value
					// is 2, each rewardNum is multiplied by 3.
					int multiple = (this.RewardMutiple > 0) ? this.RewardMutiple : 1;
					if (!this.RefreshMultipleSuceesss && this.curRefreshTimes >= 1)
					{
						multiple++;
					}
					int count = multiple * list[i].rewardNum;
					this.rewardList.Add(new EquipmentInfo(rewardItemId, count, EquipmentBelongTo.PREVIEW));
				}
			}
		}
	}
}
