/*
 * Tracker entry for the current post task that shows progress out of ten, the goal text and a
 * state marker. While enabled it refreshes on the task manager's post-task and star/count events.
 * A tap opens the POSTCRUSADE window once the task is finished and otherwise asks the main player
 * to trace it.
 */
using UnityEngine;

public class PostTaskSingleUI : MonoBehaviour
{
    #region
    public UILabel title;
    public UILabel des;
    public GameObject effect;
    public  GameObject complete;
    public  GameObject unComplete;
    public GameObject unTake;
    #endregion
    
    protected  TaskInfo CurInfo
    {
        get { return GameCenter.taskMng.curPostInfo; }
    }
    void Awake()
    {
        complete.SetActive(false);
        UIEventListener.Get(gameObject).onClick = GotoTreaturePoint;
    }

    void OnEnable()
    {
        GameCenter.taskMng.PostTaskChangeEvent += Refresh;
        GameCenter.taskMng.GetStarAndCountEvent += Refresh;
        // Hiding here runs OnDisable and drops both handlers, so the entry stays hidden until
        // something else re-enables it.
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
        GameCenter.taskMng.PostTaskChangeEvent -= Refresh;
        GameCenter.taskMng.GetStarAndCountEvent -= Refresh;
    }
  
    public void Refresh()
    {
        // curPostCount 10 still shows as "10/10"; 11 or more hides the entry.
        if (GameCenter.taskMng.curPostCount>10 || CurInfo==null)
        {
            gameObject.SetActive(false);
            return;
        }
        int count = GameCenter.taskMng.curPostCount;
        title.text =  count.ToString()+"/10";
        if (CurInfo != null)
        {
            des.text = CurInfo.TaskGoalText;     
            // Exactly one marker shows for Process, Finished or UnTake; any other state hides all
            // three.
            unComplete.gameObject.SetActive(CurInfo.TaskState == TaskStateType.Process);
            complete.gameObject.SetActive(CurInfo.TaskState == TaskStateType.Finished);
            unTake.gameObject.SetActive(CurInfo.TaskState == TaskStateType.UnTake); 
        }
      
    }

    public void GotoTreaturePoint(GameObject _Obj)
    {

        // CurInfo is read at tap time: a Finished task opens POSTCRUSADE with GUIType.NONE as the
        // second argument, and any other state starts tracing.
        if (CurInfo.TaskState == TaskStateType.Finished)
        {            
              GameCenter.uIMng.SwitchToUI(GUIType.POSTCRUSADE, GUIType.NONE);        
        }
        else
        {
            GameCenter.curMainPlayer.GoTraceTask(CurInfo);
        }   
    }
}
