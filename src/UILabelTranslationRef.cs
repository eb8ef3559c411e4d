/*
 * Declares an AssetTable whose rows are UILabelTranslationProp pairs of a source string and its
 * translation.
 */
using System;
using System.Collections.Generic;

public class UILabelTranslationRefTable : AssetTable
{
    /// <summary>
    /// The element type is UILabelTranslationProp, not a class with a Ref suffix.
    /// </summary>
    public List<UILabelTranslationProp> infoList = new List<UILabelTranslationProp>();
}

[Serializable]
public class UILabelTranslationProp
{
    public string des;
    public string translation;
}
