/*
 * Serializable config row for a scene item, holding only its id.
 */
using System;

//场景物品
[Serializable]
public class SceneItemRef
{
    public int id;
}
