using UnityEngine;

/// <summary>
/// Empty window with no behaviour of its own beyond GUIBase.
/// </summary>
public class TestWnd : GUIBase 
{
	// Use this for initialization
	void Start () 
    {
	    
	}
	
	// Update is called once per frame
	void Update () 
    {

        
	}
}
