/*
 * Writes the given description text into showLabel, and does nothing when the label is unassigned.
 */
using UnityEngine;

public class BUffDesUI : MonoBehaviour 
{
    /// <summary>
    /// buff的描述
    /// </summary>
    public UILabel showLabel;

    public void DesRefresh(string _info)
    {
        if (showLabel != null)

        {
            showLabel.text = _info;
        }
    }
}
