/*
 * Draws one daily activity row from a task group config. It takes live progress from the treasure
 * book activity with the matching ID, and its button runs that activity's action.
 */
using UnityEngine;

public class DailyTaskUI : MonoBehaviour {

    public UISprite icon;

    public UILabel nameLab;

    public UISlider slider;

    public UILabel times;

    public GameObject goBtn;

    public GameObject finishObj;

    public void SetData(TaskgroupRef refData)
    {
        if (icon != null)
        {
            icon.spriteName = refData.icon;
        }

        if (nameLab != null)
        {
            nameLab.text = refData.name;
        }

        // Matches on the config's actId. If no activity has that ID, only the icon and name are
        // set, and the slider, count and button keep whatever they held before.
        ActivityEveryDaysData curActivity =
            GameCenter.treasureBookMng.CurActivityEveryDaysInfo.ActivityEveryDaysDataList.Find(temp => temp.ID == refData.actId);

        if (curActivity != null)
        {
            if (slider != null)
            {
                slider.value = curActivity.ActoinNumSlider;
            }
            if (times != null)
            {
                times.text = curActivity.ActoinNumTest;
            }

            // A finished activity swaps the progress slider for the finished marker; any other
            // state shows the slider and hides the marker.
            if (curActivity.CurState == ActivityEveryDaysData.State.Finish)
            {
                if (slider != null)
                {
                    slider.gameObject.SetActive(false);
                }

                if (finishObj != null)
                {
                    finishObj.SetActive(true);
                }
            }
            else
            {
                if (slider != null)
                {
                    slider.gameObject.SetActive(true);
                }

                if (finishObj != null)
                {
                    finishObj.SetActive(false);
                }
            }

            if (goBtn != null)
            {
                // The handler captures the activity found in this call and is replaced on each
                // SetData, so it always acts on the latest match.
                UIEventListener.Get(goBtn).onClick = delegate(GameObject x)
                {
                    curActivity.Action();
                    
                };
            }
        }
    }
}
