/*
 * ScriptableObject asset wrapping a single string array.
 */
using UnityEngine;

public class StringHolder : ScriptableObject
{
    /// <summary>
    /// Has no initializer here, so it stays null until it is assigned or serialized.
    /// </summary>
    public string[] content;
}
