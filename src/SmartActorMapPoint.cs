/*
 * A pooled UI sprite that tracks a SmartActor. On spawn it is parented, placed, tinted by actor
 * type and subscribed to the actor's sector-change event. On despawn it unsubscribes and drops the
 * actor. Each sector change moves it to the sector's column and row, scaled by xRate and yRate,
 * which SetRate can replace.
 */
using UnityEngine;

public class SmartActorMapPoint : PoolObject
{
    protected SmartActor target;
    protected UISprite us;
    /// <summary>
    /// Multiplier from sector column to local x; yRate does the same for row to local y.
    /// </summary>
    protected float xRate = 3.1415927f;
    protected float yRate = 3.1415927f;

    public void OnSpawned(SmartActor _sm, Transform _parent, Vector3 _startPos)
    {
        base.OnSpawned();
        base.transform.parent = _parent;
        base.transform.localScale = Vector3.one;
        base.transform.localPosition = _startPos;
        target = _sm;
        target.onSectorChanged += OnPositionChange;
        if (us == default(UISprite))
        {
            us = base.gameObject.GetComponent<UISprite>();
        }
        if(us != default(UISprite))
        {
            // Types not listed here keep the sprite's existing color.
            switch (target.typeID)
            {
                case ObjectType.MOB:
                    us.color = ConfigMng.Instance.GetRelationColor(GameCenter.curMainPlayer.Camp, _sm.Camp, GameCenter.curGameStage.SceneType);
                    break;
                case ObjectType.NPC:
                    us.color = Color.yellow;
                    break;
                case ObjectType.Player:
                    us.color = Color.green;
                    break;
            }
            us.ParentHasChanged();
        }
    }

    public override void OnDespawned()
    {
        base.OnDespawned();
        if (target != null)
        {
            // Unsubscribing keeps a pooled, reused marker from being moved by its previous actor.
            target.onSectorChanged -= OnPositionChange;
            target = null;
        }
        if (us != default(UISprite))
        {
            us.ParentHasChanged();
        }
    }

    protected void OnPositionChange(Sector _old, Sector _new)
    {
        if (this == null || target == null || target.isDummy || base.transform == null)
        {
            return;
        }
        // With column 4, row 2 and rates 10 and 5, the local position becomes (40, 10, 0).
        base.transform.localPosition = new Vector3(_new.c * xRate, _new.r * yRate, 0f);

    }

    public void SetRate(float _xRate, float _yRate)
    {
        xRate = _xRate;
        yRate = _yRate;
    }
}
