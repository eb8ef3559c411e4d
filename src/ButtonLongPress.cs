/*
 * Fires OnPressEvent once when a press begins, then again every howLongDoOnce seconds from Update
 * until StopPress clears the pressed flag.
 */
using UnityEngine;

public class ButtonLongPress : MonoBehaviour
{
    public System.Action OnPressEvent;
    protected bool isPressed = false;
    private float startTime;
    public float howLongDoOnce = 1;

	void Awake () {
	
	}

    public void OnLongPressBtn()
    {
        if (OnPressEvent != null)
            OnPressEvent();
        isPressed = true;
        startTime = Time.time;
    }

    public void StopPress()
    {
        isPressed = false;
        startTime = 0;
    }
	void Update () {
        // With howLongDoOnce 1, a press at time 5 fires again at 6, 7 and so on.
        if (isPressed == true && Time.time - startTime >= howLongDoOnce)
        {
            startTime=Time.time;
            if (OnPressEvent != null)
                OnPressEvent();
        }
	
	}
}
