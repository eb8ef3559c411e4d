/*
 * One row of the activity calendar. SetDat takes a group of reminder configs that share a calendar
 * slot, writes the first entry's open time, and fills seven day cells in activeGrid, one per day
 * index from 0 to 6. Cells are instantiated from activePrefab the first time a day index is needed
 * and kept in activeDic, so later calls only show, hide and rebind them. Each shown cell gets the
 * chosen config and the click callback, which the calendar window uses to open a description.
 */
using UnityEngine;
using System.Collections.Generic;



public class ActiveCalendarItem : MonoBehaviour
{
    public UILabel ActiveTimeLabel;
    
    public UIGrid activeGrid;

    public activeItem activePrefab;

    /// <summary>
    /// Keyed by day index 0 to 6; each cell is created once and reused on later SetDat calls.
    /// </summary>
    Dictionary<int, activeItem> activeDic = new Dictionary<int, activeItem>();

    public void SetDat(CalendarActiveCombine _calendarActiveCombine, UIEventListener.VoidDelegate _callBack)
    {
        if (_calendarActiveCombine == null)
        {
            Debug.LogError("Method----->SetData:_calendarActiveCombine is null");
            return;
        }

        // Entry 0 is read without a check, so the list must hold at least one config; its opentime
        // labels the whole row.
        if (ActiveTimeLabel != null)
            ActiveTimeLabel.text = _calendarActiveCombine.ActiveMidnerRefList[0].opentime;

        // With several activities in one slot, each day shows the first entry in list order whose
        // week list contains that day or is just 7.
        if (_calendarActiveCombine.ActiveMidnerRefList.Count > 1)
        {   
            for (int i = 0; i < 7; i++)
            {
                int flagDay = -1;
                ActivereMinderRef activeRef = null;
                // Example: with entry A on weeks [1, 3] listed before entry B on [7], days 1 and 3
                // take A and days 0, 2, 4, 5 and 6 take B. If B were listed first, every day would
                // take B.
                for (int j = 0; j < _calendarActiveCombine.ActiveMidnerRefList.Count; j++)
                {
                    List<int> flagDayList = _calendarActiveCombine.ActiveMidnerRefList[j].week.FindAll((int week) => week == i || (week == 7 && _calendarActiveCombine.ActiveMidnerRefList[j].week.Count == 1));
                    // flagDay only marks that a match was found; a day with no match stays at -1
                    // and its cell is hidden.
                    if (flagDayList != null && flagDayList.Count >= 1)
                    {
                        flagDay = flagDayList[0];
                        activeRef = _calendarActiveCombine.ActiveMidnerRefList[j];
                        break;
                    }
                }
                if (!activeDic.ContainsKey(i))
                {
                    activeItem tempActiveItem = GameObject.Instantiate(activePrefab) as activeItem;
                    UsualAPI.AddChild(activeGrid.gameObject, tempActiveItem.gameObject);

                    if (flagDay != -1)
                    {
                        tempActiveItem.gameObject.SetActive(true);
                        tempActiveItem.SetData(activeRef, _callBack);
                    }
                    else
                    {
                        tempActiveItem.gameObject.SetActive(false);
                    }
                    activeDic.Add(i, tempActiveItem);
                }
                else
                {
                    if (flagDay != -1)
                    {
                        activeDic[i].gameObject.SetActive(true);
                        activeDic[i].SetData(activeRef, _callBack);
                    }
                    else
                    {
                        activeDic[i].gameObject.SetActive(false);
                    }
                }
                // Reposition runs once per day index inside the loop, so the grid is laid out
                // again after each cell.
                if (activeGrid != null)
                    activeGrid.Reposition();
            }
        }
        else
        {
            // A single entry whose week list is exactly [7] fills all seven cells with that entry.
            if (_calendarActiveCombine.ActiveMidnerRefList[0].week.Count == 1 && _calendarActiveCombine.ActiveMidnerRefList[0].week[0] == 7)
            {
                for (int i = 0; i < 7; i++)
                {
                    if (!activeDic.ContainsKey(i))
                    {
                        activeItem tempActiveItem = GameObject.Instantiate(activePrefab) as activeItem;
                        UsualAPI.AddChild(activeGrid.gameObject, tempActiveItem.gameObject);
                        tempActiveItem.SetData(_calendarActiveCombine.ActiveMidnerRefList[0], _callBack);
                        tempActiveItem.gameObject.SetActive(true);
                        activeDic.Add(i, tempActiveItem);

                    }
                    else
                    {
                        activeDic[i].gameObject.SetActive(true);
                        activeDic[i].SetData(_calendarActiveCombine.ActiveMidnerRefList[0], _callBack);
                    }
                }

            }
            else
            {
                // Otherwise a day is shown only when the entry's week list holds that index. For
                // example, [0, 6] shows cells 0 and 6, while a 7 mixed with other days, as in [7,
                // 2], matches no index, so only cell 2 shows.
                for (int i = 0; i < 7; i++)
                {
                    List<int> flagDayList = _calendarActiveCombine.ActiveMidnerRefList[0].week.FindAll((int week) => week == i);
                    if (!activeDic.ContainsKey(i))
                    {
                        activeItem tempActiveItem = GameObject.Instantiate(activePrefab) as activeItem;
                        UsualAPI.AddChild(activeGrid.gameObject, tempActiveItem.gameObject);
                        activeDic.Add(i, tempActiveItem);
                        // Unlike the other branches, the new cell is added to activeDic before it
                        // is bound.
                        if (flagDayList.Count != 0)
                        {
                            tempActiveItem.SetData(_calendarActiveCombine.ActiveMidnerRefList[0], _callBack);
                            tempActiveItem.gameObject.SetActive(true);
                        }
                        else
                        {
                            tempActiveItem.gameObject.SetActive(false);
                        }

                    }
                    else
                    {
                        if (flagDayList.Count != 0)
                        {
                            activeDic[i].gameObject.SetActive(true);
                            activeDic[i].SetData(_calendarActiveCombine.ActiveMidnerRefList[0], _callBack);
                        }
                        else
                        {
                            activeDic[i].gameObject.SetActive(false);
                        }
                    }
                }
            }

        }
    }

    
}
