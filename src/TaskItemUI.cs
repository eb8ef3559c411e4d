/*
 * Displays one task row: name, a type icon chosen by task type, and markers for finished, untaken
 * and in progress states. Clicking the row raises OnSelectEvent with the row itself, and
 * SetCheckState drives its toggle. CreatNew loads the row prefab, instantiates it under a given
 * parent at zero position and unit scale, and returns its TaskItemUI, or null with an error logged
 * when the parent, index, prefab or component check fails. FillInfo hides the row for a null task,
 * otherwise shows and refreshes it, and GetInfo returns the task last given.
 */
using UnityEngine;
using System;

public class TaskItemUI : MonoBehaviour
{
	public UISprite[] taskTypeSpr = new UISprite[5];

	public UILabel taskNameLab;

	public GameObject finishSpr;
	public GameObject newTaskObj;

	public GameObject[] stars = new GameObject[5];

	public UIToggle tog;
	public GameObject protcessSpr;
	public GameObject untakeSprite;

	/// <summary>
	/// Shared by all rows for loading the prefab; cleared after each instantiation, so every
	/// CreatNew loads it again.
	/// </summary>
	protected static UnityEngine.Object prefab;
	protected TaskInfo curInfo;

	public Action<TaskItemUI> OnSelectEvent;

	void Awake()
	{
		gameObject.AddComponent<UIEventListener>();
		UIEventListener.Get(gameObject).onClick = OnActivateDelegateClickItem;
	}

	/// <summary>
	/// <para>描：TaskUI点击触发委托方法</para>
	/// </summary>
	public void OnActivateDelegateClickItem(GameObject games)
	{
		if(OnSelectEvent != null)
			OnSelectEvent(this);
	}

	/// <summary>
	/// 设置选中状态,如果选中刷新物体
	/// </summary>
	public void SetCheckState(bool _check)
	{
		this.tog.value = _check;
    }

	/// <summary>
	/// 填充操作
	/// </summary>
	public void FillInfo(TaskInfo _info) 
	{
		curInfo = _info;
		// A null task hides the row, so callers can clear a row by passing null.
		if(curInfo == null)
		{
			gameObject.SetActive(false);
			return;
		}else 
		{
			gameObject.SetActive(true);
		}
        if (taskNameLab!=null)
        {
            taskNameLab.text = "[b]" + _info.TaskName;
        }
		// Hide every type icon first so only the current type's icon stays visible.
		foreach (var item in taskTypeSpr)
		{
			if(item != null)
			{
				item.gameObject.SetActive(false);
			}
		}
		// Task types map to icon slots one lower, e.g. type 1 shows slot 0.
		int index = (int)_info.TaskType - 1;
		if(taskTypeSpr.Length > index && taskTypeSpr[index] != null)
		{
			taskTypeSpr[index].gameObject.SetActive(true);
		}
        if (finishSpr != null) 
        {
			finishSpr.gameObject.SetActive(_info.TaskState == TaskStateType.Finished);
		}
		
		// Each state marker is set separately from the task state, so rows reused for other tasks
		// are fully reset.
		untakeSprite.gameObject.SetActive(_info.TaskState == TaskStateType.UnTake);
		
		protcessSpr.gameObject.SetActive(_info.TaskState == TaskStateType.Process);
	}

	/// <summary>
	/// 生成一个新的实例对象，并且置于对应父物体下
	/// </summary>
	public static TaskItemUI CreatNew(Transform _parent, int _index)
	{
		if (_parent == null)
		{
			Debug.LogError("父物体为空！如果没有父控件，请使用合适的重载方法！");
			return null;
		}
		if (_index < 0)
		{
			Debug.LogError("位置序数不能为负数！");
			return null;
		}
		if (prefab == null)
		{
			prefab = exResources.GetResource(ResourceType.GUI, "Task_Wnd/TaskItem");
		}
		if (prefab == null)
		{
			Debug.LogError("找不到预制：task/TaskItem");
			return null;
		}
		GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
		prefab = null;
		go.transform.parent = _parent;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;

		TaskItemUI item = go.GetComponent<TaskItemUI>();
		if (item == null)
		{
			Debug.LogError("预制上找不到组件：<TaskItemUI>");
			return null;
		}
		return item;
	}

	/// <summary>
	/// 获取信息类
	/// </summary>
	public TaskInfo GetInfo()
	{
		return curInfo;
	}
}
