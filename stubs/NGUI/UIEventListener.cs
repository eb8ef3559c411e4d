// Stand-in for the NGUI toolkit: events (EventDelegate, UIEventListener, UICamera) and the controls that raise them
// (UIButton, UIButtonScale, UIToggle, UIInput, UIPopupList, UIProgressBar, UISlider, UIScrollBar).
// The UI camera's clicks come from the host through UIHost.
using System;
using System.Collections.Generic;
using UnityEngine;

// A delegate set by code holds its callback; one the editor bound on a prefab holds its target component, the
// name of a method of it and the objects it passes as the method's parameters, if any (a view writes
// {"mTarget":{"ref":"Path","component":"Class"},"mMethodName":"Name"}, with "mParameters":[{"obj":{"ref":"Path"}}] for a parameter).
[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;
    [SerializeField] Parameter[] mParameters;
    [NonSerialized] Callback mCallback;

    [Serializable]
    public class Parameter
    {
        public UnityEngine.Object obj;
    }

    public EventDelegate() { }
    public EventDelegate(Callback call) { mCallback = call; }

    public void Execute()
    {
        if (mCallback == null && mTarget != null && !string.IsNullOrEmpty(mMethodName))
        {
            if (mParameters == null || mParameters.Length == 0) mCallback = (Callback)Delegate.CreateDelegate(typeof(Callback), mTarget, mMethodName);
            else
            {
                System.Reflection.MethodInfo m = mTarget.GetType().GetMethod(mMethodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                object[] args = Array.ConvertAll(mParameters, p => (object)p.obj);
                mCallback = () => m.Invoke(mTarget, args);
            }
        }
        if (mCallback != null) mCallback();
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray()) if (d != null) d.Execute();
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        EventDelegate d = list.Find(e => e.mCallback == callback);
        if (d == null) list.Add(d = new EventDelegate(callback));
        return d;
    }

    public static void Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        list.Add(new EventDelegate(callback));
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        return list.RemoveAll(e => e.mCallback == callback) > 0;
    }
}

// Receives the UI camera's messages for its object and hands them to the delegates set on it.
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public object parameter;
    [NonSerialized] public VoidDelegate onClick, onDoubleClick;
    [NonSerialized] public BoolDelegate onPress;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener l = go.GetComponent<UIEventListener>();
        return l != null ? l : go.AddComponent<UIEventListener>();
    }

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnDoubleClick() { if (onDoubleClick != null) onDoubleClick(gameObject); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
}

public class UICamera : MonoBehaviour
{
    static GameObject mSelected;

    // Changing the selection tells the old object OnSelect(false) and the new one OnSelect(true).
    public static GameObject selectedObject
    {
        get { return mSelected; }
        set
        {
            if (mSelected == value) return;
            GameObject old = mSelected;
            mSelected = value;
            if (old != null) old.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
            if (value != null && mSelected == value) value.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
        }
    }
}

// What the UI camera does for the mouse, for a host: press, select and click an object found by its path
// (as GameObject.Find takes it), click it twice in a row (the second click also tells it OnDoubleClick), or select
// an input, type into it and press Enter. A path step "name#n" is the
// n-th active child of that name (from 1, in sibling order), so any of several clones of one name can be hit.
public static class UIHost
{
    public static bool Click(string path) { return Click(Find(path)); }

    static GameObject Find(string path)
    {
        string[] steps = path.Split('/');
        int i = 0;
        while (i < steps.Length && steps[i].IndexOf('#') < 0) i++;
        if (i == steps.Length) return GameObject.Find(path);
        GameObject go = i == 0 ? null : GameObject.Find(string.Join("/", steps, 0, i));
        for (; go != null && i < steps.Length; i++)
        {
            string name = steps[i];
            int h = name.LastIndexOf('#'), n;
            if (h >= 0 && int.TryParse(name.Substring(h + 1), out n)) name = name.Substring(0, h); else n = 1;
            GameObject next = null;
            foreach (Transform c in go.transform)
                if (c.name == name && c.gameObject.activeInHierarchy && --n == 0) { next = c.gameObject; break; }
            go = next;
        }
        return go;
    }

    public static bool Click(GameObject go)
    {
        if (!Hit(go)) return false;
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        UICamera.selectedObject = go;
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        return true;
    }

    public static bool DoubleClick(string path)
    {
        GameObject go = Find(path);
        if (!Click(go) || !Click(go)) return false;
        go.SendMessage("OnDoubleClick", SendMessageOptions.DontRequireReceiver);
        return true;
    }

    public static bool Type(string path, string text)
    {
        GameObject go = Find(path);
        UIInput input = go == null ? null : go.GetComponent<UIInput>();
        if (input == null || !Hit(go)) return false;
        UICamera.selectedObject = go;
        if (input.characterLimit > 0 && text.Length > input.characterLimit) text = text.Substring(0, input.characterLimit);
        input.value = text;
        EventDelegate.Execute(input.onSubmit);
        return true;
    }

    // The camera hits only active objects whose collider (if any) is on; a disabled button has its collider off.
    static bool Hit(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        Collider c = go.GetComponent<Collider>();
        UIButton b = go.GetComponent<UIButton>();
        return (c == null || c.enabled) && (b == null || b.isEnabled);
    }
}

public class UIButton : MonoBehaviour
{
    public GameObject tweenTarget;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    // Enabling a button turns its collider on or off; without one the component itself is switched.
    public bool isEnabled
    {
        get { Collider c = GetComponent<Collider>(); return enabled && (c == null || c.enabled); }
        set { Collider c = GetComponent<Collider>(); if (c != null) c.enabled = value; else enabled = value; }
    }

    void Awake() { if (tweenTarget == null) tweenTarget = gameObject; }
    void OnClick() { if (isEnabled) EventDelegate.Execute(onClick); }
}

// Scales the object to hover while the mouse is over it; the host has no hover.
public class UIButtonScale : MonoBehaviour
{
    public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
}

// A check box: it keeps its value, turns the others of its group (non-zero) off when it is turned on, and calls onChange.
public class UIToggle : MonoBehaviour
{
    static readonly List<UIToggle> list = new List<UIToggle>();

    public int group;
    public bool optionCanBeNone;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] bool mValue;

    public bool value { get { return mValue; } set { Set(value); } }

    public void Set(bool state)
    {
        if (state == mValue) return;
        mValue = state;
        if (state && group != 0)
            foreach (UIToggle t in list.ToArray()) if (t != this && t != null && t.group == group) t.Set(false);
        EventDelegate.Execute(onChange);
    }

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }
    void OnClick() { if (enabled && !(mValue && group != 0 && !optionCanBeNone)) Set(!mValue); }
}

public class UIInput : MonoBehaviour
{
    public UILabel label;
    public int characterLimit;
    public List<EventDelegate> onSubmit = new List<EventDelegate>(), onChange = new List<EventDelegate>();
    [SerializeField] string mValue = "";

    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = "";
            if (value == mValue) return;
            mValue = value;
            if (label != null) label.text = value;
            EventDelegate.Execute(onChange);
        }
    }
}

public class UIPopupList : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] string mSelected;

    public string value
    {
        get { return mSelected; }
        set { if (value == mSelected) return; mSelected = value; EventDelegate.Execute(onChange); }
    }
}

public class UIProgressBar : MonoBehaviour
{
    public UIWidget foregroundWidget, backgroundWidget;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] float mValue = 1;

    public float value
    {
        get { return mValue; }
        set { value = Mathf.Clamp01(value); if (value == mValue) return; mValue = value; EventDelegate.Execute(onChange); }
    }
}

public class UISlider : UIProgressBar { }

public class UIScrollBar : UISlider { }
