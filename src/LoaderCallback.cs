/*
 * Load-completion callbacks: AudioLoader records the error flag, casts the loaded object to an
 * AudioClip, names it kName and caches it in the sound manager.
 */
using System;
using UnityEngine;
public class LoaderCallback
{
    public bool bResult = false;
    public bool bLoaded = false;
    public virtual void OnLoaded(UnityEngine.Object kObj, bool bError)
    { }
}
/////////////////////////////////////////////////////////////////////////////
public class AudioLoader : LoaderCallback
{
    public string kName;
    public AudioClip kClip;

    override public void OnLoaded(UnityEngine.Object kObj, bool bError)
    {
        // Set before the null check, so a load that yields no object still keeps its flag.
        bResult = bError;
        if (kObj == null)
        {
            return;
        }

        kClip = kObj as AudioClip;
        if (kClip != null)
        {
            kClip.name = kName;
            GameCenter.soundMng.AddCache(kName, kClip);
        }
    }
};
