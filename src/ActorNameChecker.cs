using UnityEngine;


public class ActorNameChecker : MonoBehaviour
{
	/// <summary>
	/// Static, so one value is shared by every instance; this component never reads it.
	/// </summary>
	public static bool flag = true;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
