/*
 * One of three level slots around the current tower, showing the level's name, its gs value, and
 * whether it is cleared, current or still ahead. UpdateData picks the slot's entry from its index
 * and the current config entry.
 */
using UnityEngine;

public class BoxingClubLevel : MonoBehaviour
{
    public GameObject unFinishedObj;
    public GameObject finishObj;
    public GameObject onGoingObj;

    public UILabel levelNumLabel;
    public UILabel onGoingGSLabel;
    public UILabel unFinishedGSLabel;

    private int STAY_LEVEL = 1;
    private int MaxLevel = 100;
    void Start()
    {

    }

    public void UpdateData(int index)
    {
        // The last-level check below compares against the config table's entry count.
        MaxLevel = ConfigMng.Instance.GetBoxingClubRefTable().Count;
        BoxingClubRef _curDefault = GameCenter.boxingClubMng.CurBoxClubRef;
        if (_curDefault == null)
            return;

        int _entry = 0;
        // For index 0, 1 and 2: a current id of 1 or 2 shows entries 1, 2, 3; the last id (for
        // example 100 with MaxLevel 100) shows 98, 99, 100; otherwise the slots show id-1, id,
        // id+1, so 7 gives 6, 7, 8.
        if(_curDefault.id <= STAY_LEVEL + 1) _entry= index + 1;
        else if(_curDefault.id > MaxLevel - STAY_LEVEL) _entry = _curDefault.id - (2 - index);
        else if (index < STAY_LEVEL) _entry = _curDefault.id - STAY_LEVEL;
        else if (index == STAY_LEVEL) _entry = _curDefault.id;
        else if (index > STAY_LEVEL) _entry = _curDefault.id + STAY_LEVEL;
        
        BoxingClubRef _cfg = ConfigMng.Instance.GetBoxingClubRef(_entry);
        if (_cfg != null)
        {
            levelNumLabel.text = _cfg.boxName.ToString();

            if (_cfg.id == _curDefault.id)
            {
                // CurrentTower is the server's current tower plus one, so the current entry counts
                // as cleared once its id is below that. Otherwise it is marked ongoing and shows
                // its gs value.
                if (_cfg.id < GameCenter.boxingClubMng.BoxClubInfo.CurrentTower)
                    UpdateLevelState(_cfg, LevelState.Finish);
                else
                {
                    onGoingGSLabel.text = _cfg.gs.ToString();
                    UpdateLevelState(_cfg, LevelState.OnGoing);
                }
            }
            else if (_cfg.id > _curDefault.id)
            {
                unFinishedGSLabel.text = _cfg.gs.ToString();
                UpdateLevelState(_cfg, LevelState.UnFinished);
            }
            else
                UpdateLevelState(_cfg, LevelState.Finish);
        }
    }

    private void UpdateLevelState(BoxingClubRef _cfg,LevelState _state)
    {
        // Exactly one of the three state objects is active afterwards.
        if (_state == LevelState.Finish)
        {
            unFinishedObj.SetActive(false);
            finishObj.SetActive(true);
            onGoingObj.SetActive(false);
        }
        else if (_state == LevelState.OnGoing)
        {
            unFinishedObj.SetActive(false);
            finishObj.SetActive(false);
            onGoingObj.SetActive(true);
        }
        else if (_state == LevelState.UnFinished)
        {
            unFinishedObj.SetActive(true);
            finishObj.SetActive(false);
            onGoingObj.SetActive(false);
        }
    }
    private enum LevelState
    {
        UnFinished,
        Finish,
        OnGoing,
    }
}
