/*
 * Shows the current ring and its ghost: icon, name, level and experience with progress bars, read
 * from the ring manager and the config tables. It refreshes on enable and again on each
 * OnGetGhostData event until disabled. When a refresh finds the ring level higher than the one
 * shown before, it posts client message 1034 with the ring name and new level.
 */
using UnityEngine;

public class RingDungeon : MonoBehaviour 
{
    public UISprite ringSp;
    public UILabel ringLev;
    public UILabel ringExp;
    public UILabel ringName;
    public UISlider ringExpSlider;

     
    public UISprite ringSoulSp;
    public UILabel ringSoulLev;
    public UILabel ringSoulExp;
    public UISlider ringSoulSlider;

    /// <summary>
    /// Ring level seen at the last refresh; 0 means nothing has been shown yet, so no level-up
    /// message is sent on the first refresh.
    /// </summary>
    int curRinglev = 0;

    void OnEnable()
    {
        RefreshRingDungeon();
        GameCenter.ringsMng.OnGetGhostData += RefreshRingDungeon;
    }

    void OnDisable()
    {
        GameCenter.ringsMng.OnGetGhostData -= RefreshRingDungeon;
    }

    void RefreshRingDungeon()
    {
        RingConfigRef ringRef = ConfigMng.Instance.GetRingRef(GameCenter.ringsMng.curRingID);

        if (ringRef != null)
        {
            if (ringSp != null)
            {
                ringSp.spriteName = ringRef.icon;
            }
            if (ringSoulSp != null)
            {
                ringSoulSp.spriteName = ringRef.ghosticon;
            }
            if (ringName != null)
            {
                ringName.text = ringRef.name;
            }
        }

        RingLevelRef levRef = ConfigMng.Instance.GetRingLevelRef(GameCenter.ringsMng.curRingLev);
        RingGhostRef ghostRef = ConfigMng.Instance.GetRingGhostRef(GameCenter.ringsMng.curGhostLev);

        if (ringLev != null)
        {
            ringLev.text = GameCenter.ringsMng.curRingLev.ToString();
        }

        if (ringExp != null)
        {
            // Without a level config, 100 is used as the required experience; for example 40
            // experience shows "40/100" and a bar value of 0.4.
            ringExp.text = GameCenter.ringsMng.curRingExp + "/" + (levRef != null ? levRef.exp : 100);
        }

        if (ringExpSlider != null)
        {
            ringExpSlider.value = (float)GameCenter.ringsMng.curRingExp / (levRef != null ? (float)levRef.exp : 100);
        }

        if (ringSoulLev != null)
        {
            ringSoulLev.text = GameCenter.ringsMng.curGhostLev.ToString();
        }

        if (ringSoulExp != null)
        {
            ringSoulExp.text = GameCenter.ringsMng.curGhostExp + "/" + (ghostRef != null ? ghostRef.exp : 100);
        }

        if (ringSoulSlider != null)
        {
            ringSoulSlider.value = (float)GameCenter.ringsMng.curGhostExp / (ghostRef != null ? (float)ghostRef.exp : 100);
        }


        // Example: shown level 3, manager now reports 4, so message 1034 gets the ring name and
        // "4"; a first refresh from 0 posts nothing.
        if (curRinglev != 0 && curRinglev < GameCenter.ringsMng.curRingLev)
        {
            string ringName = ringRef != null ? ringRef.name : string.Empty;
            GameCenter.messageMng.AddClientMsg(1034, new string[] { ringName, GameCenter.ringsMng.curRingLev.ToString() });
        }

        curRinglev = GameCenter.ringsMng.curRingLev;
    }

}
