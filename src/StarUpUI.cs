/*
 * Fills the star-up result panel with the before and after star levels and the property list, and
 * replays the effect when asked. It hides itself from the close button but never activates itself,
 * so the caller has to show it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 随从升星结果面板：显示升星前后星级和属性变化，_playFx 为 true 时播放升星特效；点关闭按钮隐藏。
/// </summary>
public class StarUpUI : MonoBehaviour
{
    public UILabel curStarLab;
    public UILabel nextStarLab;
    public PropUpUIContainer propContainer;
    public UIFxAutoActive starUpFx;
    public GameObject closeBtn;

    void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = delegate { gameObject.SetActive(false); };
        }
    }

    public void ShowStarUpWnd(List<ProperSinger> _propList, int _curStar, int _nextStar, bool _playFx)
    {
        if (curStarLab != null) curStarLab.text = _curStar.ToString();
        if (nextStarLab != null) nextStarLab.text = _nextStar.ToString();
        // A null list leaves the container untouched.
        if (propContainer != null && _propList != null) propContainer.AddProperty(_propList, 0);
        if (_playFx && starUpFx != null) starUpFx.ReShowFx();
    }
}
