/*
 * Difficulty subwindow for one trial: UpdataInfo stores the TrialsRef and fills the name and
 * description labels, and each difficulty button sends an enter request built from that stored
 * row.
 */
using UnityEngine;

/// <summary>
/// 试炼难度选择子窗口：UpdataInfo 设置试炼，点击第 i 个难度按钮以难度 i+1 进入试炼副本。
/// </summary>
public class TrialItemWnd : SubWnd
{
    public UILabel nameLab;
    public UILabel desLab;
    public GameObject[] diffBtns;
    public GameObject closeBtn;
    protected TrialsRef refData;

    void Awake()
    {
        type = SubGUIType.TRIALSDIFFICULT;
        for (int i = 0; i < diffBtns.Length; i++)
        {
            UIEventListener.Get(diffBtns[i]).parameter = i + 1;
            UIEventListener.Get(diffBtns[i]).onClick = OnClickDiff;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = delegate { CloseUI(); };
        }
    }

    public void UpdataInfo(TrialsRef _ref)
    {
        // The row is stored before the null check, so passing null makes later clicks send
        // nothing, while the labels keep the previous trial's text.
        refData = _ref;
        if (_ref == null)
        {
            return;
        }
        if (nameLab != null) nameLab.text = _ref.trialName;
        if (desLab != null) desLab.text = _ref.trialDes;
    }

    void OnClickDiff(GameObject _go)
    {
        if (refData != null)
        {
            // The request carries the trial id, the dungeon id, the clicked difficulty and the
            // row's itemId.
            GameCenter.trialFarmMng.C2S_RequestIntoTrials(refData.trialId, refData.dungeonId, (int)UIEventListener.Get(_go).parameter, refData.itemId);
        }
    }
}
