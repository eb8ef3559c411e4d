/*
 * Serializable row pairing an int prof with three ActorPropertyTag lists, each starting empty
 * rather than null.
 */
using UnityEngine;
using System.Collections.Generic;



[System.Serializable]
public class RecommendRef
{
	public int prof;
	public List<ActorPropertyTag> attack = new List<ActorPropertyTag>();
	public List<ActorPropertyTag> defense = new List<ActorPropertyTag>();
	public List<ActorPropertyTag> equilibrium = new List<ActorPropertyTag>();

}
