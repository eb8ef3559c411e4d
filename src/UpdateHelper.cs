/*
 * Holds four static text fields, null until some other code assigns them.
 */
using UnityEngine;

public class UpdateHelper
{
    public static string secondComfirmText;
    public static string loadText;
    public static string netFaildText;
    public static string loadNetFaildText;
}
