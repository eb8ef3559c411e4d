/*
 * One row of a point-allocation panel. FillAttribute loads the attribute, its committed points and
 * its cap. The plus and minus buttons then change a pending count, addTimes, which is shown as
 * "+n" in mockValue, and each change is reported through GameCenter.peakLevelMng.OnPointUpdate.
 * EnsureAddPeak sends the pending count with the attribute id. FillAttribute must run before the
 * click handlers, because they clamp against maxPoint and nowPoint, which it sets.
 */
using UnityEngine;
public class PeakSingle:MonoBehaviour{
    public UILabel tagName;//名字
    public UILabel addValue;//投值
    public UILabel tagNum;//属性值
    public UILabel mockValue;

    public GameObject addPoint;//加点按钮
    public GameObject minusPoint;//减点按钮
    public int addTimes;//增量值

    public int maxPoint;//可以投的总点数
    public int nowPoint;//当前已加分
    private AttributeTypeRef curTag;//当前的属性

    void Awake()
    {
        if (null != addPoint)
        {
            UIEventListener.Get(addPoint).onClick = AddPeakPoint;
        }

        if (null != minusPoint)
        {
            UIEventListener.Get(minusPoint).onClick = MinusPoint;
        }
    }

    /// <summary>
    /// 填充属性的数据
    /// </summary>
    public void FillAttribute(AttributeTypeRef tag, int value, int sumValue, bool enough, UIEventListener.VoidDelegate callback)
    {
        maxPoint = sumValue;
        nowPoint = value;
        curTag = tag;
        addTimes = 0;

        if (null != mockValue) { mockValue.text = string.Empty; }
        if (null != tagName) { tagName.text = curTag.stats; }//名字
        // Shows weight times committed points; for example, weight 5 and value 3 display "15".
        if (null != tagNum) { tagNum.text = (curTag.weight * value).ToString(); }//属性值
        if (null != addValue) { addValue.text = value.ToString() + "/" + sumValue.ToString(); }//投值

        // Both buttons are visible only while the committed points are below the cap and the
        // caller passes enough as true.
        addPoint.SetActive(value < sumValue && enough);
        minusPoint.SetActive(value < sumValue && enough);

        // Removing before adding keeps the callback from stacking on the AddPeakPoint handler from
        // Awake when FillAttribute runs again for the same row.
        UIEventListener.Get(addPoint).onClick -= callback;
        UIEventListener.Get(addPoint).onClick += callback;
    }

    //加號 通知事件派發監聽
    public void AddPeakPoint(GameObject obj)
    {
        if (GameCenter.peakLevelMng.IsHavePoint)
        {
            addTimes++;
            // Clamps to the remaining room. With max 10 and now 8, a third click raises addTimes
            // to 3, it is clamped back to 2, and OnPointUpdate is not called, so only real
            // increases are reported.
            if (addTimes > (maxPoint - nowPoint))
            {
                addTimes = maxPoint - nowPoint;
            }
            else if (null != GameCenter.peakLevelMng.OnPointUpdate)
            {
                GameCenter.peakLevelMng.OnPointUpdate(false, 1);
            }

            mockValue.gameObject.SetActive(true);
            if (null != mockValue) { mockValue.text = "+" + addTimes.ToString(); }
        }
    }

    //设置对应的加的值
    public void AddPoint(int add)
    {
        // Sets the pending count directly instead of stepping it, clamped the same way, and
        // reports the whole amount in one OnPointUpdate call.
        if (add > (maxPoint - nowPoint))
        {
            add = maxPoint - nowPoint;
        }
        if (null != GameCenter.peakLevelMng.OnPointUpdate)
        {
            GameCenter.peakLevelMng.OnPointUpdate(false, add);
        }
        mockValue.gameObject.SetActive(true);
        if (null != mockValue) { mockValue.text = "+" + add.ToString(); }
        addTimes = add;
    }

    //減號 通知事件派發監聽
    public void MinusPoint(GameObject obj)
    {
        // A point can be returned only while some are pending; OnPointUpdate(true, 1) reports it.
        if (addTimes > 0)
        {
            addTimes--;
            mockValue.gameObject.SetActive(true);
            if (null != mockValue) { mockValue.text = "+" + addTimes.ToString(); }

            if (null != GameCenter.peakLevelMng.OnPointUpdate)
            {
                GameCenter.peakLevelMng.OnPointUpdate(true, 1);
            }
        }
    }

    public void EnsureAddPeak(GameObject obj, bool _state)
    {
        // Nothing is sent while no points are pending.
        if (addTimes == 0) { return; }
        if (null != curTag)
        {
            GameCenter.peakLevelMng.C2S_AddPeakPoint((null != curTag ? curTag.id : 0), addTimes);
        }
    }
}
