/*
 * Static helpers for parenting GameObjects, rounding numbers, and clearing or toggling the
 * children of an NGUI UIGrid.
 */
using UnityEngine;
using System;

public class UsualAPI {
    
    public static bool AddChild(GameObject _parent,GameObject _child)
    {
        if (_parent == null || _child == null)
            return false;
        // The child is placed at the parent's origin with unit scale, and its rotation is left as
        // it was.
        _child.transform.parent = _parent.transform;
        _child.transform.localPosition = Vector3.zero;
        _child.transform.localScale = Vector3.one;
        return true;
    }

    public static void AddChild(GameObject _parent, GameObject _child,bool worldPositionStays)
    {
        // Unlike the overload above, this one has no null check.
        _child.transform.SetParent(_parent.transform, worldPositionStays);
    }

    public static double Round(double _number,int _precise)
    {
        // The pattern accepts digits only, so "-3" fails it and goes through the rounding below,
        // which returns -3 unchanged.
        if (IsInteger(_number.ToString()))
            return _number;

        // Rounding is done on the absolute value and the sign is restored afterwards, so halves
        // round away from zero. For example, -2.5 with _precise 0 becomes 2.5 + 0.5 = 3, floored
        // to 3, and the result is -3.
        bool isRever = false;
        if (_number < 0)
        {
            isRever = true;
            _number = -_number;
        }
        // A _precise of zero or less leaves baseNumber at 1, so the number is rounded to a whole
        // number.
        int baseNumber = 1;
        for (int i = 1; i <= _precise; i++)
        {
            baseNumber *= 10;
        }
        // Example: 1.234 with _precise 2 gives 123.4 + 0.5 = 123.9, floored to 123, so the result
        // is 1.23.
        double tempCul = Math.Floor(_number *  baseNumber + 0.5);
        _number = tempCul / baseNumber;
        if (isRever)
        {
            _number = -_number;
        }
        return _number;
    }

    public static bool IsInteger(string s)
    {
        // An empty string also matches, since \d* allows zero digits.
        string pattern = @"^\d*$";
        return System.Text.RegularExpressions.Regex.IsMatch(s, pattern);
    }

    public static bool UIGrid_RemoveItemImmediate(UIGrid _grid,int _removeNum)
    {
        if (_grid == null)
            return false;

        if (_removeNum < 0)
            return false;

        int childrenNum = _grid.transform.childCount;

        if (_removeNum > childrenNum)
            return false;

        // Object.Destroy takes effect only at the end of the frame, so childCount and the indexes
        // stay fixed during this loop. With 5 children and _removeNum 2, children 4 and 3 are
        // removed.
        for (int i = 1; i <= _removeNum; i++)
        {
            UnityEngine.Object.Destroy(_grid.transform.GetChild(childrenNum - i).gameObject);
        }

        return true;
    }
    
    //直接在Grid下摆放UIObj后，Grid不会刷新。需手动打开被摆放对象才会刷新。用下面的方法避免Awake方法中的操作无法执行，记得Reposition
    public static void ResetUIGridChildrenState(UIGrid _uiGrid,bool _state)
    {
        if (_uiGrid == null)
        {
            Debug.LogError("Method----->ResetUIGridChildrenState:_uiGrid is null");
            return;
        }

        for (int i = 0; i < _uiGrid.transform.childCount; i++)
        {
            _uiGrid.transform.GetChild(i).gameObject.SetActive(_state);
        }
    }
}
