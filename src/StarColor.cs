/*
 * Tints a UI widget with a given color, and does nothing when no widget is assigned.
 */
using UnityEngine;

public class StarColor : MonoBehaviour {
    public UIWidget widget;
	// Use this for initialization
	void Start () {
	
	}
	
    public void FillColor(Color color)
    {
        if (widget != null)
        {
            widget.color = color;
        }
    }
}
