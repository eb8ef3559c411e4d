/*
 * Shows the current treasure-search adventure as a tracker entry and sends the player toward it
 * when tapped. Its data is read live from searchTreasureMng.curAdventureInfo, and SetData runs on
 * every enable to choose between a count-only view and a title-plus-description view. A tap waits
 * a tenth of a second, then either opens the treasure window or clears other path-finding targets
 * and starts travel to the point. CreateNew clones this object as a template under a given parent.
 */
using UnityEngine;

public class AdventureSingleUI : MonoBehaviour
{
    #region
    public UILabel title;
    public UILabel des;
    public UILabel noneNum;

    #endregion
    /// <summary>
    /// Not cached: each read goes back to the manager, so the value can change or become null
    /// between calls.
    /// </summary>
    protected  SearchTreasureInfo curInfo
    {
        get { return GameCenter.searchTreasureMng.curAdventureInfo; }
    }

    void Awake()
    {
        UIEventListener.Get(gameObject).onClick = GotoTreaturePoint;
    }

    void OnEnable()
    {
        SetData();
    }

    void OnDisable()
    {

    }
    public void SetData()
    {       
        // With no active adventure only noneNum is shown, and the whole entry hides itself unless
        // the manager reports that a search can be received.
        if (curInfo == null)
        {
            noneNum.text = GameCenter.searchTreasureMng.CurAdventureNum;
            noneNum.gameObject.SetActive(true);
            title.gameObject.SetActive(false);
            if (!GameCenter.searchTreasureMng.IsCanReceiveSearch)
            {
                gameObject.SetActive(false);
            }
        }
        else
        {
            noneNum.gameObject.SetActive(false);          
            title.gameObject.SetActive(true);
            RefreshSearchTreature();
        }           

    }
    public void RefreshSearchTreature()
    {
        // A missing or finished adventure hides the entry instead of showing old text.
        if (curInfo==null || curInfo.isEnd)
        {
            gameObject.SetActive(false);
            return;
        }
       TextReplaceConfigRef textReplaceConfigRef= ConfigMng.Instance.GetTextReplaceConfigRef(1);
        if (textReplaceConfigRef != null)
        {
            // Title is config text id 1 followed by the adventure count; if that config row is
            // missing the title keeps its previous text, while des is still updated.
            title.text = textReplaceConfigRef.textReplace + GameCenter.searchTreasureMng.CurAdventureNum;

        }      
        des.text = curInfo.MapPointDes;     
    }

    
    public void GotoTreaturePoint(GameObject _Obj)
    {
        // Invoke looks the method up by name, so renaming DelayGotoTreaturePoint silently stops
        // the tap from doing anything.
        Invoke("DelayGotoTreaturePoint",0.1f);
    }
    protected void DelayGotoTreaturePoint()
    {
        if (curInfo == null)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.SEARCHTREASURE, GUIType.NONE);
        }
        else
        {
            // The focused task, NPC and boss are cleared before GoToPoint so none of them remains
            // the current target.
            GameCenter.taskMng.CurfocusTask = null;
            PathFindUtility.CurfocusNpc = 0;
            PathFindUtility.CurfocusBoss = 0;
            GameCenter.searchTreasureMng.GoToPoint();
        }
    }

    public AdventureSingleUI CreateNew(Transform _parent)
    {
        GameObject mNewObj = (GameObject)Instantiate(gameObject);
        // Only parent and scale are set; position and rotation come from the clone, and the
        // returned component belongs to the new object.
        mNewObj.transform.parent = _parent;
        mNewObj.transform.localScale = Vector3.one;
        return mNewObj.GetComponent<AdventureSingleUI>();
    }
}
