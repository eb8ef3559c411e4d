/*
 * Serializable row with id, lever and a skillgroup list of ints.
 */
using UnityEngine;
using System.Collections.Generic;



[System.Serializable]
public class SkillGroupConfigRef
{
	public int id;
	public int lever;
	public List<int> skillgroup = new List<int>();

}
