/*
 * Sets one segment of a segmented experience bar: full before the current position, the given
 * fraction at it, and empty after it.
 */
using UnityEngine;

public class PetExpSliderUI : MonoBehaviour
{
    public UISlider expSlider; 
    public void SetSlider(int index, int curPosition, float sliderValue)
    {
        if (expSlider != null) {
            if (index < curPosition) {
                expSlider.value = 1;
            } else if (index == curPosition) {
                expSlider.value = sliderValue;
            } else if (index > curPosition) {
                expSlider.value = 0;
            }
        }
    }

}
