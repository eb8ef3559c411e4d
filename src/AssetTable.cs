/*
 * Base ScriptableObject for every config table here, carrying three metadata strings that default
 * to empty.
 */
using UnityEngine;

public class AssetTable : ScriptableObject
{
	public string guid = string.Empty;
	public string shortURL = string.Empty;
	public string dataTime = string.Empty;
}
