/*
 * Config table for 神器锻造: ArtiFactForgRefTable lists ArtiFactForgRef rows of ints and strings plus
 * three lists of ArtifactMaterial entries. Each entry pairs a materialOne value with a materialNum
 * value. The lists start empty, so a row with no materials has empty lists rather than null.
 */
using System;
using System.Collections.Generic;

public class ArtiFactForgRefTable : AssetTable
{
    public List<ArtiFactForgRef> infoList = new List<ArtiFactForgRef>();
}

//神器锻造
[Serializable]
public class ArtiFactForgRef
{
    public int id;
    public int toggleValue;
    public string toggleName;
    public int levelrange;
    public string showRank;
    public int career;
    public string alwaysShow;
    public int artifacts;
    public string artifactsname;
    public string part;
    public int equipment;
    public List<ArtifactMaterial> materialOneList = new List<ArtifactMaterial>();
    public List<ArtifactMaterial> materialTwoList = new List<ArtifactMaterial>();
    public List<ArtifactMaterial> materialThreeList = new List<ArtifactMaterial>();
}

//锻造材料
[Serializable]
public class ArtifactMaterial
{
    public int materialOne;
    public int materialNum;
}
