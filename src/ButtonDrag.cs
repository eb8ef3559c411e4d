using UnityEngine;

/// <summary>
/// Steps a scroll view 180 units left or right per click with a spring animation.
/// </summary>
public class ButtonDrag : MonoBehaviour {
    public UIButton LeftButton;
    public UIButton RightButton;
    public UIScrollView Scro;
    void Start ()
    {
        UIEventListener.Get(LeftButton.gameObject).onClick = this.OnClickLeft;
        UIEventListener.Get(RightButton.gameObject).onClick = this.OnClickRight;
    }
	
	
	void Update () {
	
	}

    void OnClickLeft(GameObject obj)
    {
        SpringPanel currentSpring = Scro.GetComponent<SpringPanel>();
        if (currentSpring == null)
        {
            currentSpring = Scro.gameObject.AddComponent<SpringPanel>() as SpringPanel;
            currentSpring.target = Scro.transform.localPosition;
        }
        // While the spring is moving, the new target is added to its current target instead of the panel position, so
        // rapid clicks add up rather than restarting from mid-motion.
        Vector3 target = new Vector3(-180, 0, 0) + (currentSpring.enabled ? currentSpring.target : Scro.transform.localPosition);
        SpringPanel.Begin(Scro.gameObject, target, 10);
    }

    void OnClickRight(GameObject obj)
    {
        SpringPanel currentSpring = Scro.GetComponent<SpringPanel>();
        if (currentSpring == null)
        {
            currentSpring = Scro.gameObject.AddComponent<SpringPanel>() as SpringPanel;
            currentSpring.target = Scro.transform.localPosition;
        }
        Vector3 target = new Vector3(180, 0, 0) + (currentSpring.enabled ? currentSpring.target : Scro.transform.localPosition);
        SpringPanel.Begin(Scro.gameObject, target, 10);
    }
}
