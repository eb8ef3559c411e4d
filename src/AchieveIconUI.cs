/*
 * Fills a fixed set of attribute labels with the properties of the current achievement level when
 * type is 0, or of the next level for any other type. It refreshes on enable and on each
 * GetAchieveTotalDatEvent while enabled. With no info, every label is reset to its null state.
 */
using UnityEngine;
public class AchieveIconUI : MonoBehaviour
{
    public int type;
    public AchieveAtrriLabel[] label;
    public AchieveTotalInfo CurInfo
    {
        get
        {
            // For type 0, a current total without a level ref counts as no info.
            if( type == 0 )
            {
                if( GameCenter.achievementMng.CurAchieveTotalInfo == null ) return null;
                return GameCenter.achievementMng.CurAchieveTotalInfo.curAchieveLevelRef == null ? null : GameCenter.achievementMng.CurAchieveTotalInfo;
            }
            else
            {
                return GameCenter.achievementMng.NexturAchieveTotalInfo;
            }
        }
    }

    void Awake()
    {
    }

    void OnEnable()
    {
        Refresh();
        GameCenter.achievementMng.GetAchieveTotalDatEvent += Refresh;
    }
    void OnDisable()
    {
        GameCenter.achievementMng.GetAchieveTotalDatEvent -= Refresh;
    }
    private void Init( bool _isHide )
    {

    }
    private void Refresh()
    {
        if( CurInfo == null )
        {
            for( int i = 0; i < label.Length; i++ )
            {
                label[i].Refresh( null );
            }
            return;
        }
        // Each property fills one label, so label needs at least as many entries as achieveProp;
        // labels past the property count keep their previous text.
        for( int i = 0; i < CurInfo.curAchieveLevelRef.achieveProp.Count; i++ )
        {
            label[i].Refresh( CurInfo.curAchieveLevelRef.achieveProp[i] );
        }
    }
}
