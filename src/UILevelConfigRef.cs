/*
 * Declares an AssetTable of UILevelConfigRef rows, each linking one GUIType to a list of
 * SubGUIType values.
 */
using System;
using System.Collections.Generic;

public class UILevelConfigRefTable : AssetTable
{
    public List<UILevelConfigRef> infoList = new List<UILevelConfigRef>();
}

[Serializable]
public class UILevelConfigRef
{
    public GUIType levelOneUI;
    /// <summary>
    /// Starts empty, so a row with no second-level entries has Count zero.
    /// </summary>
    public List<SubGUIType> levelTwoUIGroup = new List<SubGUIType>();
}
