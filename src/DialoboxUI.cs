/*
 * Dialog box component that holds an NPC target and checks text input on button click, either
 * closing all UI or queuing client message 33.
 */
using UnityEngine;

public class DialoboxUI : MonoBehaviour 
{

	public UIInput input;
	

	public UITexture actorModel;

	protected NPCInfo curTarget;

	
	
	/// <summary>
	/// 当前NPC对象
	/// </summary>
	public NPCInfo CurTarget 
	{
		get
		{
			return curTarget;
		}
		set 
		{
			// Null is ignored, so the previous target stays.
			if(value != null)
			{
				curTarget = value;
			}
		}
	}
	
	
	void OnEnable()
	{
		input.value = string.Empty;
	}

	void OnclickButton()
	{
		if (input.value.Length == 20) 
		{
			GameCenter.uIMng.SwitchToUI(GUIType.NONE,GUIType.NONE);
		}
		else {
			MessageST message = new MessageST ();
			message.messID = 33;
			GameCenter.messageMng.AddClientMsg(message);
		}
	}
}
