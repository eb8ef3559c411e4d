/// <summary>
/// 战斗评分等级
/// </summary>
public enum ScoreGrade
{
	/// <summary>
	/// GradeS is 0 and is the default. A lower value means a better grade.
	/// </summary>
	GradeS = 0,
	GradeA = 1,
	GradeB = 2,
	GradeC = 3,
	GradeD = 4,
}
