/*
 * Main panel of the rift activity. Opening it asks the rift manager for entry counts. HandEvent
 * binds the manager's events so that count changes redraw this panel, while team-list and
 * small-rift replies activate and fill the matching child panel. Each of the three action buttons
 * hands its real action to riftActMng.IsInOtherMatching as a callback instead of running it
 * directly, so the manager decides whether it runs. The create panel opens locally, while the
 * small-rift and find-team panels open only when a server reply arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
using LitJson;

/// <summary>
/// 秘境之门
/// </summary>
public class RiftActWnd : GUIBase
{
    public UIButton closeBtn;
    public UIButton smallRiftBtn;
    public UIButton findRiftBtn;
    public UIButton createRiftBtn;
    public UISpriteEx spCreateBtnEx;
    public BoxCollider boxCreate;
    public UILabel smallRiftLab;
    public UILabel bigRiftLab;

    public UILabel haveStoneLabel;
    public UILabel haveSmallRiftNumLabel;

    public SmallRiftUI smallRiftUI;
    public CreateRfitUI createRiftUI;
    public FindRiftTeamUI findRiftTeamUI;

    private void Awake()
    {
        layer = GUIZLayer.NORMALWINDOW;
        mutualExclusion = true;

        if (smallRiftBtn != null)
        {
            UIEventListener.Get(smallRiftBtn.gameObject).onClick = OnClickSmallRiftBtn;
        }
        if (findRiftBtn != null)
        {
            UIEventListener.Get(findRiftBtn.gameObject).onClick = OnClickFindRiftBtn;
        }
        if (createRiftBtn != null)
        {
            UIEventListener.Get(createRiftBtn.gameObject).onClick = OnClickCreateRiftBtn;
        }
        if (closeBtn != null)
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose; 
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        // The counts shown by RefreshMainWnd come from the reply to this request, delivered
        // through OnRiftNumChangeEvent.
        GameCenter.riftActMng.C2S_ReqRiftNum();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // Unbinding the same three handlers when _bind is false keeps a closed window from
        // receiving manager events.
        if (_bind)
        {
            GameCenter.riftActMng.OnRiftNumChangeEvent += RefreshMainWnd;
            GameCenter.riftActMng.OnGetRiftTeamListEvent += RereshRiftFindTeamWnd;
            GameCenter.riftActMng.OnGetSmallRiftDataEvent += RereshSmallRiftWnd;
        }
        else
        {
            GameCenter.riftActMng.OnRiftNumChangeEvent -= RefreshMainWnd;
            GameCenter.riftActMng.OnGetRiftTeamListEvent -= RereshRiftFindTeamWnd;
            GameCenter.riftActMng.OnGetSmallRiftDataEvent -= RereshSmallRiftWnd;
        }
    }

    private void OnClickSmallRiftBtn(GameObject _go)
    {
        GameCenter.riftActMng.IsInOtherMatching(delegate() {
            GameCenter.riftActMng.C2S_ReqGetSmallRiftScene();
        });
    }

    private void OnClickFindRiftBtn(GameObject _go)
    {
        GameCenter.riftActMng.IsInOtherMatching(delegate()
        {
            GameCenter.riftActMng.C2S_GetAllRiftTeam(0);
        });
    }

    private void OnClickCreateRiftBtn(GameObject _go)
    {
        GameCenter.riftActMng.IsInOtherMatching(delegate()
        {
            if (createRiftUI != null)
            {
                createRiftUI.gameObject.SetActive(true);
                createRiftUI.CreateRiftStone();
            }
        });
    }

    private void RefreshMainWnd()
    {
        // Totals every kind of big rift stone in the bag; counts of zero or less are skipped, so
        // ids holding 2, 0 and 3 give 5.
        int stoneMum = 0;

        List<int> bigStoneIdList = ConfigMng.Instance.GetBigRiftStoneItemList();
        for (int i = 0; i < bigStoneIdList.Count; i++)
        {
            int num = GameCenter.inventoryMng.GetNumberByID(bigStoneIdList[i]);
            if (num > 0)
            {
                stoneMum += num;
            }
        }
        
        if (haveStoneLabel != null)
        {
            haveStoneLabel.text = stoneMum.ToString();
        }
        if (spCreateBtnEx != null)
        {
            // With no stones the create button is greyed and its collider disabled, so it cannot
            // be clicked at all.
            spCreateBtnEx.CurMaterialType = stoneMum > 0 ? UISpriteEx.MaterialType.normal : UISpriteEx.MaterialType.Gray;
        }
        if (boxCreate != null)
        {
            boxCreate.enabled = stoneMum > 0 ? true : false;
        }

        if(smallRiftLab != null)
        {
            smallRiftLab.text = GameCenter.riftActMng.SmallCanIntoNum;
        }
        if(bigRiftLab != null)
        {
            bigRiftLab.text = GameCenter.riftActMng.BigCanIntoNum;
        }

        if (haveSmallRiftNumLabel != null)
        {
            // The small rift ticket item id is config parameter 1098, falling back to 7 when the
            // entry is missing; SmallRiftUI uses the same lookup before entering.
            ParaConfigRef riftParaRef = ConfigMng.Instance.GetParaRef(1098);
            int riftId = riftParaRef != null ? (int)riftParaRef.val : 7;
            haveSmallRiftNumLabel.text = GameCenter.inventoryMng.GetNumberByID(riftId).ToString();
        }

    }

    private void RereshSmallRiftWnd(int _sceneId)
    {
        if (smallRiftUI != null)
        {
            // SmallRiftUI listens for this event only while enabled, and a handler added while an
            // event is being raised is not called for it, so the panel is activated and refreshed
            // here directly.
            smallRiftUI.gameObject.SetActive(true);
            smallRiftUI.RefreshSmallRiftUI(_sceneId);
        }
    }

    private void RereshRiftFindTeamWnd()
    {
        if (findRiftTeamUI != null)
        {
            // The argument 0 matches the one sent with C2S_GetAllRiftTeam in OnClickFindRiftBtn.
            findRiftTeamUI.gameObject.SetActive(true);
            findRiftTeamUI.RefreshRiftTeam(0);
        }
    }

}
