/*
 * Pools reusable UI and effect objects by type. Put runs OnDespawned, parents the object under the
 * spawner, hides it and pushes it onto the stack for its runtime type. Take pops from the stack
 * for the requested type, reactivates the object and returns it. Spawn methods try the pool first,
 * create a new object only when the pool yields nothing, and then call OnSpawned to place it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象池：按类型存放回收的 PoolObject，取出时优先复用，没有再新建。挂在 GameCenter 物体上。
/// </summary>
public class Spawner : MonoBehaviour
{
    protected Dictionary<Type, Stack<PoolObject>> pool = new Dictionary<Type, Stack<PoolObject>>();

    protected T Take<T>() where T : PoolObject
    {
        Stack<PoolObject> stack;
        // Pops until a usable object appears, dropping entries whose objects are gone; an empty or
        // missing stack returns null.
        while (pool.TryGetValue(typeof(T), out stack) && stack.Count > 0)
        {
            T obj = stack.Pop() as T;
            if (obj != null && obj.gameObject != null)
            {
                obj.gameObject.SetActive(true);
                return obj;
            }
        }
        return null;
    }

    protected void Put(PoolObject _obj)
    {
        // Objects not currently spawned are ignored, so despawning twice never pushes the same
        // object twice.
        if (_obj == null || !_obj.BeSpawnedNow) return;
        _obj.OnDespawned();
        _obj.transform.parent = transform;
        _obj.gameObject.SetActive(false);
        Stack<PoolObject> stack;
        // Stacks are keyed by runtime type, so a subclass instance goes to its own stack and is
        // not returned by Take for the base type.
        if (!pool.TryGetValue(_obj.GetType(), out stack))
        {
            stack = new Stack<PoolObject>();
            pool[_obj.GetType()] = stack;
        }
        stack.Push(_obj);
    }

    protected ItemUI NewItemUI()
    {
        ItemUI item = Take<ItemUI>();
        if (item != null) return item;
        if (exResources.ItemUIprefab == null)
        {
            Debug.LogError("找不到预制：Item_icon/Item_icon_p11");
            return null;
        }
        GameObject go = Instantiate(exResources.ItemUIprefab) as GameObject;
        item = go.GetComponent<ItemUI>();
        // Adds the component when the prefab lacks it.
        if (item == null) item = go.AddComponent<ItemUI>();
        return item;
    }

    /// <summary>
    /// 取一个物品格子放进格子排列 _parent 的第 _index 格
    /// </summary>
    public ItemUI SpawnItemUI(UIExGrid _parent, int _index = 0, GameObject _tooltipTrigger = null)
    {
        // A null parent returns null without touching the pool.
        if (_parent == null) return null;
        ItemUI item = NewItemUI();
        if (item != null) item.OnSpawned(_parent, _index, _tooltipTrigger);
        return item;
    }

    /// <summary>
    /// 取一个物品格子挂到 _parent 下
    /// </summary>
    public ItemUI SpawnItemUI(Transform _parent, Vector3 _localPos, Vector3 _localScale, bool _showToolTip = true)
    {
        if (_parent == null) return null;
        ItemUI item = NewItemUI();
        if (item != null) item.OnSpawned(_parent, _localPos, _localScale, _showToolTip);
        return item;
    }

    public void DespawnItemUI(ItemUI _item)
    {
        Put(_item);
    }

    /// <summary>
    /// 小地图上跟随角色的点
    /// </summary>
    public SmartActorMapPoint SpawnSmartActorMapPoint(SmartActor _actor, Transform _parent, Vector3 _startPos)
    {
        if (_actor == null) return null;
        SmartActorMapPoint point = Take<SmartActorMapPoint>();
        // When the pool is empty, a bare object with the component is created.
        if (point == null) point = new GameObject("MapPoint").AddComponent<SmartActorMapPoint>();
        point.OnSpawned(_actor, _parent, _startPos);
        return point;
    }

    public void DespawnSmartActorMapPoint(SmartActorMapPoint _point)
    {
        Put(_point);
    }

    public void DespawnEffecter(PoolEffecter _effecter)
    {
        Put(_effecter);
    }

    public void DespawnIndicator(Indicator _indicator)
    {
        Put(_indicator);
    }
}
