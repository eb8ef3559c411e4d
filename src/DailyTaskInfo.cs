using UnityEngine;

/// <summary>
/// Empty component; it holds no data.
/// </summary>
public class DailyTaskInfo : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
