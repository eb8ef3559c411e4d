/*
 * Loads one 3D model asset, chosen by a type and configID, and makes it a child of this object.
 * LoadModel first clears any current model or pending download, then starts an asynchronous load
 * whose callback, OnLoaded, instantiates the asset and applies the stored local position, rotation
 * and scale. Transform setters can be called before or after the load, because the values are kept
 * in fields and reapplied whenever a model exists. OnModelLoadFinished is raised only after a
 * successful instantiate.
 */
using System;
using UnityEngine;

/// <summary>
/// 挂在界面贴图上:按类型和配置ID(configID)加载一个3D模型显示,并可调整模型的位置、旋转、缩放
/// </summary>
public class Load3DObject : MonoBehaviour
{
    /// <summary>
    /// 模型的配置ID(随从ID、物品ID、怪物ID等,按 LoadModel 的类型解释)
    /// </summary>
    public int configID;
    public event Action OnModelLoadFinished;

    protected GameObject model;
    /// <summary>
    /// Held only while a load is pending, so CleanModel can cancel it and a stale callback cannot
    /// attach an old model.
    /// </summary>
    protected AssetMng.DownloadID downloadID;
    /// <summary>
    /// Stored apart from the model, so values set before the asset arrives are still applied in
    /// OnLoaded.
    /// </summary>
    protected Vector3 modelPosition = Vector3.zero;
    protected Vector3 modelRotation = Vector3.zero;
    protected Vector3 modelScale = Vector3.one;

    public void LoadModel(NGUI3DType _type)
    {
        // Cleared first so that only one model or download exists at a time.
        CleanModel();
        Action<GameObject, EResult> callback = OnLoaded;
        switch (_type)
        {
            case NGUI3DType.Player: downloadID = exResources.GetRace(configID, callback, true); break;
            case NGUI3DType.NPC: downloadID = exResources.GetNPC(configID, callback); break;
            case NGUI3DType.Monster: downloadID = exResources.GetMob(configID, callback); break;
            case NGUI3DType.Equipment: downloadID = exResources.GetEquipment(configID, callback); break;
            // If the entourage row is missing, nothing is requested, downloadID stays null and no
            // callback or event follows.
            case NGUI3DType.Entourage:
                EntourageRef entourageRef = ConfigMng.Instance.GetEntourageRef(configID);
                if (entourageRef != null)
                {
                    downloadID = AssetMng.instance.LoadAsset<GameObject>(AssetMng.GetPathWithExtension("Entourage/" + entourageRef.res_name, AssetPathType.PersistentDataPath), callback);
                }
                break;
            default:
                Debug.LogError("Load3DObject 不支持的类型:" + _type);
                break;
        }
    }

    protected void OnLoaded(GameObject _asset, EResult _result)
    {
        downloadID = null;
        // A failed or empty load leaves no model and raises no finish event.
        if (_result != EResult.Success || _asset == null) return;
        model = Instantiate(_asset) as GameObject;
        model.name = _asset.name;
        // Parenting comes before ApplyTransform, so the stored values are local to this object.
        model.transform.parent = transform;
        ApplyTransform();
        if (OnModelLoadFinished != null) OnModelLoadFinished();
    }

    public void CleanModel()
    {
        if (downloadID != null && AssetMng.instance != null) AssetMng.instance.CancelDownload(downloadID);
        downloadID = null;
        if (model != null) Destroy(model);
        model = null;
    }

    public void SetModelPosition(Vector3 _pos)
    {
        modelPosition = _pos;
        ApplyTransform();
    }

    public void SetModelRotatetion(Vector3 _euler)
    {
        modelRotation = _euler;
        ApplyTransform();
    }

    public void SetModelScale(Vector3 _scale)
    {
        modelScale = _scale;
        ApplyTransform();
    }

    protected void ApplyTransform()
    {
        if (model == null) return;
        model.transform.localPosition = modelPosition;
        model.transform.localEulerAngles = modelRotation;
        model.transform.localScale = modelScale;
    }
}
