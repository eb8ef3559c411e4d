/*
 * Serializable row with type, levBottom and levTop bounds, two spend values and four int lists
 * that each start empty.
 */
using UnityEngine;
using System.Collections.Generic;



[System.Serializable]
public class RetrieveRewardRef
{
	public int id;
	public int type;
	public int levBottom;
	public int levTop;
	public int aspend;
	public int sspend;
	public List<int> areward = new List<int>();
	public List<int> anumber = new List<int>();
	public List<int> sreward = new List<int>();
	public List<int> snumber = new List<int>();

}
