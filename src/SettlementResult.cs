/*
 * Settlement outcome; Fail is 0, the default, and Win is 1.
 */
using UnityEngine;

public enum SettlementResult
{
    Fail = 0,
    Win = 1,
}
