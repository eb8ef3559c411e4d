/*
 * Tracker entry for the current camp task that shows progress out of ten, the goal text and one of
 * three state markers. While enabled it listens to the task manager's camp-task and star/count
 * events and rebuilds itself through Refresh; a tap asks the main player to trace the task.
 */
using UnityEngine;

public class CampTaskSingleUI : MonoBehaviour
{
    #region
    public UILabel title;
    public UILabel des;
    public GameObject complete;
    public GameObject unComplete;
    public GameObject unTake;
    #endregion

    protected TaskInfo CurInfo
    {
        get { return GameCenter.taskMng.curCampInfo; }
    }
    void Awake()
    {
        // complete starts hidden; Refresh later shows only the marker that matches the task state.
        complete.SetActive(false);
        UIEventListener.Get(gameObject).onClick = GotoTreaturePoint;
    }

    void OnEnable()
    {
        GameCenter.taskMng.CampTaskChangeEvent += Refresh;
        GameCenter.taskMng.GetCampStarAndCountEvent += Refresh;
        // Hiding here triggers OnDisable, which removes both handlers just added, so no later
        // event can bring the entry back; it must be re-enabled from outside.
        if (CurInfo == null)
        {
            gameObject.SetActive(false);
        }
        else
        {           
            Refresh();
        }
    }

    void OnDisable()
    {
        GameCenter.taskMng.CampTaskChangeEvent -= Refresh;
        GameCenter.taskMng.GetCampStarAndCountEvent -= Refresh;
    }
  
    public void Refresh()
    {
        // Counts up to 10 are shown, so 10 reads "10/10"; 11 or more hides the entry.
        if (GameCenter.taskMng.curCampCount>10 || CurInfo==null)
        {
            gameObject.SetActive(false);
            return;
        }
        int count = GameCenter.taskMng.curCampCount;
        title.text =  count.ToString()+"/10";
        if (CurInfo != null)
        {
            des.text = CurInfo.TaskGoalText;     
            // At most one marker is on; a state other than Process, Finished or UnTake turns all
            // three off.
            unComplete.gameObject.SetActive(CurInfo.TaskState == TaskStateType.Process);
            complete.gameObject.SetActive(CurInfo.TaskState == TaskStateType.Finished);
            unTake.gameObject.SetActive(CurInfo.TaskState == TaskStateType.UnTake); 
        }       

    }

    public void GotoTreaturePoint(GameObject _Obj)
    {
            // CurInfo is read at tap time, not when the entry was enabled.
            GameCenter.curMainPlayer.GoTraceTask(CurInfo);
    }
}
