/*
 * Popup describing offline hang-up rewards for the player's level, with shortcut buttons to the
 * mall, online rewards and trials. Each enable refreshes the reward labels from the PlayerExpRef
 * for the current level and shows the remaining hang-up time. The hang-up button uses item 70001
 * from the bag, or opens quick buy if none is held. Each shortcut hides the popup after switching
 * UI.
 */
using UnityEngine;

public class HangUpWnd : MonoBehaviour
{


    public UILabel offlineExp;
    public UILabel purpleEquipLabel;
    public UILabel blueEquipLabel;
    public UILabel orangeEquipLabel;
    public GameObject hangupBtn;
    public UILabel remindtime;

    public GameObject closeBG;

    public GameObject ShopButton;
    public GameObject OnlineRewardButton;
    public GameObject TrialButton;

    private void Awake()
    {
        if (hangupBtn != null)
            UIEventListener.Get(hangupBtn.gameObject).onClick += OnClickHangUp;

        if (closeBG != null)
            UIEventListener.Get(closeBG).onClick = (obj) =>
                {
                    gameObject.SetActive(false);
                };

        if (ShopButton != null)
            UIEventListener.Get(ShopButton.gameObject).onClick = (obj) =>
                {
                    GameCenter.mainPlayerMng.mallMng.CurMallType = MallType.COMMON;
                    GameCenter.uIMng.SwitchToUI(GUIType.MALL);
                    gameObject.SetActive(false);
                };
        if (OnlineRewardButton != null)
            UIEventListener.Get(OnlineRewardButton.gameObject).onClick = (obj) =>
                {
                    GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.OnlineReward;
                    GameCenter.uIMng.SwitchToUI(GUIType.ONLINEREWARD);
                    gameObject.SetActive(false);
                };
        if (TrialButton != null)
            UIEventListener.Get(TrialButton.gameObject).onClick = (obj) =>
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.TRIALS);
                    gameObject.SetActive(false);
                };
    }

	private void OnEnable() {
        RefreshLabel();
        if (TrialButton != null)
        {
            // The trials shortcut is shown only when the Dragon function is open.
            TrialButton.gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Dragon));
        }
        SetTime();
	}

    private void RefreshLabel()
    {
        PlayerExpRef playerExpRef = ConfigMng.Instance.GetPlayerExpRef(GameCenter.mainPlayerMng.MainPlayerInfo.Level);
        if (playerExpRef == null)
        {
            Debug.LogError("Method----->RefreshLabel:playerExpRef is null");
            return;
        }

        if (offlineExp != null)
            offlineExp.text = (playerExpRef.offlineExpHour * 6).ToString();

        // Exactly three entries are expected, read in order as blue, purple and orange equipment
        // counts; any other count leaves those labels unchanged.
        if (playerExpRef.getItemlist.Count != 3)
        {
            Debug.LogError("Method----->RefreshLabel:the count of getItemlist is invalid");
            return;
        }

        if (blueEquipLabel != null)
            blueEquipLabel.text = playerExpRef.getItemlist[0].num.ToString();

        if (purpleEquipLabel != null)
            purpleEquipLabel.text = playerExpRef.getItemlist[1].num.ToString();

        if (orangeEquipLabel != null)
            orangeEquipLabel.text = playerExpRef.getItemlist[2].num.ToString();
    }

    private void SetTime()
    {
        // JiFenDian is treated as minutes: below 60 it is shown as minutes, e.g. 45 gives "45分钟";
        // otherwise as whole hours with the remainder dropped, e.g. 150 gives "2小时".
        int time = GameCenter.curMainPlayer.actorInfo.JiFenDian/ 60;
        if (time == 0)
        {
            remindtime.text = GameCenter.curMainPlayer.actorInfo.JiFenDian.ToString() + "分钟";
        }
        else
        {
            remindtime.text = time + "小时";
        }
       
    }

    public void OnClickHangUp(GameObject _obj)
    {
        // Preview info passed to the quick-buy dialog when the player holds none of the item.
        EquipmentInfo equipInfo = new EquipmentInfo(70001, 1, EquipmentBelongTo.PREVIEW);
        int Num = GameCenter.inventoryMng.GetNumberByID(70001);//判断是否道具充足

        //道具不足，显示购买界面
        if (Num < 1)
        {
            // The callback is empty, so nothing further happens here after buying; the player must
            // click again to use the item.
            GameCenter.messageMng.OpenQuickBuyUI(equipInfo, () =>
                {
                });
            return;
        }
        else
        {
            // With at least one in stock, the actual bag item is fetched so the use request refers
            // to it; if it cannot be found, the failure is only logged.
            EquipmentInfo temp = GameCenter.inventoryMng.GetInfoByType(70001);
            if (temp != null)
            {
                GameCenter.inventoryMng.C2S_UseItem(temp);
            }
            else
            {
                Debug.Log("从背包中获取挂机卡物品信息失败！！！");
            }
        }

    }
}
