/*
 * Shows the end screen of a ranked match: win, lose or draw banner, rank label and star slots,
 * with both a timer and a quit button asking to leave the dungeon. Refresh predicts the new score
 * from the stored score and the result, and looks up the old and new rank rows. When the rank
 * label changes in the direction of the result, it first shows the old rank. It then schedules
 * PlayFailEffectOver or PlaySuccessEffectOver one second later to switch to the new one.
 * SkyFinishEffect is a star slot that can switch on its success or fail effect object.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkyFinishEffect:MonoBehaviour
{
    public GameObject effectSuccess;
    public GameObject effectFail;

    /// <summary>
    /// Only turns effects on; a false flag leaves that effect in whatever state it already has.
    /// </summary>
    public void PlaySkyFinshEffect(bool _isSuccess,bool _isFail)
    {
        if(effectSuccess!=null)
        {
            if(_isSuccess)
            {
                effectSuccess.SetActive(_isSuccess);
            }          
        }
        if(effectFail!=null)
        {
            if(_isFail)
            {
                effectFail.SetActive(_isFail);
            }           
        }
    }
}


public class ToppkFinishWnd : GUIBase
{
    #region Member
    public GameObject winGo;
    public GameObject loseGo;
    public GameObject pingGo;

    public UILabel dunWeiLabel;
    public UIButton quitBtn;
    public UITimer timer;
    public List<SkyFinishEffect> typeOneList = new List<SkyFinishEffect>();
    public List<SkyFinishEffect> typeTwoList = new List<SkyFinishEffect>();
    public GameObject typeOne;
    public GameObject typeTwo;
	public GameObject addStageEffect;

    protected TopsscoreRef newRefData;
    protected TopsscoreRef oldRefData;
    private TopsscoreRef curUseData;
    #endregion
    #region Mono

    private void Awake()
    {
        layer = GUIZLayer.NORMALWINDOW;
        mutualExclusion = true;
        if(quitBtn!=null)
        {
            UIEventListener.Get(quitBtn.gameObject).onClick = (GameObject a) =>
             {
                 GameCenter.dungeonMng.C2S_RequestQuitDG();
             };
        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
    #endregion
    #region 接口
    private void Refresh()
    {
        if(timer!=null)
        {
            // When the timer started with 8 runs out, the dungeon quit request is sent as if quit
            // were pressed.
            timer.StartIntervalTimer(8);
            timer.onTimeOut = (GameObject a) =>
            {
                GameCenter.dungeonMng.C2S_RequestQuitDG();
            };
        }
        // 0 shows loseGo, 1 winGo and 2 pingGo; the same codes drive the score change below.
        int result = GameCenter.toppkMng.toppkResult;
		if(loseGo!=null)
		{
			loseGo.SetActive(result == 0);
		}
		if(winGo!=null)
		{
			winGo.SetActive (result == 1);
		}
		if(pingGo!=null)
		{
			pingGo.SetActive (result == 2);
		}
		ToppkData data = GameCenter.toppkMng.toppkData;
        if(data!=null)
        {
            // Checked on the old score; a win at the top stage adds nothing.
            bool isMaxStage = ConfigMng.Instance.IsToppkMaxLev(data.MyScore);
            int newScore = data.MyScore;
            switch (GameCenter.toppkMng.toppkResult)
            {
                case 0:
                    // A loss subtracts 10 only from a positive score; e.g. 40 becomes 30 and 0
                    // stays 0. A win adds 10, e.g. 40 becomes 50.
                    if(newScore>0)
                    {
                        newScore = newScore - 10;
                    }                    
                    break;
                case 1:
                    if (!isMaxStage)
                    {
                        newScore = newScore + 10;
                    }                    
                    break;
                case 2:
                    break;
                default:
                    break;
            }
            newRefData = ConfigMng.Instance.GetToppkRef(newScore);
            oldRefData = ConfigMng.Instance.GetToppkRef(data.MyScore);
            if (newRefData != null&&oldRefData!=null)
            {
                // A rank change means the label differs; sscore tells whether it moved up or down,
                // and an unchanged label means the stars change within one rank.
                bool isAddStar = newRefData.label != oldRefData.label && newRefData.sscore > oldRefData.sscore;
                bool isReduceStar = newRefData.label != oldRefData.label && newRefData.sscore < oldRefData.sscore;
                // On a rank change that matches the result, the old rank is shown first and the
                // delayed callback swaps in the new one; otherwise the new rank is shown at once.
                if((result==0&&isReduceStar)||(result==1&&isAddStar))
                {
                    if(typeOne!=null)
                    {
                        typeOne.SetActive(oldRefData.type == 1);
                    }
                    if(typeTwo!=null)
                    {
                        typeTwo.SetActive(oldRefData.type == 2);
                    }
                    if(dunWeiLabel!=null)
                    {
                        dunWeiLabel.text = oldRefData.label;
                    }
                }else
                {
                    if (typeOne != null)
                    {
                        typeOne.SetActive(newRefData.type == 1);
                    }
                    if (typeTwo != null)
                    {
                        typeTwo.SetActive(newRefData.type == 2);
                    }
                    if (dunWeiLabel != null)
                    {
                        dunWeiLabel.text = newRefData.label;
                    }
                }
                List<SkyFinishEffect> currentList = new List<SkyFinishEffect>();
                // typeOne is read without a null check to pick the star list of the visible rank
                // type.
                if(typeOne.activeSelf)
                {
                    currentList = typeOneList;
                }else
                {
                    currentList = typeTwoList;
                }

                for (int i = 0; i < currentList.Count; i++)
                {
                    if(currentList[i]!=null)
                    {
                        // Used only when the label is unchanged: a win shows the old star count
                        // and a loss the new one, leaving the changed star to the effect.
                        if(result==1) //胜利
                        {
                            curUseData = oldRefData;
                        }else //失败
                        {
                            curUseData = newRefData;
                        }
                        if(isAddStar)
                        {
                            currentList[i].gameObject.SetActive(true);
                        }else if(isReduceStar)
                        {
                            currentList[i].gameObject.SetActive(false);
                        }else
                        {
                            currentList[i].gameObject.SetActive(curUseData.star >= i + 1);
                        }                 
                        // Star effects play within the same rank and below the top stage. E.g. a
                        // win from 2 to 3 stars lights slots 0 and 1, and slot 2 gets the success
                        // effect. A loss from 3 to 2 lights slots 0 and 1, and slot 2 gets the
                        // fail effect.
                        if (!isMaxStage && !isAddStar)
                        {
                            bool isSuccessEffectShow = GameCenter.toppkMng.toppkResult == 1 && newRefData.star == i + 1;
                            bool isFailEffectShow = GameCenter.toppkMng.toppkResult == 0 && oldRefData.star == i + 1;
                            currentList[i].PlaySkyFinshEffect(isSuccessEffectShow, isFailEffectShow);
                        }
                    }
                }
                // CancelInvoke before Invoke so a repeated Refresh does not queue two switches.
                if(isReduceStar)
                {
                    CancelInvoke("PlayFailEffectOver");
                    Invoke("PlayFailEffectOver", 1f);
                }

                if (isAddStar)
                {
					if(addStageEffect!=null)
					{
						addStageEffect.SetActive(true);
					}					
                    CancelInvoke("PlaySuccessEffectOver");
                    Invoke("PlaySuccessEffectOver", 1f);
                }
            }
        }
    }
    /// <summary>
    /// One second after a rank drop, switches label, type and star slots to the new rank's star
    /// count.
    /// </summary>
    private void PlayFailEffectOver()
    {
        if (dunWeiLabel != null)
        {
            dunWeiLabel.text = newRefData.label;
        }
        if (typeOne != null)
        {
            typeOne.SetActive(newRefData.type == 1);
        }
        if (typeTwo != null)
        {
            typeTwo.SetActive(newRefData.type == 2);
        }
        List<SkyFinishEffect> currentList = new List<SkyFinishEffect>();
        if (typeOne.activeSelf)
        {
            currentList = typeOneList;
        }
        else
        {
            currentList = typeTwoList;
        }

        for (int i = 0; i < currentList.Count; i++)
        {
            if(currentList[i]!=null)
            {
                currentList[i].gameObject.SetActive(newRefData.star>=i+1);
            }
        }
    }
    /// <summary>
    /// One second after a rank rise, switches label and type to the new rank, hides every star slot
    /// and plays the success effect on slot 0.
    /// </summary>
    private void PlaySuccessEffectOver()
    {
        if (dunWeiLabel != null)
        {
            dunWeiLabel.text = newRefData.label;
        }
        if (typeOne != null)
        {
            typeOne.SetActive(newRefData.type == 1);
        }
        if (typeTwo != null)
        {
            typeTwo.SetActive(newRefData.type == 2);
        }
        List<SkyFinishEffect> currentList = new List<SkyFinishEffect>();
        if (typeOne.activeSelf)
        {
            currentList = typeOneList;
        }
        else
        {
            currentList = typeTwoList;
        }

        for (int i = 0; i < currentList.Count; i++)
        {
            if(currentList[i]!=null)
            {
                currentList[i].gameObject.SetActive(false);
                currentList[0].PlaySkyFinshEffect(true, false);
            }
        }
    }
    #endregion
}
