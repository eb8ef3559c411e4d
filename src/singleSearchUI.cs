using UnityEngine;

public class singleSearchUI : MonoBehaviour
{
	public GameObject todoObj;

	public GameObject todoBtn;

	public GameObject doingObj;

	public GameObject doingBtn;

	public GameObject finishObj;

	public UILabel nameLab;

	public void SetData(SearchTaskData data, int index, UIEventListener.VoidDelegate _callback)
	{
		if (data != null)
		{
			if (this.nameLab != null)
			{
				this.nameLab.text = data.Name;
			}
			// All marks are cleared first, so a state outside the three cases shows none.
			if (this.todoObj != null)
			{
				this.todoObj.SetActive(false);
			}
			if (this.doingObj != null)
			{
				this.doingObj.SetActive(false);
			}
			if (this.finishObj != null)
			{
				this.finishObj.SetActive(false);
			}
			switch (data.state)
			{
			case SearchTaskType.None:
				if (this.todoObj != null)
				{
					this.todoObj.SetActive(true);
				}
				break;
			case SearchTaskType.Doing:
				if (this.doingObj != null)
				{
					this.doingObj.SetActive(true);
				}
				break;
			case SearchTaskType.Finish:
				if (this.finishObj != null)
				{
					this.finishObj.SetActive(true);
				}
				break;
			}
			if (this.todoBtn != null)
			{
				// Removing before adding keeps a single copy of the callback when the same row is
				// filled again, since delegate removal matches by target and method.
				UIEventListener.Get(this.todoBtn).onClick -= _callback;
				UIEventListener.Get(this.todoBtn).onClick += _callback;
				// The window's callback reads this parameter to learn which task was clicked.
				UIEventListener.Get(this.todoBtn).parameter = data;
			}
			if (this.doingBtn != null)
			{
				UIEventListener.Get(this.doingBtn).onClick -= _callback;
				UIEventListener.Get(this.doingBtn).onClick += _callback;
				UIEventListener.Get(this.doingBtn).parameter = data;
			}
			UIInstanceCtrl ctrl = this.todoBtn.GetComponent<UIInstanceCtrl>();
			if (ctrl == null)
			{
				ctrl = this.todoBtn.AddComponent<UIInstanceCtrl>();
			}
			if (ctrl != null)
			{
				// Only index 1 gets id 2252 and is added to the manager; other rows get 0 and are
				// not added.
				if (index == 1)
				{
					ctrl.instanceID = 2252;
				}
				else
				{
					ctrl.instanceID = 0;
				}
				if (ctrl.instanceID == 2252)
				{
					ctrl.AddToMng();
				}
			}
		}
	}
}
