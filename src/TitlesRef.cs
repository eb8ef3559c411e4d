/*
 * Declares an AssetTable of TitlesRef rows; each row carries display data and two lists of
 * TitlesProp tag/value pairs. TitlesProp is also declared here.
 */
using System;
using System.Collections.Generic;

public class TitlesRefTable : AssetTable
{
    public List<TitlesRef> infoList = new List<TitlesRef>();
}

[Serializable]
public class TitlesRef
{
    public int id;
    /// <summary>
    /// isShowTitle is an int rather than a bool.
    /// </summary>
    public int isShowTitle;
    public string name;
    public string des;
    public string titleIcon;
    public int type;
    public string typeName;
    public float titleHeight;
    /// <summary>
    /// propList and permanentPropValue are separate lists with the same element type.
    /// </summary>
    public List<TitlesProp> propList = new List<TitlesProp>();
    public List<TitlesProp> permanentPropValue = new List<TitlesProp>();
}

[Serializable]
public class TitlesProp
{
    /// <summary>
    /// tag is typed as the ActorPropertyTag enum.
    /// </summary>
    public ActorPropertyTag tag;
    public int value;
}
