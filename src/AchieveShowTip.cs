/*
 * Shows the attribute bonuses of the current achievement level in a tip that hides itself when its
 * onclick object is clicked. Each enable binds the click and refreshes. With no current level, the
 * labels are cleared and hidden and NoPropertyBuffer is shown; otherwise one label per property is
 * filled and shown.
 */
using UnityEngine;

public class AchieveShowTip : MonoBehaviour
{
    public AchieveAtrriLabel[] achieveLables;
    public GameObject onclick;
    public GameObject NoPropertyBuffer;
    private void Hide( GameObject _obj )
    {
        this.gameObject.SetActive(false);
    }
    public AchieveTotalInfo CurInfo
    {
        get
        {
            if( GameCenter.achievementMng.CurAchieveTotalInfo == null ) return null;
            return GameCenter.achievementMng.CurAchieveTotalInfo.curAchieveLevelRef == null ? null : GameCenter.achievementMng.CurAchieveTotalInfo;
        }
    }

    void Awake()
    {
    }

    void OnEnable()
    {
        if( GameCenter.achievementMng == null )
        {
            Debug.LogError("成就管理类有问题找刘洋");
            return;
        }
        // The click handler is assigned rather than added, so repeated enables do not stack
        // handlers.
        UIEventListener.Get(onclick.gameObject).onClick = Hide;
        Refresh();
    }
    void OnDisable()
    {
    }
    private void Refresh()
    {
        if( CurInfo == null )
        {
            for( int i = 0; i < achieveLables.Length; i++ )
            {
                achieveLables[i].Refresh( null );
            }
            for( int i = 0; i < achieveLables.Length; i++ )
            {
                achieveLables[i].gameObject.SetActive(false);
            }
            NoPropertyBuffer.SetActive(true);
            return;
        }
        // NoPropertyBuffer is hidden on this path, since the property labels are shown.
        NoPropertyBuffer.SetActive(false);
        // Labels past the property count keep whatever active state they had, and achieveLables
        // needs at least as many entries as there are properties.
        for( int i = 0; i < CurInfo.curAchieveLevelRef.achieveProp.Count; i++ )
        {
            achieveLables[i].Refresh(CurInfo.curAchieveLevelRef.achieveProp[i]);
            achieveLables[i].gameObject.SetActive(true);
            
        }
    }
}
