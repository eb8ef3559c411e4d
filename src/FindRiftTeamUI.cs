/*
 * Lists the big rift teams cached in riftActMng.riftTeamList, filtered by rift id, using pooled
 * rows under findRiftTeamGird. FindValueChange turns the filter label into an id for
 * RefreshRiftTeam, with 0 meaning no filter.
 */
using UnityEngine;
using System.Collections.Generic;

public class FindRiftTeamUI : MonoBehaviour
{
    public UIGrid findRiftTeamGird;
    public RiftTeamItem findRiftTeamPrefab;
    public UIButton closeBtn;
    public UILabel findValueLabel;
    public UIScrollView scrollView;
    public GameObject noTeamGo;

    List<RiftTeamItem> riftTeamList = new List<RiftTeamItem>();

    void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject a) =>
            {
                this.gameObject.SetActive(false);
            };
        }
    }

    public void RefreshRiftTeam(int _riftId)
    {
        if (scrollView != null)
        {
            scrollView.ResetPosition();
        }
        for (int i = 0; i < riftTeamList.Count; i++)
        {
            if (riftTeamList[i] != null)
            {
                riftTeamList[i].gameObject.SetActive(false);
            }
        }
        // Keeps teams whose target equals the id, or every team when the id is 0. It reads only
        // the cached list and sends no request.
        List<st.net.NetBase.secret_team_info> listTeamInfo = GameCenter.riftActMng.riftTeamList.FindAll(temp => (long)temp.target == _riftId || _riftId == 0);
        for (int i = 0; i < listTeamInfo.Count; i++)
        {
            if (riftTeamList.Count <= i)
            {
                RiftTeamItem riftTeamItem = Instantiate(findRiftTeamPrefab) as RiftTeamItem;
                riftTeamItem.transform.parent = findRiftTeamGird.transform;
                riftTeamItem.transform.localPosition = Vector3.zero;
                riftTeamItem.transform.localScale = Vector3.one;
                riftTeamList.Add(riftTeamItem);
            }
            if (riftTeamList[i] != null)
            {
                riftTeamList[i].gameObject.SetActive(true);
                riftTeamList[i].RefreshTeamItem(listTeamInfo[i]);
            }
        }
        if (findRiftTeamGird != null)
        {
            findRiftTeamGird.Reposition();
        }
        if (noTeamGo != null)
        {
            // The empty hint appears only for the unfiltered view; a filtered search with no teams
            // shows an empty grid.
            noTeamGo.SetActive(_riftId == 0 && listTeamInfo.Count == 0);
        }
    }

    public void FindValueChange()
    {
        if (findValueLabel != null)
        {
            // The label text 全部 selects every team.
            if (findValueLabel.text == "全部")
            {
                this.RefreshRiftTeam(0);
            }
            else
            {
                RiftActRef bigRef = ConfigMng.Instance.GetRiftActDataFromTypeName(findValueLabel.text);
                // A label with no matching rift config falls back to id 1.
                this.RefreshRiftTeam(bigRef != null ? bigRef.id : 1);
            }
        }
    }
}
