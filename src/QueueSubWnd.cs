/*
 * Shows the player's queue position and, after a delay that grows with the position, asks the
 * server for the position once more. Cancel sends a queue cancel, runs the OnClickClose callback
 * and closes the window. Pending asks are stopped when events are unbound or the object is
 * disabled.
 */
using System;
using System.Collections;
using UnityEngine;

public class QueueSubWnd : SubWnd
{
	#region UnityObject

	public UILabel queuePos;

	public GameObject cancelQueue;

	#endregion
	
	#region NormalField

	public Action OnClickClose;
	
	#endregion

	#region UnityFunction
	void Awake()
	{
		if (cancelQueue != null)
		{
			UIEventListener.Get(cancelQueue).onClick = OnClickCancelQueue;
		}
	}

	#endregion UnityFunction

	#region ControllerFunction

	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);

		if (_bind)
		{

		}
		else
		{
			StopAllCoroutines();
		}
	}

	private void OnDisable()
	{
		StopAllCoroutines();
	}

	public void RefreshQueuePos(int curQueue)
	{
		queuePos.text = curQueue.ToString();

        // Further back waits longer before asking again. For example, position 30 falls under 50
        // and waits 3 seconds; 200 waits 7.
        if (curQueue < 10)
        {
            queueIndex = 1;
        }
        else if (curQueue < 50)
        {
            queueIndex = 3;
        }
        else if (curQueue < 150)
        {
            queueIndex = 5;
        }
        else
        {
            queueIndex = 7;
        }
    
        // Each refresh starts one new wait-then-ask coroutine.
        StartCoroutine("StartAskQueue");
    }

	protected void OnClickCancelQueue(GameObject obj)
	{
		GameCenter.loginMng.C2S_CancelQueue();
		
		if (OnClickClose != null)
		{
			OnClickClose();
		}
       
        CloseUI();
	}

	#endregion
	
	#region NormalFunction
	protected IEnumerator StartAskQueue()
	{
		yield return new WaitForSeconds(queueIndex);
		GameCenter.loginMng.C2S_AskQueueIndex();
	}

	#endregion

	#region Field
    /// <summary>
    /// Delay in seconds before the next position query.
    /// </summary>
    int queueIndex = 1;
	#endregion
}
