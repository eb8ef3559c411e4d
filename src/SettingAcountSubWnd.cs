/*
 * Declares an empty sub-window type with no members of its own.
 */
using UnityEngine;

public class SettingAcountSubWnd : SubWnd
{
}
