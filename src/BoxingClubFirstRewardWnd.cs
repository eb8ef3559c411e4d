/*
 * Panel listing first-clear rewards, with one BoxingClubFRwardSingle row for every fifth config
 * entry. Each UpdatePanel call hides all rows, then refills or creates them in table order, keyed
 * by a running counter so later calls reuse earlier rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoxingClubFirstRewardWnd : MonoBehaviour
{
    public UIGrid grid;
    public GameObject blackBtn;

    GameObject firstRewardPerfab = null;

    Dictionary<int, BoxingClubFRwardSingle> RewardList = new Dictionary<int, BoxingClubFRwardSingle>();

    private void Awake()
    {
        UIEventListener.Get(blackBtn).onClick = OnClickBlackBtn;
        UpdatePanel();
    }

    private void Enable()
    {
        UpdatePanel();
    }

    public void UpdatePanel()
    {
        ResetPanel();

        // The row prefab is loaded once and kept for later calls.
        if (firstRewardPerfab == null)
            firstRewardPerfab = exResources.GetResource(ResourceType.GUI, "Boxing_club/Single_firstreward_P11") as GameObject;
        BoxingClubInfo _info = GameCenter.boxingClubMng.BoxClubInfo;
        // Without server data or a reward list, every row stays hidden.
        if (_info == null)
            return;
        if (_info.Rewards == null)
            return;

        FDictionary dic = ConfigMng.Instance.GetBoxingClubRefTable();
        int cout = 0;
        foreach (object _obj in dic.Values)
        {
            BoxingClubRef _boxClubRef = _obj as BoxingClubRef;
            if (_boxClubRef != null)
            {
                // Only ids divisible by 5 get a row: 5, 10, 15 and so on.
                if (_boxClubRef.id % 5 != 0)
                    continue;
                if (!RewardList.ContainsKey(cout))
                {
                    GameObject _objRef = UIUtil.CreateGameObject(grid.gameObject, firstRewardPerfab);
                    BoxingClubFRwardSingle _grid = _objRef.GetComponent<BoxingClubFRwardSingle>();
                    _grid.FillInfo(_boxClubRef);
                    RewardList[cout] = _grid;
                    RewardList[cout].gameObject.SetActive(true);
                }
                else
                {
                    RewardList[cout].FillInfo(_boxClubRef);
                    RewardList[cout].gameObject.SetActive(true);
                }
                cout++;
            }
        }
    }

    private void ResetPanel()
    {
        // Keys run from 0 upward without gaps, so indexing up to Count reaches every row.
        for (int i = 0; i < RewardList.Count; i++)
        {
            if (RewardList[i] != null)
            {
                RewardList[i].gameObject.SetActive(false);
            }
        }
    }

    private void OnClickBlackBtn(GameObject obj)
    {
        // Going back only hides the panel; its rows stay for reuse.
        gameObject.SetActive(false);
    }
}
