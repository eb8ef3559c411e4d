/*
 * Hosts a cutscene effect: CreateNew builds an empty holder under a parent, and CreateEff loads an
 * effect instance by name and attaches it at the holder's origin. Update passes the holder's
 * position through ActorMoveFSM.LineCast whenever it has moved.
 */
using UnityEngine;

public class CGEffect : MonoBehaviour {
    public string mEffectName;
    protected FXRoot mFxRoot;
	// Use this for initialization
	public void Start () {
	}
    public void CreateEff(CutSceneEffectCtrl _ctrl)
    {
        // Counts as pending until the load callback runs and decrements it.
        GameStageUtility.cutScenePendings++;
        AssetMng.GetEffectInstance(_ctrl.effectname, (xAsset) =>
        {
            GameStageUtility.cutScenePendings--;
            xAsset.transform.parent = this.transform;
            xAsset.transform.localPosition = Vector3.zero;
            xAsset.transform.localRotation = Quaternion.identity;
            mFxRoot = xAsset.GetComponent<FXRoot>();
        }, true);
    }
	
    protected Vector3 lastPos = Vector3.zero;
    protected void Update()
    {
        if (transform.position != lastPos)
        {
            // Recast only when the position changed since the last cast, so a still object does no
            // cast each frame.
            transform.position = ActorMoveFSM.LineCast(transform.position, true);
            lastPos = transform.position;
        }
    }
    public static CGEffect CreateNew(Transform _parent , string _effectName)
    {
        GameObject _go = new GameObject("CGEffect");
        _go.transform.parent = _parent;
        _go.SetActive(_parent.gameObject.activeSelf);
        _go.transform.localPosition = Vector3.zero;
        _go.transform.localRotation = Quaternion.identity;
        CGEffect _comp = _go.AddComponent<CGEffect>();
        _comp.mEffectName = _effectName;

        return _comp;
    }
}
