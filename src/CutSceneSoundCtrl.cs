/*
 * Sound track: RunInit clears the child and hands this description to a CGSound, which plays it as
 * music or a clip.
 */
using UnityEngine;

public class CutSceneSoundCtrl : CutSceneBaseCtrl
{
    [HideInInspector]
    public SoundType soundType;
    [HideInInspector]
    public int soundTimes;
    [HideInInspector]
    public string soundName = "music\\";
    public override void EditorInit()
    {
        base.EditorInit();
        actorGameObject.name = "sound";
    }
    public override void RunInit()
    {
        base.RunInit();

        CGSound comp = actorGameObject.GetComponent<CGSound>();
        if (comp == null)
        {
            comp = actorGameObject.AddComponent<CGSound>();
        }
        comp.Create(this);

    }

    /// <summary>
    /// Replays only through an existing CGSound, so it does nothing before RunInit has added one.
    /// </summary>
    public void TryPlay()
    {
        CGSound comp = actorGameObject.GetComponent<CGSound>();
        if (comp != null)
        {
            comp.PlaySound();
        }
    }
}
