/*
 * Holds the current stage's scene identity and a two-level registry of scene objects, keyed first
 * by ObjectType and then by id. Objects enter through AddObject and are read through GetObject and
 * GetObjects; both readers prune entries whose Unity object has been destroyed. UnRegistAll
 * destroys and forgets them all together. Server positions map directly onto world x and z at one
 * unit per cell, the same grid that the gizmo helpers outline.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏阶段：GameCenter 每进入一个状态就在 Stage 物体上挂一个对应的阶段组件（更新、登录、选人、建角、城镇、副本）。
/// 阶段记着当前场景（SceneID、SceneType）和场景管理 sceneMng，并按类型、id 登记场景里的物体。
/// 切换状态时 GameCenter 先 UnRegistAll 再销毁它。
/// </summary>
public class GameStage : MonoBehaviour
{
    public SceneMng sceneMng = null;

    protected int sceneID = 0;
    public int SceneID
    {
        get { return sceneID; }
    }

    protected SceneType sceneType = SceneType.NONE;
    public SceneType SceneType
    {
        get { return sceneType; }
    }

    /// <summary>
    /// 场景物体，按类型再按 id 登记。同一 id 再登记时替换旧的；已销毁的物体在查找时剔除。
    /// </summary>
    protected Dictionary<ObjectType, Dictionary<ulong, InteractiveObject>> objectDic = new Dictionary<ObjectType, Dictionary<ulong, InteractiveObject>>();

    public void AddObject(InteractiveObject _obj)
    {
        if (_obj == null)
        {
            return;
        }
        // Inner tables are created on first use, one per type; an id only has to be unique within
        // its type.
        if (!objectDic.ContainsKey(_obj.typeID))
        {
            objectDic[_obj.typeID] = new Dictionary<ulong, InteractiveObject>();
        }
        objectDic[_obj.typeID][_obj.id] = _obj;
    }

    public InteractiveObject GetObject(ObjectType _type, ulong _id)
    {
        Dictionary<ulong, InteractiveObject> dic;
        InteractiveObject obj;
        if (!objectDic.TryGetValue(_type, out dic) || !dic.TryGetValue(_id, out obj))
        {
            return null;
        }
        // Unity's overloaded == reports a destroyed object as null, so the stale entry is removed
        // here and later lookups skip it.
        if (obj == null)
        {
            dic.Remove(_id);
            return null;
        }
        return obj;
    }

    /// <summary>
    /// 某一类型下仍然存在的物体，能转成 T 的才收入。
    /// </summary>
    public List<T> GetObjects<T>(ObjectType _type) where T : InteractiveObject
    {
        List<T> list = new List<T>();
        Dictionary<ulong, InteractiveObject> dic;
        if (objectDic.TryGetValue(_type, out dic))
        {
            // Dead keys are gathered and removed after the loop, because removing from a
            // Dictionary while enumerating it throws.
            List<ulong> dead = new List<ulong>();
            foreach (KeyValuePair<ulong, InteractiveObject> pair in dic)
            {
                if (pair.Value == null)
                {
                    dead.Add(pair.Key);
                }
                else if (pair.Value is T)
                {
                    list.Add(pair.Value as T);
                }
            }
            foreach (ulong id in dead)
            {
                dic.Remove(id);
            }
        }
        return list;
    }

    /// <summary>
    /// 按服务器坐标摆放：服务器的 (x, z) 是整数格子，朝向是绕 y 轴的角度；高度保持物体当前的高度。
    /// </summary>
    public void PlaceGameObjectFromServer(InteractiveObject _obj, int _x, int _z, int _dir)
    {
        if (_obj == null)
        {
            return;
        }
        // Example: (12, 30, 90) puts the object at (12, y, 30), turned 90 degrees about y.
        _obj.transform.position = new Vector3(_x, _obj.transform.position.y, _z);
        _obj.transform.localEulerAngles = new Vector3(0f, _dir, 0f);
    }

    /// <summary>
    /// 离开阶段前解除登记：销毁登记的场景物体（主角留给下一个阶段）并清掉登记。
    /// </summary>
    public virtual void UnRegistAll()
    {
        foreach (Dictionary<ulong, InteractiveObject> dic in objectDic.Values)
        {
            foreach (InteractiveObject obj in dic.Values)
            {
                // Unity's Destroy takes effect at the end of the frame, but the registry is
                // cleared straight away either way.
                if (obj != null && obj != GameCenter.curMainPlayer) Destroy(obj.gameObject);
            }
        }
        objectDic.Clear();
    }

    /// <summary>
    /// 编辑器调试：把有物体的格子画成方框。一格是服务器坐标的 1x1，列 c 对应 x，行 r 对应 z。
    /// </summary>
    public void DrawSector(float _height)
    {
        foreach (Dictionary<ulong, InteractiveObject> dic in objectDic.Values)
        {
            foreach (InteractiveObject obj in dic.Values)
            {
                if (obj != null)
                {
                    // Flooring picks the cell: x 3.7 and z -0.2 draw the cell from (3, -1) to (4,
                    // 0).
                    DrawCell(Mathf.FloorToInt(obj.transform.position.x), Mathf.FloorToInt(obj.transform.position.z), _height);
                }
            }
        }
    }

    /// <summary>
    /// 编辑器调试：以 _sector 为中心、向四周各扩 _rangeC 列 _rangeR 行的格子画方框，范围里每个物体在它的位置画一个小球。
    /// </summary>
    public void DrawSectorObjectCountAt(Sector _sector, float _height, int _rangeC, int _rangeR)
    {
        if (_sector == null)
        {
            return;
        }
        // Example: centre (5, 5) with both ranges 1 draws the 3x3 cells with c and r from 4 to 6.
        for (int c = _sector.c - _rangeC; c <= _sector.c + _rangeC; c++)
        {
            for (int r = _sector.r - _rangeR; r <= _sector.r + _rangeR; r++)
            {
                DrawCell(c, r, _height);
            }
        }
        foreach (Dictionary<ulong, InteractiveObject> dic in objectDic.Values)
        {
            foreach (InteractiveObject obj in dic.Values)
            {
                // This uses the same floored cell test as DrawSector, so a sphere appears only for
                // objects inside the outlined block.
                if (obj != null && Mathf.Abs(Mathf.FloorToInt(obj.transform.position.x) - _sector.c) <= _rangeC && Mathf.Abs(Mathf.FloorToInt(obj.transform.position.z) - _sector.r) <= _rangeR)
                {
                    Gizmos.DrawSphere(new Vector3(obj.transform.position.x, _height, obj.transform.position.z), 0.2f);
                }
            }
        }
    }

    protected void DrawCell(int _c, int _r, float _height)
    {
        // The four corners run around the cell in order, and four lines close the one-unit square
        // at the given height.
        Vector3 a = new Vector3(_c, _height, _r);
        Vector3 b = new Vector3(_c + 1, _height, _r);
        Vector3 c = new Vector3(_c + 1, _height, _r + 1);
        Vector3 d = new Vector3(_c, _height, _r + 1);
        Gizmos.DrawLine(a, b);
        Gizmos.DrawLine(b, c);
        Gizmos.DrawLine(c, d);
        Gizmos.DrawLine(d, a);
    }
}
