/*
 * Faith tab sub-window that only sets its sub-window type on wake.
 */
using UnityEngine;

public class OPCFaithSub : SubWnd
{
    void Awake()
    {
        type = SubGUIType.PREVIEWFAITH;
    }
}
