/*
 * Stretches and rotates UISprites into a line between two sibling nodes that Awake finds by name.
 * It can also drive a UISlider from sliderVal. Layout runs in Update only while isDirty is set.
 * isDirty starts true, and Excute from the context menu sets it again.
 */
using UnityEngine;

public class UILine : MonoBehaviour
{
	public enum LenghtType
	{
		X = 0,
		Y = 1,
	}

	[Tooltip("线段索引，从0开始，查找0-1的节点")]
	public int index;
	public GameObject StartRoot;
	public GameObject EndRoot;
	[Tooltip("UISlider 进度")]
	[Range(0.0f,1.0f)]
	public float sliderVal;
	private float lastSliderVal;

	private UISlider slider;
	[Tooltip("同节点下关联点的名称前缀")]
	public string RootName = "root_";
	private UISprite[] lines;
	[Tooltip("UISprite 横向X，竖向Y")]
	public LenghtType lineLengthType = LenghtType.Y;
	private bool isDirty = true;
	private Transform  ParentRoot;

	void Awake()
	{
		ParentRoot = transform.parent;
		// With RootName root_ and index 2, the nodes are root_2 and root_3. These lookups
		// overwrite any StartRoot or EndRoot set in the inspector.
		Transform startTrans = ParentRoot.transform.FindChild (RootName +  index);
		StartRoot = startTrans != null ? startTrans.gameObject : null;
		Transform endTrans = ParentRoot.transform.FindChild (RootName + (index + 1));
		EndRoot   = endTrans != null ? endTrans.gameObject : null;
		if (StartRoot == null) {
			Debug.LogWarning ("StartRoot is null  +  " + index);
		}
		if (EndRoot == null) {
			Debug.LogWarning ("EndRoot is null  + " + (index + 1));
		}
		slider = GetComponent<UISlider> ();
		if (slider == null)
		{
			lines = GetComponents<UISprite> ();
		} else {
			slider.value = 0.0f;
			lines = GetComponentsInChildren<UISprite> ();
		}
		if (lines != null) {
			for (int i = 0; i < lines.Length; ++i) {
				if (lines [i] != null) {
					UISprite line = lines [i];
					if (lineLengthType == LenghtType.Y) {
						// The pivot is placed at the sprite's start edge, so putting the sprite at
						// startPos and setting its length makes it reach toward endPos.
						line.pivot = UIWidget.Pivot.Bottom;
					} else {
						line.pivot = UIWidget.Pivot.Left;
					}
				}
			}
		} else {
			Debug.LogWarning ("lines is null!!");
		}
	}

	[ContextMenu("Exec!")]
	public void Excute()
	{
		isDirty = true;
	}

	void Update()
	{
		if (StartRoot != null && EndRoot != null && lines != null && isDirty) {
			Vector3 startPos = StartRoot.transform.localPosition;
			Vector3 endPos   = EndRoot.transform.localPosition;
			float distance = Vector3.Distance (startPos, endPos);
			Vector3 dir = endPos - startPos;
			float angel = 0;
			if (lineLengthType == LenghtType.X) {
				// Vector3.Angle is unsigned (0 to 180), so the sign of the other axis picks the
				// turn direction. For X, a direction of (0,-1) gives 360 - 90 = 270, which turns
				// the right axis to point down.
				if (dir.y >= 0) {
					angel = Vector3.Angle (dir, Vector3.right);
				} else {
					angel = 360.0f - Vector3.Angle (dir, Vector3.right);
				}
			} 
			else {
				if (dir.x >= 0) {
					angel = 360.0f - Vector3.Angle (dir, Vector3.up);
				} else {
					angel = Vector3.Angle (dir, Vector3.up);
				}
			}
			for (int i = 0; i < lines.Length; ++i) {
				if (lines [i] != null) {
					UISprite line = lines [i];
					line.transform.localPosition = startPos;
					if (lineLengthType == LenghtType.Y) {
						line.height = (int)distance;
					} else {
						line.width = (int)distance;
					}
					line.transform.localRotation = Quaternion.Euler (0, 0, angel);
				}
			}
			isDirty = false;
		}

		if (slider != null && lastSliderVal != sliderVal) {
			lastSliderVal = sliderVal;
			slider.value = sliderVal;
		}
	}
}
