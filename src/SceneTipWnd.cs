/*
 * Fills the scene-tip window when it opens: the current scene's config supplies the scene name
 * and, through its sort, a type description looked up in parameter config.
 */
using UnityEngine;

public class SceneTipWnd : GUIBase
{
    #region UI 属性
    public UILabel senceName;
    public UILabel senceType;
    #endregion

    protected override void OnOpen()
    {
        base.OnOpen();

        SceneRef sceneConfig = ConfigMng.Instance.GetSceneRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);

        // Without a scene config the labels keep their previous text.
        if (sceneConfig == null)
        {
            Debug.Log("当前场景配置不对！");
            return;
        }


        // The [b] prefix is NGUI bold markup. A sort not listed below leaves only the prefix, so
        // the type label shows no text.
        string s = "[b]";
        // 场所类型
        switch (sceneConfig.sort)
        {
            // Each listed scene type maps to its own parameter entry, 700 through 706, whose
            // description becomes the type text.
            case SceneType.CITY:
                s += ConfigMng.Instance.GetParaRef(700).des;
                break;
            case SceneType.PEACEFIELD:
                s += ConfigMng.Instance.GetParaRef(701).des;
                break;
            case SceneType.CAMPFIELD:
                s += ConfigMng.Instance.GetParaRef(702).des;
                break;
            case SceneType.SCUFFLEFIELD:
                s += ConfigMng.Instance.GetParaRef(703).des;
                break;
            case SceneType.DUNGEONS:
                s += ConfigMng.Instance.GetParaRef(704).des;
                break;
            case SceneType.ARENA:
                s += ConfigMng.Instance.GetParaRef(705).des;
                break;
            case SceneType.BATTLEFIELD:  // 战场
                s += ConfigMng.Instance.GetParaRef(706).des;
                break;
        }

        if (null != senceName)
        {
            senceName.text = "[b]" + sceneConfig.name;
        }
        if (null != senceType)
        {
            senceType.text = s;
        }
    }


    protected override void OnClose()
    {
        base.OnClose();
    }

    public void CloseThis()
    {
        GameCenter.uIMng.HideGUI(GUIType.SCENETIP);
    }
}
