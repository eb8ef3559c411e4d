/*
 * Plays a cutscene sound described by a CutSceneSoundCtrl, either as background music or as a
 * one-shot clip, and plays it again each time the object is re-enabled.
 */
using UnityEngine;

public class CGSound : MonoBehaviour
{
    protected CutSceneSoundCtrl SoundCtrl;

    public void Create(CutSceneSoundCtrl _ctrl)
    {
        SoundCtrl = _ctrl;
        // Inactive objects wait for OnEnable to play.
        if (gameObject.activeInHierarchy)
        {
            PlaySound();
        }
    }
    public void PlaySound()
    {
        if (SoundCtrl == null)
        {
            return;
        }
        if (SoundCtrl.soundType == SoundType.Bgm)
        {
            GameCenter.soundMng.PlayBGM(SoundCtrl.soundName, SoundCtrl.soundTimes);
        }
        else if (SoundCtrl.soundType == SoundType.Wav)
        {
            GameCenter.soundMng.PlaySound(SoundCtrl.soundName, 0.5f, false, false, 1);
        }
    }

    protected void OnEnable()
    {
        if (SoundCtrl != null)
        {
            PlaySound();
        }
    }

    protected void OnDisable()
    {
    }
}
