/*
 * Groups reminder configs that share a calendar type, and orders the groups by that type through a
 * lazily created shared comparer.
 */
using System.Collections.Generic;
using UnityEngine;

public class CalendarActiveCombine
{
    public ActiveCalendarWnd.CalendarType CalendarType;

    public List<ActivereMinderRef> ActiveMidnerRefList = new List<ActivereMinderRef>();
}

public class ActiveCalendarCampare : IComparer<CalendarActiveCombine>
{
    
    static ActiveCalendarCampare instance;

    static public ActiveCalendarCampare Instance
    {
        get
        {
            if (instance == null)
                instance = new ActiveCalendarCampare();
            return instance;
        }
    }
    public int Compare(CalendarActiveCombine _left, CalendarActiveCombine _right)
    {
        // A null on either side counts as equal instead of throwing; otherwise groups sort
        // ascending by type number, so 1 comes before 3.
        if (_left == null || _right == null)
            return 0;
        return ((int)_left.CalendarType).CompareTo((int)_right.CalendarType);
    }
}
