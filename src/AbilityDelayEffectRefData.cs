/*
 * Plain serializable data holder whose four public fields carry no logic and are set only from
 * outside.
 */
using UnityEngine;

[System.Serializable]
/// <summary>
/// 带延迟的技能特效播报列表
/// </summary>
public class AbilityDelayEffectRefData
{
	/// <summary>
	/// A Vector3 value type, so it defaults to (0,0,0) when unset.
	/// </summary>
	public Vector3 diffPos;
	public string effectName;
	public float duration;
	public float startTIme;
}
