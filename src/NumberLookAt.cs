/*
 * Each frame while a camera is assigned, copies its rotation onto this object.
 */
using UnityEngine;

public class NumberLookAt : MonoBehaviour
{
	private void Update()
	{
		if (this.target != null)
		{
			base.transform.eulerAngles = this.target.transform.eulerAngles;
		}
	}

	public Camera target;
}
