/*
 * Sends the message to Unity's console as an error entry.
 */
using UnityEngine;

/// <summary>
/// 游戏通用的日志出口
/// </summary>
public static class GameSys
{
    public static void LogError(string _msg)
    {
        Debug.LogError(_msg);
    }
}
