/*
 * Record for one sound: the pair constructor copies resource and duration and stamps Time.time;
 * start begins false.
 */
using UnityEngine;

public class SoundPlayTask
{
	public SoundPlayTask()
	{
		this.start = false;
	}

	public SoundPlayTask(SkillSoundPair _pair)
	{
		this.res = _pair.res;
		this.holdTime = _pair.time;
		this.startTime = Time.time;
		this.start = false;
	}

	public bool start;

	public string res;

	public float holdTime;

	public float startTime;
}
