/*
 * Serializable row linking two camp ints to a RelationType, a SceneType and two Unity Colors.
 */
using UnityEngine;



[System.Serializable]
public class RelationCompareRef
{
	public int camp1;
	public int camp2;
	public RelationType relation;
	public SceneType sceneType;
	public Color color;
	public Color colSide;

}
