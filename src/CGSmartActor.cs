using UnityEngine;

public class CGSmartActor : SmartActor
{
    protected AnimationData[] animData;
    protected Animation anim;
    protected bool IngoreGround;

    public void StartAsyncCreate(CutSceneActorCtrl _ctrl , bool _isSpawn = false)
    {
        anim = null;
        ActorData _actData = new ActorData(_ctrl.mConfigID , _ctrl.mEquipArray ,_ctrl.mSex);
        actorInfo = new ActorInfo(_actData, true);
        typeID = _ctrl.mType;
        IngoreGround = _ctrl.IngoreGround;
        animData = _ctrl.AnimDatas.ToArray();
        isDummy_ = true;
         Create(typeID, actorInfo, (go, result) =>
         {
            StartPlay();
         });
    }

    protected AssetMng.DownloadID Create(ObjectType _type, ActorInfo _info, System.Action<CGSmartActor, EResult> _callback)
    {
        switch (_type)
        {
            case ObjectType.Player:
                return exResources.GetRace(_info.Prof, (x, y) => { CreateCallBack(x, y, _callback); }, false);
            case ObjectType.MOB:
                return exResources.GetMob(_info.Prof, (x, y) => { CreateCallBack(x, y, _callback); });
            case ObjectType.NPC:
                return exResources.GetNPC(_info.Prof, (x, y) => { CreateCallBack(x, y, _callback); });
            case ObjectType.SceneItem:
                break;
            case ObjectType.FlyPoint:
                break;
            case ObjectType.Model:
                break;
            default:
                break;
        }
        return null;
    }

    protected void CreateCallBack(GameObject _asset, EResult _result, System.Action<CGSmartActor, EResult> _callback)
    {
        if (_result != EResult.Success)
        {
            if (_callback != null)
            {
                _callback(null, _result);
            }
            return;
        }
        if (!gameObject.activeInHierarchy)
        {
            AssertObject = _asset;
            if (_callback != null)
            {
                _callback(null, _result);
            }
            return;
        }
        CreateInstantiate(_asset, _result, _callback);
    }

    protected void CreateInstantiate(GameObject _asset, EResult _result, System.Action<CGSmartActor, EResult> _callback)
    {
        GameObject _gO = Instantiate(_asset) as GameObject;
        _gO.name = _asset.name;
        _gO.transform.parent = gameObject.transform;
        _gO.transform.localEulerAngles = Vector3.zero;
        _gO.transform.localPosition = Vector3.zero;
        _gO.transform.localScale = Vector3.one;

        _gO.AddComponent<SmartActorRendererCtrl>();
        _gO.AddComponent<FXCtrl>();

        _gO.SetActive(false);
        _gO.SetActive(true);

        isDummy_ = false;
        index = 0;
        CurData = null;
        animationRoot = _gO.transform;
        Init();
        if (_callback != null)
        {
            _callback(this, _result);
        }
    }

    protected override void Init()
    {
        base.Init();

        rendererCtrl.ResetOriginalLayer(LayerMask.NameToLayer("CGPlayer"));
        rendererCtrl.SetLayer(gameObject.layer);
        
        if (actorInfo.CurShowDictionary.Count > 0)
        {
            rendererCtrl.Init(actorInfo, fxCtrl);
        }
        anim = gameObject.GetComponentInChildrenFast<Animation>(true);
        anim.playAutomatically = false;
        
        if (rendererCtrl != null){
            rendererCtrl.OnCombineSuceess += OnCombineSucess;    
        }
    }

    protected void OnCombineSucess()
    {
        if (rendererCtrl != null){
#if UNITY_IPHONE
            rendererCtrl.SetSkinnedMeshShader(Shader.Find("Unlit/Transparent Cutout Characters_H"));
#else
            rendererCtrl.SetSkinnedMeshShader(null);
#endif
        }
    }

    void Start()
    {

    }

    protected Vector3 lastPos = Vector3.zero;
    protected AnimationData CurData;
    protected int index;
    protected void Update()
    {
        if (transform.position != lastPos && !IngoreGround)
        {
            transform.position = ActorMoveFSM.LineCast(transform.position, true);
            lastPos = transform.position;
        }
        if (anim != null && animData != null && CurData != null && anim[CurData.mClipName] != null)
        {
            if (anim[CurData.mClipName].time >= CurData.times || !anim.isPlaying)
            {
                if (index < animData.Length)
                {
                    CurData = animData[index];
                    PlayAnim(CurData);
                    index++;
                }
            }
        }
    }

    protected GameObject AssertObject;
    protected new void OnDestroy()
    {
        if (rendererCtrl != null)
        {
            rendererCtrl.OnCombineSuceess -= OnCombineSucess;
        }
        base.OnDestroy();
    }

    protected void OnEnable()
    {
        if (isDummy && AssertObject != null)
        {
            CreateInstantiate(AssertObject , EResult.Success , (x , y)=>{
                StartPlay();
            });
        }
    }

    public void StartPlay()
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        index = 0;
        if (animData != null && animData.Length > index)
        {
            CurData = animData[0];
            PlayAnim(CurData);
            index++;
        }
    }

    public void StartPlay(AnimationData _animData)
    {
        PlayAnim(_animData);
    }
    protected void PlayAnim(AnimationData _animData)
    {
        if (_animData == null)
            return;

        if (anim == null)
            return;

        if (anim[_animData.mClipName] != null)
        {
            anim[_animData.mClipName].wrapMode = _animData.mClipMode;
            anim.CrossFade(_animData.mClipName);
        }
        else
        {
            exResources.GetAnimation(_animData.mClipName, (_asset, result) =>
            {
                if (result == EResult.Success)
                {
                    AnimationState state = GetAnimationState(_animData.mClipName, _asset, true);
                    if (state)
                    {
                        state.layer = 0;
                        state.wrapMode = _animData.mClipMode;
                    }
                    anim.Rewind(_animData.mClipName);
                    anim.CrossFade(_animData.mClipName);
                }
            });
        }
    }
    protected AnimationState GetAnimationState(string _name, AnimationClip _clip, bool _replace = false)
    {
        if (_replace)
        {
            AnimationState currentState = anim[_name];
            if (!_clip)
            {
                return currentState;
            }
            else
            {
                if (currentState)
                {
                    if (currentState.clip == _clip)
                    {
                        return currentState;
                    }
                    else
                    { 
                        anim.RemoveClip(_name);
                    }
                }
            }
        }
        else
        {
            AnimationState newState = anim[_name];
            if (newState)
            {
                return newState;
            }
            else
            {
                if (!_clip)
                {
                    return null;
                }
            }
        }
       
        anim.AddClip(_clip, _name);

        AnimationState _state = anim[_name];
        return _state;
    }
}
