/*
 * One leaderboard row: SetData writes the name, level, profession and value columns with a
 * camp-dependent colour tag, and installs a click handler that opens the player menu for other
 * players. CreateNewUnion instantiates the row prefab under a parent, makes sure it carries this
 * component and fills it.
 */
using UnityEngine;

public class RankingSingle : MonoBehaviour
{
	public UILabel rank;

	public UILabel personName;

	public UILabel lev;

	public UILabel pro;

	public UILabel fighting;

	public GameObject rankingObj;

	public void SetData(RankingInfo info, int _rank)
	{
		// Camp 2 gets one colour tag and every other camp gets the other; this prefix starts every
		// column text.
		string campStyle = ((info.RankCamp != 2) ? "[b][f2c875]" : "[b][95d8e8]");
		switch (info.NewMyRankingDataType)
		{
		case NewRankType.FIGHTTOTAL:
		case NewRankType.LEVTOTAL:
		case NewRankType.PETTOTAL:
		case NewRankType.HONOURETOTAL:
		case NewRankType.TOWERTOTAL:
		case NewRankType.ACHIEVETOTAL:
		case NewRankType.WING:
		case NewRankType.ARENA:
		case NewRankType.CrossServerKill:
			if (personName != null)
			{
				personName.text = campStyle + info.RankName;
			}
			if (lev != null)
			{
				// Levels above 400 are shown as the tag string plus the excess, so 405 shows 5
				// after it.
				if (info.RankLev > 400)
				{
					lev.text = campStyle + "/dianfeng" + (info.RankLev - 400);
				}
				else
				{
					lev.text = campStyle + info.RankLev;
				}
			}
			if (pro != null)
			{
				// RankProp is used as a player config id; a missing config leaves only the style
				// prefix.
				PlayerConfig playerConfig = ConfigMng.Instance.GetPlayerConfig(info.RankProp);
				pro.text = campStyle + ((playerConfig != null) ? playerConfig.name : string.Empty);
			}
			if (fighting != null)
			{
				fighting.text = campStyle + info.RankValue;
			}
			break;
		case NewRankType.MOUNTTOTAL:
		case NewRankType.ENTOUREAGETOTAL:
			// On mount and entourage boards the name column shows the mount or pet name looked up
			// by OtherId, and the profession column holds RankName.
			if (personName != null)
			{
				string petOrMountName = string.Empty;
				if (info.NewMyRankingDataType == NewRankType.MOUNTTOTAL)
				{
					MountRef mountRef = ConfigMng.Instance.GetMountRef(info.OtherId);
					petOrMountName = ((mountRef != null) ? mountRef.mountName : string.Empty);
				}
				else if (info.NewMyRankingDataType == NewRankType.ENTOUREAGETOTAL)
				{
					EntourageRef entourageRef = ConfigMng.Instance.GetEntourageRef(info.OtherId);
					petOrMountName = ((entourageRef != null) ? entourageRef.petname : string.Empty);
				}
				personName.text = campStyle + petOrMountName;
			}
			if (lev != null)
			{
				lev.text = campStyle + info.RankLev;
			}
			if (pro != null)
			{
				pro.text = campStyle + info.RankName;
			}
			if (fighting != null)
			{
				fighting.text = campStyle + info.RankValue;
			}
			break;
		}
		if (rank != null)
		{
			// _rank is 0-based, so index 0 is shown as 1.
			rank.text = (_rank + 1).ToString();
		}
		// Assigning onClick replaces any handler from an earlier SetData, so a reused row acts
		// only on its current entry.
		UIEventListener.Get(rankingObj.gameObject).onClick = delegate
		{
			// The menu opens only for another player's entry and never on entourage or arena
			// boards.
			if (GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID != info.RankID && info.NewMyRankingDataType != NewRankType.ENTOUREAGETOTAL && info.NewMyRankingDataType != NewRankType.ARENA)
			{
				Vector3 position;
				// The menu's y position follows the row within the page: (_rank + 1) % 5 is 1 to 4
				// for rows one to four and 0 for the fifth, so index 6 gives 2, the second row.
				switch ((_rank + 1) % 5)
				{
				case 1:
					position = new Vector3(357f, -247f, 0f);
					break;
				case 2:
					position = new Vector3(357f, -286f, 0f);
					break;
				case 3:
					position = new Vector3(357f, -311f, 0f);
					break;
				case 4:
					position = new Vector3(357f, -376f, 0f);
					break;
				case 0:
					position = new Vector3(357f, -376f, 0f);
					break;
				default:
					position = Vector3.zero;
					break;
				}
				CheckMenuWnd.OpenMenuByRankingWnd(info, position);
			}
		};
	}

	public static RankingSingle CreateNewUnion(RankingInfo info, int _index, Transform _parent)
	{
		GameObject gameObject = null;
		Object @object = exResources.GetResource(ResourceType.GUI, "RankLadder/Single_union_p11");
		gameObject = Object.Instantiate(@object) as GameObject;
		@object = null;
		gameObject.transform.parent = _parent;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
		gameObject.SetActive(true);
		// The prefab may lack this component, so it is added when missing before SetData fills it.
		RankingSingle rankingSingle = gameObject.GetComponent<RankingSingle>();
		if (rankingSingle == null)
		{
			rankingSingle = gameObject.AddComponent<RankingSingle>();
		}
		rankingSingle.SetData(info, _index);
		return rankingSingle;
	}
}
