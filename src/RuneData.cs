/*
 * A plain holder that pairs a rune id with whether it has been obtained.
 */
using UnityEngine;
public class RuneData
{
	public int id;

	public bool havegot;

	public RuneData()
	{
	}
}
