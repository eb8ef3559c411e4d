/*
 * Shows up to ten gamble records in a grid, reusing one PlayCheckRecordSingle row per index.
 * ShowCheckRecord first hides every pooled row. It then fills and shows rows for the first ten
 * records of the given PlayCircleInfo, creating rows from the singleRecord prefab when the pool is
 * short, and repositions the grid.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayCheckRecord : MonoBehaviour
{
    public PlayCheckRecordSingle singleRecord;

    public UIGrid grid;

    private Dictionary<int, PlayCheckRecordSingle> singleRecordItems = new Dictionary<int,PlayCheckRecordSingle>();


    public void ShowCheckRecord(PlayCircleInfo _info)
    {
        HideVipDesItems() ;
        int num = _info.PlayCheckRecordList.Count;
        // Caps the list at ten; for example, 14 records show only the first ten. Pooled rows past
        // the shown count stay hidden from the earlier hide step.
        if (num >= 10)
        {
            num = 10;
        }
        for (int i = 0; i < num; i++)
        {
            if (!singleRecordItems.ContainsKey(i))
            {
                PlayCheckRecordSingle record = CreateNew(_info.PlayCheckRecordList[i],grid.transform);
                record.SetData(_info.PlayCheckRecordList[i]);
                singleRecordItems.Add(i, record);
            }
            else
            {
                singleRecordItems[i].SetData(_info.PlayCheckRecordList[i]);
                singleRecordItems[i].gameObject.SetActive(true);
            }
        }
        if (grid != null)
        {
            grid.Reposition();
        }
    }

    public PlayCheckRecordSingle CreateNew(st.net.NetBase.gamble_record _info, Transform _parent)
    {
        // Clones the prefab under the parent with zero local position and unit scale, and
        // activates the clone. The caller fills the clone through SetData.
        PlayCheckRecordSingle obj = Instantiate(singleRecord) as PlayCheckRecordSingle;
        obj.transform.parent = _parent;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.gameObject.SetActive(true);
        return obj;
    }

    private void HideVipDesItems()
    {
        for (int i = 0; i < singleRecordItems.Count; i++)
        {
            if (singleRecordItems[i] != null)
            {
                singleRecordItems[i].gameObject.SetActive(false);
            }
        }
    }
}
