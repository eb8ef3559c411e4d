/*
 * Drives the in-scene cart interception panel: remaining attempts, a countdown, the cart's
 * progress along its route and a reward preview. While it is enabled it listens to the dart
 * manager for attempt info and cart position, and it polls the cart position every 500 frames. The
 * go button sets the manager's interception AI flag and requests the position with true. The help
 * button toggles the reward preview and rebuilds it only when it becomes visible.
 */
using UnityEngine;
using st.net.NetBase;
using System.Collections.Generic;


public class DartAlongUI : MonoBehaviour
{
    public UISlider carSlider;
    public UITimer timer;
    public UILabel rewardNum;
    public GameObject goToBtn;

    #region 奖励预览
    public UIButton helpBtn;
    public GameObject closeHelpBtn;
    public GameObject desGo;
    public UIGrid rewardGird;
    List<ItemUI> dartReward = new List<ItemUI>();
    #endregion

    pt_escort_car_info_d288 curDartData;
    void Awake()
    {
        if (this.goToBtn != null)
        {
            UIEventListener.Get(this.goToBtn).onClick = OnClickGoToBtn;
        }
        if (this.helpBtn != null)
        {
            UIEventListener.Get(this.helpBtn.gameObject).onClick = OnClickHelpBtn;
        }
        if (this.closeHelpBtn != null)
        {
            UIEventListener.Get(this.closeHelpBtn).onClick = delegate(GameObject a)
                {
                    if (this.desGo != null)
                    {
                        this.desGo.SetActive(false);
                    }
                };
        }
    }

    void OnEnable()
    {
        GameCenter.dartMng.OnGetDartCarAlongInfoEvent += this.RereshDartAlongUI;
        GameCenter.dartMng.OnGetDartPosEvent += RefreshDartSlider;
    }

    void OnDisable()
    {
        GameCenter.dartMng.OnGetDartCarAlongInfoEvent -= this.RereshDartAlongUI;
        GameCenter.dartMng.OnGetDartPosEvent -= RefreshDartSlider;
    }

    public void RereshDartAlongUI()
    {
        // Hiding the panel also runs OnDisable, which drops both subscriptions. Once the attempt
        // count or the timer hides it, the panel gets no more updates until it is enabled again.
        curDartData = GameCenter.dartMng.dartCarAlongInfo;
        if (curDartData != null)
        {
            // With num at 3 or more the panel hides. The remaining text counts down from 3, so num
            // 1 gives "2/3".
            this.gameObject.SetActive(!(curDartData.num >= 3));
            if (this.timer != null)
            {
                timer.StartIntervalTimer((int)curDartData.time);
                // Replaces any earlier timeout handler, so only the latest countdown hides the
                // panel.
                timer.onTimeOut = delegate(GameObject a)
                {
                    this.gameObject.SetActive(false);
                };
            }
            if (rewardNum != null)
            {
                rewardNum.text = (3u - curDartData.num) + "/3";
            }
            
            RefreshDartSlider(curDartData.x);
        }
 
    }

    private void RefreshDartSlider(float _pointIndex)
    {
        // The position index is divided by 21 to get the slider fraction; point 7 gives about 0.33
        // and point 21 fills the bar.
        float value = ((float)_pointIndex) / 21;
        if (this.carSlider != null)
        {
            this.carSlider.value = value;
        }
    }

    private void OnClickGoToBtn(GameObject _go)
    {
        GameCenter.dartMng.IsStartAlongDartAI = true;
        GameCenter.dartMng.C2S_ReqDartPos(true);
    }

    void Update()
    {
         // Polls the cart position every 500 frames with false, unlike the go button's request,
         // which passes true.
         if (Time.frameCount % 500 == 0)
         {
             GameCenter.dartMng.C2S_ReqDartPos(false);
         }  

    }

    #region 设置奖励预览
    private void OnClickHelpBtn(GameObject _go)
    {
        if (this.desGo != null)
        {
            // Toggles the preview. The reward list is rebuilt only when this toggle leaves the
            // preview visible.
            this.desGo.SetActive(!this.desGo.activeSelf);
        }
        if (this.desGo != null && this.desGo.activeSelf)
        {
            RefreshDartReward();
        }
    }

    //奖励刷新
    private void RefreshDartReward()
    {
        for(int i = 0;i < dartReward.Count;i++)
        {
            if (dartReward[i] != null)
            {
                dartReward[i].gameObject.SetActive(false);
            }
        }
        List<DropContentRef> listRef = ConfigMng.Instance.GetDropItemListByDropId(111);
        List<DropContentRef> curList = null;
        if (listRef != null)
        {
            // An entry is kept when the first entry in its profession list equals the player's
            // profession or is 0; entries with an empty profession list are excluded.
            curList = listRef.FindAll(temp => temp.profNeededList.Count > 0 && (temp.profNeededList[0] == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || temp.profNeededList[0] == 0));
        }
        if (curList != null)
        {
            for (int i = 0; i < curList.Count; i++)
            {
                if (this.dartReward.Count <= i)
                {
                    ItemUI temp = GameCenter.spawner.SpawnItemUI(this.rewardGird.transform, Vector3.zero, Vector3.one, true);
                    this.dartReward.Add(temp);
                }
                this.dartReward[i].gameObject.SetActive(true);
                this.dartReward[i].FillInfo(new EquipmentInfo(curList[i].rewardItemId, curList[i].rewardNum, EquipmentBelongTo.PREVIEW));
            }
            if (rewardGird != null)
            {
                rewardGird.Reposition();
            }
        }
    }
    #endregion
    private void OnDestroy()
    {
        for (int i = 0; i < this.dartReward.Count; i++)
        {
            if (this.dartReward[i] != null)
            {
                GameCenter.spawner.DespawnItemUI(this.dartReward[i]);
            }
        }
        this.dartReward.Clear();
    }

}
