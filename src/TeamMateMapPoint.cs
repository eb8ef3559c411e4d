/*
 * Moves a map marker to follow a teammate. SetTarget subscribes to the target's position updates,
 * and each update places the marker at the target's X and Z scaled by xRate and yRate. Until
 * SetRate is called, both scales stay at Mathf.PI.
 */
using UnityEngine;

public class TeamMateMapPoint : MonoBehaviour
{
    protected TeamMapInfo target;
    protected UISprite us;
    protected float xRate = Mathf.PI;
    protected float yRate = Mathf.PI;

    public void SetTarget(TeamMapInfo _sm)
    {
        target = _sm;
        target.OnPositionUpdate += OnPositionChange;
    }

    public void SetRate(float _x, float _y)
    {
        xRate = _x;
        yRate = _y;
    }

    void OnDestroy()
    {
        if (target != null)
        {
            target.OnPositionUpdate -= OnPositionChange;
            Destroy(gameObject);
        }
    }

    protected void OnPositionChange()
    {
        // The Unity null check on this skips position updates that reach a marker whose object has
        // already been destroyed.
        if (this == null || target == null || transform == null)
        {
            return;
        }
        transform.localPosition = new Vector3(target.PosX * xRate, target.PosZ * yRate, 0);
    }
}
