/*
 * Random-box tab sub-window. Every hook is empty or only calls the SubWnd base, so it adds no
 * behaviour of its own.
 */
using UnityEngine;

public class RandBoxSubWnd : SubWnd
{

    private void Awake()
    {
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }
}
