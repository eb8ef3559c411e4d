/*
 * Base for cutscene tracks: each owns one child object that subclasses name in EditorInit and
 * rebuild in RunInit, plus show and hide helpers.
 */
using UnityEngine;

public class CutSceneBaseCtrl : MonoBehaviour
{
    [HideInInspector]
    public GameObject actorGameObject;

    /// <summary>
    /// 编辑模式下的初始化
    /// </summary>
    public virtual void EditorInit()
    {
        // Skipped on repeated editor calls, so the child is created once.
        if (actorGameObject == null)
        {
            actorGameObject = new GameObject("BaseAct");
            actorGameObject.transform.parent = transform;
            actorGameObject.transform.localPosition = Vector3.zero;
            actorGameObject.transform.localRotation = Quaternion.identity;
            actorGameObject.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// 运行时的初始化
    /// </summary>
    public virtual void RunInit()
    {
        if (actorGameObject != null)
        {
            // Clears the previous run's content so each run starts from an empty child.
            NGUITools.DestroyChildren(actorGameObject.transform);
        }
    }

    public virtual void ResetThis()
    {
        // Virtual call, so a reset runs the subclass's full rebuild.
        RunInit();
    }

    /// <summary>
    /// 设置状态为激活
    /// </summary>
    public virtual void ActiveThis()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 设置状态为失活
    /// </summary>
    public virtual void HideThis()
    {
        gameObject.SetActive(false);
    }

}
