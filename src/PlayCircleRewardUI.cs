/*
 * Shows one wheel reward cell. Setting CurRef stores the config row and immediately activates one
 * reward object, chosen by whether its item field is positive, negative or zero.
 */
using UnityEngine;

//翻牌奖励控制脚本
public class PlayCircleRewardUI : MonoBehaviour
{
    //0物品  1银币  2次数
    public GameObject[] rewardObj;

    protected NewBigLuckWheelRef curRef;

    public NewBigLuckWheelRef CurRef
    {
        get
        {
            return curRef;
        }
        set
        {
            curRef = value;
            Refresh();
        }
    }

    private void Refresh()
    {
        if (CurRef == null)
        {
            Debug.LogError("CurRef为空");
            return;
        }
        //如果物品号＞0
        if (CurRef.item > 0)
        {
            SetRewardObj(0);
            if (rewardObj[0].GetComponent<ItemUI>() != null)
            {
                rewardObj[0].GetComponent<ItemUI>().FillInfo(new EquipmentInfo(CurRef.item, (int)CurRef.itemNum,EquipmentBelongTo.PREVIEW));
            }
        }
        else if (CurRef.item < 0)
        {
            // A negative item shows itemNum as a percentage in slot 2; for example, an itemNum of
            // 0.25 shows "25%".
            SetRewardObj(2);
            if (rewardObj[2].GetComponent<UILabel>() != null)
            { 
                rewardObj[2].GetComponent<UILabel>().text = CurRef.itemNum * 100f + "%";
            }
        }
        else if (CurRef.item == 0)
        {
            // A zero item only activates slot 1 and sets no text.
            SetRewardObj(1);
        }
    }

    /// <summary>
    /// Only the selected index stays active and every other slot is deactivated. Null slots are
    /// skipped.
    /// </summary>
    protected void SetRewardObj(int _select)
    {
        for (int i = 0; i < rewardObj.Length; i++)
        {
            if (rewardObj[i] != null)
            {
                rewardObj[i].SetActive( i == _select);
            }
        }
    }
}
