/*
 * Table asset of mastery entries, each naming an actor property tag with an icon and text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroMasteryRefTable : AssetTable
{
    public List<HeroMasteryRef> infoList = new List<HeroMasteryRef>();
}
[Serializable]
public class HeroMasteryRef
{
    public int id;
    public string name;
    public ActorPropertyTag property;
    public string icon;
    public string text;
}
