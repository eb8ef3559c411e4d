/*
 * Asset that only holds an array of animation clips.
 */
using UnityEngine;

public class AnimationCarry : ScriptableObject
{
    public AnimationClip[] animationClips;
}
