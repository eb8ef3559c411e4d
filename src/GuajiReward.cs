/*
 * Fills in a summary window when OnQuitRewardEvent fires: elapsed time, experience, the level
 * change if any, and one item row for each of the Green, Blue, Purple and Orange counts that is
 * nonzero. If the experience is 0, the window hides itself instead. The close button and the event
 * subscription are set up in OnEnable and the subscription is removed in OnDisable.
 */
using UnityEngine;

public class GuajiReward : GUIBase {

	public GameObject close;	//关闭按钮
	public UILabel time;
	public UILabel exp;
	public UILabel gold;
	public UILabel levelBeforLabel;
	public UILabel levelAfterLabel;
	public GameObject levelChange;

	public GuajiRewardItem reward;
	public UIGrid grid;

	void OnEnable () {
		if (close != null) {
			UIEventListener.Get(close).onClick = (x) => {
				GameCenter.uIMng.HideGUI(GUIType.QuitGua);
			};
		}

		GameCenter.mainPlayerMng.OnQuitRewardEvent += Refresh;
	}

	void OnDisable () {
		GameCenter.mainPlayerMng.OnQuitRewardEvent -= Refresh;
	}

	void Refresh (bool isShow) {
		// TimeCount*10 is split into whole sixties and a remainder; for example, TimeCount 15
		// gives 150, shown as 2 and 30.
		int h = GameCenter.mainPlayerMng.TimeCount * 10 / 60;
		int m = GameCenter.mainPlayerMng.TimeCount * 10 % 60;
		time.text = "[b]" + h + "时" + m + "分";

		int e = GameCenter.mainPlayerMng.OfflineExp;


		// The level labels are shown only when the current level is above OfflineBeforeLevel;
		// otherwise the whole level-change group is hidden.
		if ( GameCenter.mainPlayerMng.OfflineBeforeLevel < GameCenter.mainPlayerMng.MainPlayerInfo.Level) {
			if ( null != levelBeforLabel ) {
				levelBeforLabel.text = GameCenter.mainPlayerMng.OfflineBeforeLevel.ToString();
			}

			if ( null != levelAfterLabel) {
				levelAfterLabel.text = GameCenter.mainPlayerMng.MainPlayerInfo.Level.ToString();
			}

			if ( null != levelChange ) {
				levelChange.SetActive(true);
			}
		} else {
			if ( null != levelChange ) {
				levelChange.SetActive(false);
			}
		}

		// Zero experience closes the window before any item rows are built, even though the time
		// and level labels were already set.
		if ( e  == 0 ) {
			GameCenter.uIMng.HideGUI(GUIType.QuitGua);
			return;
		} 

		exp.text = e.ToString();

		// Removes the rows from any earlier refresh so counts are not duplicated.
		NGUITools.DestroyChildren(grid.transform);


		if (GameCenter.mainPlayerMng.Green != 0) {
			// Rows from an earlier refresh are removed before new ones are instantiated.
			GuajiRewardItem item = Instantiate(reward) as GuajiRewardItem;
			item.gameObject.SetActive(true);
			item.transform.SetParent(grid.transform,false);
			item.SetData("[75ee1b]绿色装备", (int)GameCenter.mainPlayerMng.Green);
		}

		if (GameCenter.mainPlayerMng.Blue != 0) {
			GuajiRewardItem item = Instantiate(reward) as GuajiRewardItem;
			item.gameObject.SetActive(true);
			item.transform.SetParent(grid.transform,false);
			item.SetData("[1dc5fc]蓝色装备", (int)GameCenter.mainPlayerMng.Blue);
		}

		if (GameCenter.mainPlayerMng.Purple != 0) {
			GuajiRewardItem item = Instantiate(reward) as GuajiRewardItem;
			item.gameObject.SetActive(true);
			item.transform.SetParent(grid.transform,false);
			item.SetData("[dd3cff]紫色装备", (int)GameCenter.mainPlayerMng.Purple);
		}

		if (GameCenter.mainPlayerMng.Orange != 0) {
			GuajiRewardItem item = Instantiate(reward) as GuajiRewardItem;
			item.gameObject.SetActive(true);
			item.transform.SetParent(grid.transform,false);
			item.SetData("[ff8309]橙色装备", (int)GameCenter.mainPlayerMng.Orange);
		}
	}
}
