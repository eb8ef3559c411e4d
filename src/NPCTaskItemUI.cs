/*
 * Row showing one task: setting Task fills the name label and two state sprites and renames the
 * GameObject to the task ID, or hides the row when given null.
 */
using UnityEngine;

public class NPCTaskItemUI : MonoBehaviour {
	
	public UILabel taskName;
	
	public UISprite taskState;

	public UISprite taskBgState;
	
	void Start () {
	}
	void Update () {
	}

	/// <summary>
	/// 任务
	/// </summary>
	/// <value>The task.</value>
	public TaskInfo Task
	{
		set
		{
			if(value==null)
			{
				gameObject.SetActive(false);
				return;
			}
			//激活任务状态按钮
			gameObject.SetActive(true);
			//判断为是否有组件
			if(taskName!= null)
			{
				// The [b] prefix is NGUI bold markup.
				taskName.text = "[b]" + value.TaskName;
			}
			
			if(taskState != null)
			{
					taskState.spriteName = TaskStateUIName(value.TaskState);
			}

			if(taskBgState != null)
			{
					taskBgState.spriteName = TaskBgStateUIName(value.TaskState);
			}

			// E.g. ID 1005 gives the name "1005"; the empty string just turns the number into
			// text.
			gameObject.name = string.Empty + value.ID;
		
		}
	}

	private string TaskBgStateUIName(TaskStateType taskState)
	{
		// Returns the same names as TaskStateUIName; any other state returns an empty sprite name.
		switch(taskState)
		{
		case TaskStateType.UnTake:
			return "Pic_jingtanghao";
			
		case TaskStateType.Process:
			return "Pic_wenhaohui";
			
		case TaskStateType.Finished:
			return "Pic_wenhao";
		}
		return string.Empty;
	}
	/// <summary>
	/// 获取任务状态对应的 UI名
	/// </summary>
	/// <returns>The state UIN ame.</returns>
	private string TaskStateUIName(TaskStateType taskState)
	{
		switch(taskState)
		{
		case TaskStateType.UnTake:
			return "Pic_jingtanghao";

		case TaskStateType.Process:
			return "Pic_wenhaohui";
			
		case TaskStateType.Finished:
			return "Pic_wenhao";
		}
		return string.Empty;
	}
}
