/*
 * Shows one seven-day reward slot. It tints the icon and toggles the effect and the collected
 * marker from the reward state. It then wires a click callback whose listener parameter is the
 * reward info.
 */
using UnityEngine;

public class NewSevenItem : MonoBehaviour
{
    public GameObject newSevenItemObj;
    public UISprite icon;
    public GameObject haveGot;
    public GameObject effectObj;

    private void Awake()
    {

    }

    public void SetData(SevenDaysRewardInfo _info, UIEventListener.VoidDelegate _callback)
    {
        if (_info != null)
        {
            // CanGet shows the icon at full color with the effect on. IsGoted dims the icon and
            // turns the effect off. CannotGet keeps full color without the effect. Any other state
            // leaves both as they were.
            if (_info.rewardState == RewardState.CanGet)
            {
                if (icon != null)
                {
                    icon.color = new Color(1, 1, 1, 1);
                }

                if (effectObj != null)
				{
					effectObj.SetActive(true);
				}
            }
            else if (_info.rewardState == RewardState.IsGoted)
            {  
                if (icon != null)
                {
                    icon.color = new Color(0.2217f, 0.2217f, 0.2217f, 1f);
                }

                if (effectObj != null)
                {
                    effectObj.SetActive(false);
                }
            }
            else if (_info.rewardState == RewardState.CannotGet)
            {
                if (icon != null)
                {
                    icon.color = new Color(1, 1, 1, 1);
                }


                if (effectObj != null)
                {
                    effectObj.SetActive(false);
                }
            }
            if (haveGot != null)
            {
                // The collected marker is visible only in the IsGoted state.
                haveGot.SetActive(_info.rewardState == RewardState.IsGoted);
            }
        }
        else
        {
            Debug.LogError("7日登陆奖励数据为空");
        }

        // Removing and then adding the same delegate keeps it registered once across repeated
        // SetData calls.
        UIEventListener.Get(newSevenItemObj).onClick -= _callback;
        UIEventListener.Get(newSevenItemObj).onClick += _callback;
        // The handler reads the reward info from this parameter; it is set even when _info is
        // null.
        UIEventListener.Get(newSevenItemObj).parameter = _info; 
    }
}
