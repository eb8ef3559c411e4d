/// <summary>
/// Adds nothing, so the inherited Exec finishes at once.
/// </summary>
public class Command_SceneItem: ActorCommand
{
}
