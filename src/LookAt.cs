/*
 * Each frame while a camera is assigned, copies its rotation onto this object and rescales it from
 * its starting scale by its depth gap to the camera.
 */
using UnityEngine;

public class LookAt : MonoBehaviour
{
	private void Awake()
	{
		this.originScale = base.gameObject.transform.localScale;
	}

	private void Update()
	{
		if (this.target != null)
		{
			base.transform.eulerAngles = this.target.transform.eulerAngles;
			base.transform.localScale = this.originScale * this.GetCaculate();
		}
	}

	private float GetCaculate()
	{
		float num = Mathf.Abs(base.gameObject.transform.position.z - this.target.transform.position.z) / this.target.fieldOfView;
		// Example: z gap 30 with field of view 60 gives 0.5, so 0.4 + 1.0 = 1.4; results are
		// capped at 1.5.
		return Mathf.Min(1.5f, this.correctionValue + num * 2f);
	}

	public Camera target;

	private Vector3 originScale;

	private float correctionValue = 0.4f;
}
