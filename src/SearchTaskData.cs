/*
 * Builds a view of one archaeology task from a server archaeology_list record. The constructor
 * copies the task id and state, looks up the matching ArcheologyPointRef config by that id, and
 * then assigns the profession to PlayerProf. The PlayerProf setter fills rewardList with preview
 * items from the point's drop box. Name, SceneID, MapPoint and MapPointDes fall back to empty, 0
 * or Vector3.zero when no point config is found.
 */
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;
public class SearchTaskData
{
	public int id;

	public SearchTaskType state;

	protected archaeology_list serverData;

	protected ArcheologyPointRef pointRefData;

	protected int RewardBoxID
	{
		get
		{
			return (this.pointRefData != null) ? this.pointRefData.rewardBoxId : 0;
		}
	}

	protected List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

	public ArcheologyPointRef PointRefData
	{
		get
		{
			return this.pointRefData;
		}
	}

	public string Name
	{
		get
		{
			// Prefixes the point name with the colour markup returned for the point's quality.
			return (this.pointRefData == null) ? string.Empty : (EquipmentInfo.ItemColorStr(this.pointRefData.quality) + this.pointRefData.name);
		}
	}

	public int SceneID
	{
		get
		{
			return (this.pointRefData != null) ? this.pointRefData.sceneId : 0;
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
			// The result is the scene name followed by (x,z). For example, a scene named Town at
			// (12, 0, 34) gives Town(12,34): y is dropped, and with no scene only the bracketed
			// part remains.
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

	public Vector3 MapPoint
	{
		get
		{
			return (this.pointRefData == null) ? Vector3.zero : this.pointRefData.coordinate;
		}
	}

	public List<EquipmentInfo> RewardList
	{
		get
		{
			return this.rewardList;
		}
	}

	public int PlayerProf
	{
		set
		{
			int prof = value;
            List<DropContentRef> dropItemListByDropId = ConfigMng.Instance.GetDropItemListByDropId(this.RewardBoxID);
			List<DropContentRef> list = null;
			if (dropItemListByDropId != null)
			{
				// Keeps drops whose first profession entry equals the player's or is 0, so 0
				// entries go to every profession. Each set appends to rewardList without clearing
				// it.
				list = dropItemListByDropId.FindAll((DropContentRef temp) => temp.profNeededList[0] == prof || temp.profNeededList[0] == 0);
			}
			if (list != null)
			{
				for (int i = 0; i < list.Count; i++)
				{
					int rewardItemId = list[i].rewardItemId;
					int num = list[i].rewardNum;
					this.rewardList.Add(new EquipmentInfo(rewardItemId, num, EquipmentBelongTo.PREVIEW));
				}
			}
		}
	}

	public SearchTaskData(archaeology_list _serverData, int _prof)
	{
		this.serverData = _serverData;
		this.id = (int)this.serverData.task_id;
		this.state = (SearchTaskType)this.serverData.task_state;
        this.pointRefData = ConfigMng.Instance.GetArcheologyPointRef(this.id);
		this.PlayerProf = _prof;
	}
}
