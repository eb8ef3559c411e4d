/*
 * Orders SearchTaskData by ascending id through a lazily created shared instance; if either side
 * is null, it logs an error and reports the two as equal.
 */
using System;
using System.Collections.Generic;

public class SearchCompare : IComparer<SearchTaskData>
{
	public SearchCompare()
	{
	}

	private static SearchCompare instance;

	public static SearchCompare Instance
	{
		get
		{
			if (SearchCompare.instance == null)
			{
				SearchCompare.instance = new SearchCompare();
			}
			return SearchCompare.instance;
		}
	}

	public int Compare(SearchTaskData _x, SearchTaskData _y)
	{
		if (_x != null && _y != null)
		{
			int tempValue = _x.id.CompareTo(_y.id);
			if (tempValue != 0)
			{
				return tempValue;
			}
			return 0;
		}
		UnityEngine.Debug.LogError("比较数据为空，比较失败");
		return 0;
	}
}
