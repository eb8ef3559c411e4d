/*
 * Drives a cutscene: it keeps itself across scene loads, builds the cutscene UI, hands the shared
 * camera to camera slots, rebuilds actor tracks and plays the Animation that sequences them.
 * RunInit then RunStart, or PlayAnim, start playback; camera slots call back when disabled so the
 * camera moves on, and OnDestroy restores head text and releases the CG window.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CutEventDelegate : EventDelegate
{
    /// <summary>
    /// Matched against the argument of CustomEvent.
    /// </summary>
    public int index;
    public EventDelegate del = new EventDelegate();
}

/// <summary>
/// CG动画播放器
/// </summary>
public class CutSceneCenter : MonoBehaviour
{
    [SerializeField, HideInInspector]
    public Camera mCamera;
    [SerializeField]
    public CutSceneCamCtrl[] mCameraCtrlArray;

    [SerializeField, HideInInspector]
    public CutSceneBaseCtrl[] mActorArray;

    [HideInInspector]
    public Animation mAnimtion;

    public Color FadeInColor = new Color(1, 1, 1, 1);
    public Color FadeOutColor = new Color(0, 0, 0, 1);

    public float FadeStep = 0.05f;

    [HideInInspector]
    public bool hasStart;

    [SerializeField]
    public List<CutEventDelegate> OnCustomEvent = new List<CutEventDelegate>();
    [SerializeField, HideInInspector]
    public float animSpeed = 1;
    void Awake()
    {
        // Survives scene loads, so cleanup happens only in OnDestroy.
        DontDestroyOnLoad(this);
    }
    private void Start()
    {
       
        // Restored to false in OnDestroy.
        SettingsMng.HideHeadText = true;

        Transform _uiRoot = CreateUIRoot();
        string _UI = "Miscellany/cg_cover";
        GameObject _TopUI = CreateUI(_uiRoot, _UI);

        for (int i = 0; i < mCameraCtrlArray.Length; i++)
        {
            var _camCtrl = mCameraCtrlArray[i];
            if (_camCtrl == null)
                continue;

            // After the first move the camera's parent is that slot, not this object, so only the
            // first non-null slot receives the camera; with slots A, B, C only A gets it, while
            // all three get center.
            if (mCamera != null && mCamera.transform.parent == transform)
            {
                _camCtrl.mCamera = mCamera;
                mCamera.transform.parent = _camCtrl.transform;
                mCamera.transform.localPosition = Vector3.zero;
                mCamera.transform.localRotation = Quaternion.identity;
            }

            _camCtrl.center = this;
            
        }
    }

    protected GameObject CreateUI(Transform parent,string uistr)
    {
        Object pfGui = exResources.GetResource(ResourceType.GUI, uistr);

        if (pfGui == null)
        {
            Debug.LogError("找不到名为：" + uistr + "的UI预制");
            return null;
        }
        GameObject guiGb = Instantiate(pfGui) as GameObject;
        guiGb.transform.parent = parent;
        guiGb.transform.localScale = Vector3.one;
        guiGb.transform.localPosition = Vector3.zero;
        pfGui = null;
        return guiGb;
    }
    protected Transform CreateUIRoot()
    {
        string _uiRoot = "Cg/CutUIRoot";
        Object pfGui = exResources.GetResource(ResourceType.GUI, _uiRoot);

        if (pfGui == null)
        {
            Debug.LogError("找不到名为：" + _uiRoot + "的UI预制");
            return null;
        }
        GameObject guiGb = Instantiate(pfGui) as GameObject;
        guiGb.transform.parent = gameObject.transform;
        guiGb.transform.localPosition = Vector3.zero;
        pfGui = null;
        return guiGb.transform;
    }

    public void RunInit()
    {
        for (int i = 0; i < mActorArray.Length; i++)
        {
            var _actor = mActorArray[i];
            if (_actor != null)
            {
                _actor.RunInit();
            }
        }

        // Applied to every clip state so the whole sequence runs at animSpeed.
        foreach (AnimationState state in mAnimtion)
        {
             state.speed = animSpeed;
        }
    }

    public void RunStart()
    {
        hasStart = true;

        mAnimtion.Play();
    }

    protected List<CutSceneBaseCtrl> TmpCache;
    protected void OnValidate()
    {
        // Strips null entries from the actor list whenever the inspector changes values.
        TmpCache = new List<CutSceneBaseCtrl>(mActorArray);
        TmpCache.RemoveAll(obj => obj == null);
        mActorArray = TmpCache.ToArray();
    }

    protected void InitActorArray()
    {
        Debug.Log("Init Array.......");
        int _count = transform.childCount;
        Debug.Log(_count + " ----");
        for (int i = 0; i < _count; i++)
        {
            CutSceneBaseCtrl camCtrl = transform.GetChild(i).GetComponent<CutSceneBaseCtrl>();
            if (camCtrl != null)
            {

                Debug.Log("find " + camCtrl);
                // Grows the array by one per child with a CutSceneBaseCtrl, appending to existing
                // entries, so a second call adds the same controllers again.
                System.Array.Resize(ref mActorArray, mActorArray.Length + 1);
                mActorArray.SetValue(camCtrl, mActorArray.Length - 1);
            }
        }
    }
    protected void OnDestroy()
    {
        SettingsMng.HideHeadText = false;
        if (GameCenter.uIMng != null)
        {
            GameCenter.uIMng.ReleaseGUI(GUIType.CG_Wnd);
        }
                
        // Unloads assets no longer referenced, such as those the cutscene used.
        Resources.UnloadUnusedAssets();
    }

    public void OnCurCamCtrlStateDisable(CutSceneCamCtrl _disable)
    {
        for (int i = 0; i < mCameraCtrlArray.Length; i++)
        {
            CutSceneCamCtrl camCtrl = mCameraCtrlArray[i];
            // The loop does not stop at a match, so the camera ends under the last eligible slot;
            // disabling A with B and C active parents it to C, while B and C both keep the camera
            // reference.
            if (camCtrl == null || camCtrl == _disable || !camCtrl.enabled || !camCtrl.gameObject.activeInHierarchy)
            {
                continue;
            }
            mCamera.transform.parent = camCtrl.transform;
            mCamera.transform.localPosition = Vector3.zero;
            mCamera.transform.localRotation = Quaternion.identity;
            camCtrl.mCamera = mCamera;
        }
    }

    public void PlayAnim()
    {
        if (mAnimtion == null)
        {
            Debug.LogError("Animation Is Null!!");
             return;
             
        }
        // Each actor reset reruns its RunInit, reloading content before playback restarts.
        for (int i = 0; i < mActorArray.Length; i++)
        {
            var _actor = mActorArray[i];
            if (_actor != null)
                _actor.ResetThis();
        }

        foreach (AnimationState state in mAnimtion)
        {
            state.speed = animSpeed;
        }

        mAnimtion.Play();
    }

    public void StopAnim()
    {
        if (mAnimtion == null)
        {
            Debug.LogError("Animation Is Null!!");
            return;
        }
        mAnimtion.Stop();
    }

    public void PauseAnim()
    {
        // Sets the global time scale, so everything scaled by Time stops, not only this cutscene.
        Time.timeScale = 0f;
    }
    public void ContinueAnim()
    {
        // Always restores 1, not any earlier scale.
        Time.timeScale = 1f;
    }
    
    public void CustomEvent(int _index)
    {
        foreach(var d in OnCustomEvent)
        {
            if(_index == d.index)
            {
                // Runs the entry itself as an EventDelegate; its del field is not invoked here.
                d.Execute();
            }
        }
    }
    #region 相机动作
    /// <summary>
    /// 震动，包括绑定在所有相机
    /// </summary>
    public void Shake()
    {
        for (int i = 0; i < mCameraCtrlArray.Length; i++)
        {
            CutSceneCamCtrl camCtrl = mCameraCtrlArray[i];
            camCtrl.ShakeCamera();
        }
    }

    /// <summary>
    /// 淡入
    /// </summary>
    public void FadeIn()
    {
        // Both fade calls pass FadeStep, so the default step of CameraFadeIn is not used by them.
        CameraFadeIn(true, FadeInColor, FadeStep);
    }

    /// <summary>
    /// 淡出
    /// </summary>
    public void FakeOut()
    {
        CameraFadeIn(false, FadeOutColor, FadeStep);
    }

    /// <summary>
    /// Reuses or adds a FadeInEffect on the shared camera, sets colour, step and direction, and
    /// starts it; nothing happens while no camera is assigned.
    /// </summary>
    protected void CameraFadeIn(bool _isFakeIn, Color _color, float _step = 0.001f)
    {
        if (mCamera == null)
        {
            return;
        }
        FadeInEffect _comp = mCamera.GetComponent<FadeInEffect>();
        if (_comp == null)
        {
            _comp = mCamera.gameObject.AddComponent<FadeInEffect>();
        }
        
        _comp.color = _color;
        _comp.Step = _step;
        _comp.IsIn = _isFakeIn;

        if (_comp.shader == null)
        {
            // The shader is looked up only when the component has none yet.
            _comp.shader = Shader.Find("Hidden/FakeInEffect");
        }

        _comp.BeginStart();
    }
    #endregion
}
