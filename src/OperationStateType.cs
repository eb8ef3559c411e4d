/// <summary>
/// Add, delete and update codes 1 to 3; the default 0 names none.
/// </summary>
public enum OperationStateType
{
	ADD = 1,
	DELETE = 2,
	UPDATE = 3
}
