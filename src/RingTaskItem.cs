/*
 * Shows one step of a task as finished, in progress or not started, by comparing the zero-based
 * step index with the task's one-based current step. A not-started step gets gray sprites and a
 * gray description. Only an in-progress step shows the goal text and lets the path button close
 * the rings window and path-find to the task.
 */
using UnityEngine;

public class RingTaskItem : MonoBehaviour 
{
    public UILabel taskDes;
    public UILabel taskNum;
    public UILabel grayTaskDes;
    public GameObject normalGo;
    public GameObject grayGo;

    public UIButton goPathBtn;

    public GameObject noStartGo;
    public GameObject progroessGo;
    public GameObject finishGo;

    public UISpriteEx[] spExList;

    public void SetRingTask(int _taskId, int _index)
    {
        TaskConfigRef taskRef = ConfigMng.Instance.GetTaskConfigRef(_taskId);

        // The description is filled only when the task config has a step at this index.
        if (taskRef != null && taskRef.stepList.Count > _index)
        {
            if (taskDes != null)
            {
                taskDes.text = taskRef.stepList[_index].detail_talk;
            }
            if (grayTaskDes != null)
            {
                grayTaskDes.text = taskRef.stepList[_index].detail_talk;
            }
        }

        

        TaskInfo info = GameCenter.taskMng.GetTaskInfo(_taskId);
        
        if (info != null)
        {
            // Example: with Step 2, index 0 is finished, index 1 is in progress, and index 2 is
            // not started.
            bool cur = info.Step > (_index + 1);

            bool isProgress = info.Step == (_index + 1);


            bool low = info.Step < (_index + 1);

            if (finishGo != null)
            {
                finishGo.SetActive(cur);
            }

            if (progroessGo != null)
            {
                progroessGo.SetActive(isProgress);
            }

            if (noStartGo != null)
            {
                noStartGo.SetActive(low);
            }

            if (taskNum != null)
            {
                taskNum.gameObject.SetActive(isProgress);

                if (isProgress)
                {
                    taskNum.text = info.TaskGoalText;
                }
            }

            if (grayTaskDes != null)
            {
                grayTaskDes.gameObject.SetActive(low);
            }

            for (int i = 0; i < spExList.Length; i++)
            {
                if (spExList[i] != null)
                {
                    spExList[i].CurMaterialType = low ? UISpriteEx.MaterialType.Gray : UISpriteEx.MaterialType.normal;
                }

            }

            if (goPathBtn != null)
            {
                // isProgress is captured when the handler is bound, so a click reacts to the state
                // of the last SetRingTask call.
                UIEventListener.Get(goPathBtn.gameObject).onClick = delegate(GameObject a)
                {
                    if (isProgress)
                    {
                        GameCenter.uIMng.HideGUI(GUIType.LORDRINGS);

                        PathFindUtility.TraceToActionWithoutWndAction(info);
                    }
                };
            }
        }
    }

    
}
