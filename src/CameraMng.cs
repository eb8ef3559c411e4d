/*
 * Moves the main camera toward a target plus an offset in LateUpdate, after objects have moved
 * that frame. FocusOn sets the target, offset and duration. While time remains, the camera closes
 * in by an interpolated step; afterwards it sits exactly at target plus offset each frame and
 * follows the target. The other methods toggle the black cover or store flags.
 */
using UnityEngine;

/// <summary>
/// 摄像机管理(挂在 GameCenter 上):主摄像机跟随与对焦、界面摄像机、黑屏遮挡、死亡置灰
/// </summary>
public class CameraMng : MonoBehaviour
{
    public Camera mainCamera;
    public Camera uiCamera;
    /// <summary>
    /// 切场景时的全屏黑色遮挡
    /// </summary>
    public GameObject blackCover;
    /// <summary>
    /// 主摄像机是否跟随目标
    /// </summary>
    public bool updateMainCamera = true;
    /// <summary>
    /// 当前场景的逻辑地图(小地图用)
    /// </summary>
    public Texture2D curLogicMapTex2D;
    /// <summary>
    /// 跟随时摄像机相对目标的偏移
    /// </summary>
    public Vector3 followOffset = new Vector3(0, 12, -12);

    protected bool uiCameraLocked = false;
    protected bool mainCameraGray = false;
    protected Transform focusTarget;
    protected Vector3 focusOffset;
    protected float focusTime;
    protected float focusLeft;

    /// <summary>
    /// 打开/关闭全屏黑色遮挡
    /// </summary>
    public void BlackCoverAll(bool _cover)
    {
        if (blackCover != null)
        {
            blackCover.SetActive(_cover);
        }
    }

    /// <summary>
    /// 锁定界面摄像机(倒计时、广告页期间)
    /// </summary>
    public void LockUICamera(bool _lock)
    {
        uiCameraLocked = _lock;
    }

    /// <summary>
    /// 主摄像机画面置灰(死亡时)
    /// </summary>
    public void MainCameraSetGray(bool _gray)
    {
        mainCameraGray = _gray;
    }

    /// <summary>
    /// 在 _time 秒内把摄像机移到目标:以目标为中心,水平偏移 _x,高度 _y,距离 _distance
    /// </summary>
    public void FocusOn(InteractiveObject _target, float _x, float _y, float _distance, float _time)
    {
        if (_target == null) return;
        // The offset is on world axes, not the target's facing.
        FocusOn(_target.transform, new Vector3(_x, _y, -_distance), _time);
    }

    /// <summary>
    /// 在 _time 秒内回到目标的跟随位置
    /// </summary>
    public void FocusOn(InteractiveObject _target, float _time)
    {
        if (_target == null) return;
        FocusOn(_target.transform, followOffset, _time);
    }

    protected void FocusOn(Transform _target, Vector3 _offset, float _time)
    {
        focusTarget = _target;
        focusOffset = _offset;
        // The floor keeps LateUpdate from dividing by zero when _time is 0 or negative.
        focusTime = Mathf.Max(_time, 0.0001f);
        focusLeft = focusTime;
        updateMainCamera = true;
    }

    void LateUpdate()
    {
        if (!updateMainCamera || mainCamera == null || focusTarget == null) return;
        Vector3 dest = focusTarget.position + focusOffset;
        if (focusLeft > 0)
        {
            // Dividing by the time left spreads the remaining gap over the frames. With focusLeft
            // 1 and deltaTime 0.25, t is 0.25, then 1/3 of what remains, and Clamp01 lands the
            // camera on dest in the last frame.
            float t = Mathf.Clamp01(Time.deltaTime / focusLeft);
            focusLeft -= Time.deltaTime;
            mainCamera.transform.position = Vector3.Lerp(mainCamera.transform.position, dest, t);
        }
        else
        {
            mainCamera.transform.position = dest;
        }
    }
}
