/// <summary>
/// Serializable enum whose only member, NONE, is implicitly zero.
/// </summary>
[System.Serializable]
public enum PerformanceType
{
	NONE,
}
