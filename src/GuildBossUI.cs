/*
 * Shows one boss from its monster config, with its name and picture, and marks it dead when _index
 * is at most _killNum; for example, _killNum 3 marks indexes 1 to 3 dead and 4 alive. An unknown
 * boss ID leaves the row unchanged.
 */
using UnityEngine;

public class GuildBossUI : MonoBehaviour {
	public UILabel bossName;
	public UISprite bossPic;
	public GameObject liveObj;
	public GameObject deadObj;

	public void SetData(int _bossID, int _index, int _killNum) {
		MonsterRef tempref = ConfigMng.Instance.GetMonsterRef(_bossID);
		if (tempref != null) {
			if (bossName != null) {
				bossName.text = tempref.name;
			}

			if (bossPic != null) {
				bossPic.spriteName = tempref.res;
			}

			if (_index <= _killNum) {
				if (liveObj != null) {
					liveObj.SetActive(false);
				}
				if (deadObj != null) {
					deadObj.SetActive(true);
				}
			} else {
				if (liveObj != null) {
					liveObj.SetActive(true);
				}
				if (deadObj != null) {
					deadObj.SetActive(false);
				}
			}


		}
	}
}
