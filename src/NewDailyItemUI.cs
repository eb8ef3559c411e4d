/*
 * Fills one cell of the daily sign-in calendar. SetInfo shows the day's reward item, an optional
 * VIP badge and the day number. It then picks one display state by comparing the cell's day id
 * with the manager's CurSignDay, CurDayState and today's day of month. It also wires the sign and
 * make-up buttons, and both send the same sign request.
 */
using UnityEngine;

public class NewDailyItemUI : MonoBehaviour 
{
    public ItemUI item;

    public GameObject vipGo;
    public UILabel vip;
    public UILabel vipNum;

    public UIButton signBtn;
    public GameObject cantReachDay;
    public UIButton replenishSignBtn;
    public GameObject haveGet;
    public GameObject canGetReplenSign;
    public UILabel curDay;
    public GameObject curChoose;

	/// <summary>
	/// A null row returns at once and leaves the cell showing whatever it held before.
	/// </summary>
	public void SetInfo(SignsRef _data)
    {
        if (_data == null)
            return;

        // The reward is shown as a preview item built from the row's item id and count.
        EquipmentInfo tmpEInfo = new EquipmentInfo((int)_data.signItemID,(int)_data.signItemNum, EquipmentBelongTo.PREVIEW);
        if (item != null && tmpEInfo != null)
            item.FillInfo(tmpEInfo);

		// The badge appears only when vipLev is above 0. Example: vipLev 3 and timesNum 2 show
		// "V3" and "2".
		if(vipGo != null)
			vipGo.SetActive(_data.vipLev > 0);
        if (_data.vipLev > 0)
        {
            if (vip != null)
            {
                vip.text = "V" + _data.vipLev;
            }
            if (vipNum != null)
            {
                vipNum.text = _data.timesNum.ToString();
            }
        }

        if (curDay != null)
        {
            curDay.text = _data.id.ToString();
        }

        // cantReachDay and canGetReplenSign are cleared first because only some branches switch
        // them on. The other objects are set in every branch.
        int signDay = GameCenter.newDailySignMng.CurSignDay;
        if (cantReachDay != null)
        {
            cantReachDay.SetActive(false);
        }
        if (canGetReplenSign != null)
        {
            canGetReplenSign.SetActive(false);
        }
        // This is the sign day. State 0 shows the sign button and the highlight; state 1 shows it
        // as claimed.
        if (signDay == _data.id)
        {
            if (GameCenter.newDailySignMng.CurDayState == 0)
            {
                if (signBtn != null)
                {
                    signBtn.gameObject.SetActive(true);
                }
                if (replenishSignBtn != null)
                {
                    replenishSignBtn.gameObject.SetActive(false);
                }
                if (haveGet != null)
                {
                    haveGet.SetActive(false);
                }
                if (curChoose != null)
                {
                    curChoose.SetActive(true);
                }
            }
            else
            {
                if (signBtn != null)
                {
                    signBtn.gameObject.SetActive(false);
                }
                if (replenishSignBtn != null)
                {
                    replenishSignBtn.gameObject.SetActive(false);
                }
                if (haveGet != null)
                {
                    haveGet.SetActive(true);
                }
                if (curChoose != null)
                {
                    curChoose.SetActive(false);
                }
            }
        }
        else if (signDay > _data.id)
        {
            if (signBtn != null)
            {
                signBtn.gameObject.SetActive(false);
            }
            if (replenishSignBtn != null)
            {
                replenishSignBtn.gameObject.SetActive(false);
            }
            if (haveGet != null)
            {
                haveGet.SetActive(true);
            }
            if (curChoose != null)
            {
                curChoose.SetActive(false);
            }
        }
        else if (_data.id > GameCenter.newDailySignMng.CurToday)
        {
            if (signBtn != null)
            {
                signBtn.gameObject.SetActive(false);
            }
            if (replenishSignBtn != null)
            {
                replenishSignBtn.gameObject.SetActive(false);
            }
            if (haveGet != null)
            {
                haveGet.SetActive(false);
            }
            if (cantReachDay != null)
            {
                cantReachDay.SetActive(true);
            }
            if (curChoose != null)
            {
                curChoose.SetActive(false);
            }
        }
        else if (_data.id == (signDay + 1) && GameCenter.newDailySignMng.CurDayState == 1)
        {
            if (signBtn != null)
            {
                signBtn.gameObject.SetActive(false);
            }
            if (replenishSignBtn != null)
            {
                replenishSignBtn.gameObject.SetActive(true);
            }
            if (haveGet != null)
            {
                haveGet.SetActive(false);
            }
            if (curChoose != null)
            {
                curChoose.SetActive(true);
            }
            if (canGetReplenSign != null)
            {
                canGetReplenSign.SetActive(false);
            }
        }
        else
        {
            if (signBtn != null)
            {
                signBtn.gameObject.SetActive(false);
            }
            if (replenishSignBtn != null)
            {
                replenishSignBtn.gameObject.SetActive(false);
            }
            if (haveGet != null)
            {
                haveGet.SetActive(false);
            }
            if (curChoose != null)
            {
                curChoose.SetActive(false);
            }
            if (canGetReplenSign != null)
            {
                canGetReplenSign.SetActive(true);
            }
        }
		
        #region 按钮功能
		if(signBtn != null)
		{
            // onClick is assigned rather than added, so calling SetInfo again replaces the handler
            // instead of stacking it.
            UIEventListener.Get(signBtn.gameObject).onClick = delegate(GameObject a)
            {
                GameCenter.newDailySignMng.C2S_GetDailySign();
            };
		}
        if (replenishSignBtn != null)
        {
            UIEventListener.Get(replenishSignBtn.gameObject).onClick = delegate(GameObject a)
            {
                // Asks for confirmation first. On confirm, a balance under 60 diamonds (59, say)
                // opens a second prompt whose confirm switches to the recharge window; 60 or more
                // sends the sign request.
                GameCenter.messageMng.AddClientMsg(123,
                    delegate(object[] tmp)
                    {
                        int diamonds = GameCenter.curMainPlayer.actorInfo.DiamondCount;
                        if (diamonds < 60)
                        {
                            GameCenter.messageMng.AddClientMsg(137,
                                delegate(object[] temp)
                                {
                                    GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
                                },
                                delegate(object[] temp) { return; });
                            return;
                        }
                        GameCenter.newDailySignMng.C2S_GetDailySign();
                    },
                    delegate(object[] tmp) { return; }
                );
            };
        }
        #endregion
    }
}
