using UnityEngine;

/// <summary>
/// Placeholder marker with empty Start and Update.
/// </summary>
public class CGFlyPoint : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
