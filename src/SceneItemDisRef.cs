/*
 * Serializable config row listing item placement coordinates for one scene.
 */
using System;
using System.Collections.Generic;

//场景物品分布
[Serializable]
public class SceneItemDisRef
{
    public int id;
    public int sceneId;
    public List<int> disCoordinateList = new List<int>();
}
