/*
 * Moves the GameObject along a list of world points at speed units per second on the horizontal
 * plane. MoveTo and MoveAlong set a path and raise OnMoveStart only when idle. Update advances
 * nextPathPoint and turns the object toward each segment, and passing the last point (less
 * stopDistance) calls StopMoving, which raises OnMoveEnd. LockMoving stops the actor and makes
 * later MoveAlong calls do nothing until UnLockMoving.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色移动：沿路径点以 speed 匀速走，走到终点（或离终点 stopDistance 以内）停下。
/// 场景没有地形数据，路径就是直线上的目标点，高度保持不变。
/// </summary>
public class ActorMoveFSM : MonoBehaviour
{
    public float speed = 4f;
    /// <summary>当前路径（世界坐标点）</summary>
    public List<Vector3> path;
    /// <summary>下一个要到达的路径点下标</summary>
    public int nextPathPoint = 0;
    public bool isMoving = false;
    protected bool lockMoving = false;
    protected float stopDistance = 0f;
    public Action OnMoveStart;
    public Action OnMoveEnd;

    /// <summary>
    /// 贴地：没有地形碰撞数据，位置原样返回
    /// </summary>
    public static Vector3 LineCast(Vector3 _pos, bool _ignoreObstacle)
    {
        return _pos;
    }

    public void MoveTo(Vector3 _dest, float _stopDistance = 0f)
    {
        MoveAlong(new List<Vector3> { _dest }, _stopDistance);
    }

    public void MoveAlong(List<Vector3> _path, float _stopDistance = 0f)
    {
        if (lockMoving || _path == null || _path.Count == 0) return;
        path = _path;
        nextPathPoint = 0;
        stopDistance = _stopDistance;
        // A new path given while already moving restarts from its first point without raising
        // OnMoveStart again.
        if (!isMoving)
        {
            isMoving = true;
            if (OnMoveStart != null) OnMoveStart();
        }
    }

    public void StopMoving()
    {
        path = null;
        nextPathPoint = 0;
        if (isMoving)
        {
            isMoving = false;
            if (OnMoveEnd != null) OnMoveEnd();
        }
    }

    public void LockMoving()
    {
        StopMoving();
        lockMoving = true;
    }

    public void UnLockMoving()
    {
        lockMoving = false;
    }

    public void FaceTo(float _angle)
    {
        transform.localEulerAngles = new Vector3(0f, _angle, 0f);
    }

    protected void Update()
    {
        if (!isMoving || path == null) return;
        float step = speed * Time.deltaTime;
        while (step > 0f && nextPathPoint < path.Count)
        {
            Vector3 pos = transform.position;
            Vector3 target = path[nextPathPoint];
            // Height is taken from the actor, so the y of path points never matters.
            target.y = pos.y;
            Vector3 delta = target - pos;
            float dist = delta.magnitude;
            bool last = nextPathPoint == path.Count - 1;
            // Only the final point is cut short. With stopDistance 0.5 and that point 3 away, need
            // is 2.5; at speed 4 and deltaTime 0.5 (step 2) the actor moves 2/3 of the way, and
            // the next frame covers the last 0.5 and stops.
            float need = last ? Mathf.Max(0f, dist - stopDistance) : dist;
            if (dist > 0.0001f) FaceTo((float)(Math.Atan2(delta.x, delta.z) * Mathf.Rad2Deg));
            if (need <= step)
            {
                transform.position = pos + (dist > 0.0001f ? delta * (need / dist) : Vector3.zero);
                step -= need;
                nextPathPoint++;
                if (last) break;
            }
            else
            {
                transform.position = pos + delta * (step / dist);
                step = 0f;
            }
        }
        if (nextPathPoint >= path.Count) StopMoving();
    }
}
