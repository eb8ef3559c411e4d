/*
 * Fills one row: the count label gets "X" plus the number, and the name label gets the given text;
 * a missing label is skipped.
 */
using UnityEngine;

public class GuajiRewardItem : MonoBehaviour {

	public UILabel num;
	public UILabel equipmentName;
	public void SetData (string _equipmentName, int _number) {
		if ( null != num) {
			num.text = "X" + _number.ToString();
		}

		if (null != equipmentName ) {
			equipmentName.text = _equipmentName;
		}
	}
}
