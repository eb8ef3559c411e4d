/*
 * Top-layer window for inspecting another player, split into six tabs. Choosing a tab switches to
 * its sub-window and asks the preview manager to request that tab's data from the server. The
 * separate equipment window opens and closes with this one, each time after the base open or close
 * has run.
 */
using UnityEngine;
public class CheckOPCMainWnd : GUIBase
{
    public UIButton closeButton;
    public UIToggle[] toggles = new UIToggle[6];
    /// <summary> 装备页(自身是窗口),随本窗口打开关闭 </summary>
    public OpcEquipWnd equipWnd;

    void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        if (closeButton != null)
        {
            UIEventListener.Get(closeButton.gameObject).onClick = x => { TryClose(); };
        }
    }

    void Start()
    {
        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i] != null)
            {
                // Every tab shares one click handler, which reads the toggle states rather than
                // the clicked object.
                UIEventListener.Get(toggles[i].gameObject).onClick = SetCurOpenWnd;
            }
        }
    }


    protected override void OnOpen()
    {
        // Set before base.OnOpen is called, so the first tab's sub-window type is already in place
        // when the base open logic runs.
        initSubGUIType = SubGUIType.PREVIEWINFORMATION;
        // In scene 5000017 only the first toggle stays visible.
        if (GameCenter.curGameStage.SceneID == 5000017)
        {
            for (int i = 0; i < toggles.Length; i++)
            {
                if (i > 0)
                {
                    toggles[i].gameObject.SetActive(false);
                }
            }
        }
        base.OnOpen();
        if (equipWnd != null) equipWnd.OpenUI();
    }

    protected override void OnClose()
    {
        base.OnClose();
        if (equipWnd != null) equipWnd.CloseUI();
    }

    void SetCurOpenWnd(GameObject obj)
    {

        // The first toggle found on, in array order, decides the tab. The faith tab sends two
        // requests, skill and relic, while every other tab sends one.
        if (toggles[0].value)
        {
            SwitchToSubWnd(SubGUIType.PREVIEWINFORMATION);
            GameCenter.previewManager.C2S_AskInformation();
        }
        else if (toggles[1].value)
        {
            SwitchToSubWnd(SubGUIType.PREVIEWENTOURAGE);
            GameCenter.previewManager.C2S_AskEntourage();
        }
        else if (toggles[2].value)
        {
            SwitchToSubWnd(SubGUIType.PREVIEWFAITH);
            GameCenter.previewManager.C2S_AskSkill();
            GameCenter.previewManager.C2S_AskRelic();
        }
        else if (toggles[3].value)
        {
            SwitchToSubWnd(SubGUIType.PREVIEWPET);
            GameCenter.previewManager.C2S_AskPet();
        }
        else if (toggles[4].value)
        {
            SwitchToSubWnd(SubGUIType.PREVIEWMOUNT);
            GameCenter.previewManager.C2S_AskMount();
        }
        else if (toggles[5].value)
        {
            SwitchToSubWnd(SubGUIType.PREVIEWSBWJ);
            GameCenter.previewManager.C2S_AskSBWJ();
        }

    }

}
