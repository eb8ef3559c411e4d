/*
 * A cut-scene track that, on init, makes sure its actor object has a CGUI component, adding one if
 * needed, then passes itself to CreateUI.
 */
using UnityEngine;

/// <summary>
/// 剧情中打开界面的轨道
/// </summary>
public class CutSceneUICtrl : CutSceneBaseCtrl
{
    [HideInInspector]
    public string openGuiDesc;

    public override void RunInit()
    {
        base.RunInit();
        CGUI comp = actorGameObject.GetComponent<CGUI>();
        if (comp == null)
        {
            comp = actorGameObject.AddComponent<CGUI>();
        }
        comp.CreateUI(this);
    }
}
