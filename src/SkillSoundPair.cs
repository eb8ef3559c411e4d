/*
 * Serializable pair of a resource string and a float time, with no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class SkillSoundPair
{
	public string res;
	public float time;
}
