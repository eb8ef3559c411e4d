/*
 * Shows a limited-gift entry. Start formats the charge config amount as hundredths: 1250 shows
 * 12.50, 1205 shows 12.05 and 1200 shows 12. A RechargeDict entry for the gift overrides this with
 * its first |-separated field. While LimitNum is above zero, the box sprites turn gray, the gray
 * background replaces the normal one, and Open refuses to show the recharge panel.
 */
using UnityEngine;

public class LimitGiftUI : MonoBehaviour
{
    public GameObject openRechargeBtn;
    public GameObject recharge;
    public GameObject closeBtn;
    public UILabel rmb;
    public UITexture bg;
    public UITexture bgGray;

    public UISpriteEx boxCase;
    public UISpriteEx boxText;
    void Awake()
    {
        if (openRechargeBtn != null) 
        {
            UIEventListener.Get(openRechargeBtn).onClick = Open;
        }
        if (closeBtn != null) 
        {
            UIEventListener.Get(closeBtn).onClick = Close;
        }
    }

    void Start()
    {
        if (rmb != null)
        {
            string rmbStr = string.Empty;
            int rmbInt = ConfigMng.Instance.GetChargeRef(GameCenter.rechargeMng.limitGiftId).chargeAmount;
            if (rmbInt % 100 == 0)
            {
                rmbStr = (rmbInt / 100).ToString();
            }
            else if (rmbInt % 100 >= 10)
            {
                rmbStr = (rmbInt / 100) + "." + (rmbInt % 100);
            }
            else
            {
                rmbStr = (rmbInt / 100) + ".0" + (rmbInt % 100);
            }

            // Split always returns at least one element, so info[0] exists whenever the key is
            // present.
            if (GameCenter.RechargeDict.ContainsKey(GameCenter.rechargeMng.limitGiftId))
            {
                string[] info = GameCenter.RechargeDict[GameCenter.rechargeMng.limitGiftId].Split('|');
                if (info.Length >= 1)
                {
                    rmbStr = info[0];
                }
            }
            rmb.text = rmbStr;
        }
    }

    void OnEnable()
    {
        // Reapplies the gray or normal look each time the object becomes active.
        IsOpenRecharge();
    }

    private void Open(GameObject _obj)
    {
        if (GameCenter.rechargeMng.LimitNum > 0)
        {
            return;
        }

        if (recharge != null)
        {
            recharge.SetActive(true);
        }
    }

    private void Close(GameObject _obj)
    {
        if (recharge != null)
        {
            recharge.SetActive(false);
        }
        // Reapplies the look after closing, in case LimitNum changed while the panel was open.
        IsOpenRecharge();
    }

    private void IsOpenRecharge()
    {
        if (GameCenter.rechargeMng.LimitNum > 0)
        {
            if (boxCase != null)
                boxCase.CurMaterialType = UISpriteEx.MaterialType.Gray;
            if (boxText != null)
                boxText.CurMaterialType = UISpriteEx.MaterialType.Gray;

            if (bg != null)
            {
                bg.gameObject.SetActive(false);
            }
            if (bgGray != null)
            {
                bgGray.gameObject.SetActive(true);
            }

        }
        else
        {
            if(boxCase != null)
                boxCase.CurMaterialType = UISpriteEx.MaterialType.normal;
            if(boxText != null)
                boxText.CurMaterialType = UISpriteEx.MaterialType.normal;
            if (bg != null)
            {
                bg.gameObject.SetActive(true);
            }
            if (bgGray != null)
            {
                bgGray.gameObject.SetActive(false);
            }

        }
    }
}
