/*
 * Shows the escort progress panel: carts protected and destroyed, a countdown, and their total
 * capped at 10. While the component is enabled, each progress reward event redraws it. One button
 * opens the description object and the close button hides it.
 */
using UnityEngine;
using st.net.NetBase;


public class DartUI : MonoBehaviour
{
	public UILabel protectedCar;
	public UILabel killDartCar;
    public UITimer timer;
    public GameObject closeBtn;
    public UIButton dartBtn;

    public GameObject desGo;
    public UILabel countLabel;
    public GameObject dartGo;

    void Awake()
    {
        if (this.closeBtn != null)
        {
            UIEventListener.Get(this.closeBtn).onClick = delegate(GameObject a)
                {
                    if (this.desGo != null)
                    {
                        this.desGo.gameObject.SetActive(false);
                    }
                };
        }
        if (this.dartBtn != null)
        {
            UIEventListener.Get(this.dartBtn.gameObject).onClick = OnClickDartBtn;
        }
    }

    void OnEnable()
    {
        // The handler is subscribed only while the component is enabled, so a disabled panel keeps
        // its last values.
        GameCenter.dartMng.OnGetProGressRewardEvent += RefreshDartUI;      
    }

    void OnDisable()
    {
        GameCenter.dartMng.OnGetProGressRewardEvent -= RefreshDartUI;         
    }

    public void RefreshDartUI(pt_escort_info_d27e _data)
    {
       // A null payload leaves every label and the timer unchanged.
       if (_data != null)
       {
           if (this.protectedCar != null)
           {
               this.protectedCar.text = _data.succ_num.ToString();
           }

           if (this.killDartCar != null)
           {
               this.killDartCar.text = _data.destroy_num.ToString();
           }

           if (this.timer != null)
           {
               this.timer.StartIntervalTimer((int)_data.time);
               // On timeout only dartGo is hidden, not this component's own object; the handler
               // replaces any earlier one.
               timer.onTimeOut = delegate(GameObject a)
               {
                   if (this.dartGo != null)
                   {
                       this.dartGo.SetActive(false);
                   }
               };
           }

            
           int count = (int)(_data.succ_num + _data.destroy_num);
           if (this.countLabel != null)
           {
               // The total is protected plus destroyed, shown capped at 10: 4 and 8 give 12, which
               // is shown as "10/10".
               this.countLabel.text = (count > 10 ? 10 : count) + "/10";
           }
       }
    }

    private void OnClickDartBtn(GameObject _go)
    {
        if (this.desGo != null)
        {
            this.desGo.gameObject.SetActive(true);
        }
    }
}
