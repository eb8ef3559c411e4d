/*
 * Holds one static word list. loadFromResources refills it from a Resources text asset, splitting
 * on newlines and trimming, so carriage returns and blank lines drop out; a failed load logs an
 * error and leaves the list empty. checkBadWord reports the first listed word found as a
 * substring, and CheckBadWord masks every occurrence of each word with asterisks of the same
 * length. Both match case-sensitively and find nothing until the list is loaded.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 屏蔽字检查:词表来自 Resources 下的文本,一行一个词
/// </summary>
public static class BadWordChecker
{
    static List<string> badWords = new List<string>();

    public static void loadFromResources(string _path)
    {
        badWords.Clear();
        TextAsset asset = Resources.Load<TextAsset>(_path);
        if (asset == null || asset.text == null)
        {
            Debug.LogError("can't load bad words: " + _path);
            return;
        }
        foreach (string line in asset.text.Split('\n'))
        {
            string word = line.Trim();
            if (word.Length > 0) badWords.Add(word);
        }
    }

    /// <summary>
    /// 返回文本中的第一个屏蔽字,没有则返回 null
    /// </summary>
    public static string checkBadWord(string _str)
    {
        if (string.IsNullOrEmpty(_str)) return null;
        for (int i = 0; i < badWords.Count; i++)
        {
            if (_str.Contains(badWords[i])) return badWords[i];
        }
        return null;
    }

    /// <summary>
    /// 把文本中的屏蔽字替换为等长的 *
    /// </summary>
    public static string CheckBadWord(string _str)
    {
        if (string.IsNullOrEmpty(_str)) return _str;
        for (int i = 0; i < badWords.Count; i++)
        {
            if (_str.Contains(badWords[i])) _str = _str.Replace(badWords[i], new string('*', badWords[i].Length));
        }
        return _str;
    }

    /// <summary>
    /// 截到 _maxLen 个字宽(中文等非 ASCII 字符算 2,其余算 1)
    /// </summary>
    public static string CheckWordLenth(string _str, int _maxLen)
    {
        if (string.IsNullOrEmpty(_str)) return _str;
        int len = 0;
        StringBuilder sb = new StringBuilder();
        foreach (char c in _str)
        {
            // With _maxLen 3, "ab中" counts 1, 2, then 4, so the result is "ab".
            len += c > 127 ? 2 : 1;
            if (len > _maxLen) break;
            sb.Append(c);
        }
        return sb.ToString();
    }
}
