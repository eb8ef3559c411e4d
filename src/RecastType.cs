public enum RecastType
{
	/// <summary>
	/// NONE is 0 and is the default.
	/// </summary>
	NONE = 0,       //无开放
	SINGLE = 1,     //单倍开放
	DOUBLE = 2,     //双倍开放
}
