using UnityEngine;
public class Command_MoveTo : ActorCommand
{
}
