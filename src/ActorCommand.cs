/// <summary>
/// Base queued command: Exec returns true when finished; OnCancel does nothing.
/// </summary>
public class ActorCommand
{
    public virtual bool Exec(Actor _actor)
    {
        return true;
    }

    public virtual void OnCancel(Actor _actor)
    {

    }
}
