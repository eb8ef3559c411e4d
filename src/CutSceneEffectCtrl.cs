/*
 * Effect track: RunInit clears the child, ensures a CGEffect on it and starts loading the effect
 * named by effectname.
 */
using UnityEngine;

public class CutSceneEffectCtrl : CutSceneBaseCtrl
{
    [HideInInspector]
    public string effectname;

	public override void EditorInit ()
	{
		base.EditorInit ();
		actorGameObject.name = "effect";
	}
    public override void RunInit()
    {
        base.RunInit();

        CGEffect comp = actorGameObject.GetComponent<CGEffect>();
        if (comp == null)
        {
            comp = actorGameObject.AddComponent<CGEffect>();
        }
        comp.CreateEff(this);
    }
}
