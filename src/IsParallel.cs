/// <summary>
/// Serializable yes/no switch where 0 is NO, which is also the default.
/// </summary>
[System.Serializable]
public enum IsParallel
{
	NO = 0,
	YSE = 1,
}
