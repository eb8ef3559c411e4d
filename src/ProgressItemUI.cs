/*
 * Shows a number as lit slots: every object goes off, then the first value objects go on, so 3 of
 * 5 lights objs[0..2] and any value ≤ 0 lights none.
 */
using UnityEngine;

public class ProgressItemUI : MonoBehaviour {

    public GameObject[] objs;

    public void SetValue(int value)
    {
        for (int i = 0; i < objs.Length; i++)
        {
            if (objs[i] != null)
            {
                objs[i].SetActive(false);
            }
        }
        for (int i = 0; i < value; i++)
        {

            if (i < objs.Length && objs[i] != null)
            {
                objs[i].SetActive(true);
            }
        }
    }
}
