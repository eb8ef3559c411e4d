/*
 * Holds one actor's ordered command queue. Tick runs only the head command on each call and drops
 * it once Exec returns true, while false keeps it to retry on the next tick. Push adds to the
 * back, Insert puts a command ahead of the rest, and Pop removes the head without running it.
 */
using System;
using System.Collections.Generic;

public class CommandMng
{ 
    Actor actor;
    List<ActorCommand> cmdList = new List<ActorCommand>();
    public CommandMng(Actor _actor)
    {
        actor = _actor;
    }

    public void Tick()
    {   
        if (cmdList.Count == 0)
        {
            return;
        }


        ActorCommand _cmd = cmdList[0];
        bool bRet = _cmd.Exec(actor);
        // Exec can change the queue itself, for example by cancelling and pushing new commands.
        // Removal therefore first checks that the head is still this command; otherwise it removes
        // by reference, which does nothing if the command is already gone.
        if (bRet && cmdList.Count > 0)
        {
            if (Object.ReferenceEquals(cmdList[0], _cmd))
            {
                cmdList.RemoveAt(0);
            }
            else
            {
                cmdList.Remove(_cmd);
            }
        }
    }

    public void CancelCommands()
    {
        if (cmdList.Count > 0)
        {
            // Only the head command gets OnCancel; the rest are cleared without it.
            cmdList[0].OnCancel(actor);
            cmdList.Clear();
        }
    }

    public ActorCommand PopCommand()
    {
        if (cmdList.Count > 0)
        {
            ActorCommand ret = cmdList[0];
            cmdList.RemoveAt(0);
            return ret;
        }
        return null;
    }

    public void PushCommand(ActorCommand _cmd)
    {
        cmdList.Add(_cmd);
    }

    public void InsertCommand(ActorCommand _cmd)
    {
        cmdList.Insert(0, _cmd);
    }

    public ActorCommand CurrentCommand()
    {
        if (cmdList.Count > 0)
        {
            return cmdList[0];
        }
        return null;
    }

    public bool HasCommand()
    {
        return (cmdList.Count>0);
    }
}
