/*
 * Turns a resource type and name, or a config id, into a load. GetResource picks a folder by the
 * enum's int value. The model getters build a path, pass it with a callback to AssetMng.LoadAsset
 * and return its DownloadID. Getters that take an id look up the config row first and use the bare
 * id when no row exists.
 */
using System;
using UnityEngine;

/// <summary>
/// 资源获取入口:界面、贴图等从 Resources 同步加载;角色、装备、动作等模型经 AssetMng 异步下载
/// </summary>
public static class exResources
{
    /// <summary>
    /// 各 ResourceType 在 Resources 下的目录
    /// </summary>
    static readonly string[] folders = { "GUI/", "Player/", "Monster/", "NPC/", "Effect/", "SceneItem/", "Text/", "Texture/", "Other/", "Font/", "Sound/" };

    static GameObject itemUIprefab;
    /// <summary>
    /// 物品格子的预制
    /// </summary>
    public static GameObject ItemUIprefab
    {
        get
        {
            // Loaded once and kept in the static field. If the load fails, the field stays null
            // and the next access tries again.
            if (itemUIprefab == null)
            {
                itemUIprefab = GetResource(ResourceType.GUI, "Item_icon/Item_icon_p11") as GameObject;
            }
            return itemUIprefab;
        }
    }

    public static UnityEngine.Object GetResource(ResourceType _type, string _name)
    {
        // folders is indexed by the enum's int value, so ResourceType members must stay in the
        // array's order; for example, value 0 maps to "GUI/". A value past the end of the array
        // throws IndexOutOfRangeException.
        UnityEngine.Object obj = Resources.Load(folders[(int)_type] + _name);
        if (obj == null)
        {
            // A missing resource is logged, and null is returned to the caller.
            Debug.LogError("找不到资源:" + folders[(int)_type] + _name);
        }
        return obj;
    }

    static AssetMng.DownloadID Load<T>(string _path, Action<T, EResult> _callback, bool _cache = true) where T : UnityEngine.Object
    {
        // The path is resolved under the persistent data path by AssetMng.GetPathWithExtension.
        // _cache defaults to true, and only GetRace passes its own value.
        return AssetMng.instance.LoadAsset<T>(AssetMng.GetPathWithExtension(_path, AssetPathType.PersistentDataPath), _callback, _cache);
    }

    /// <summary>
    /// 主角模型(按职业)
    /// </summary>
    public static AssetMng.DownloadID GetRace(int _prof, Action<GameObject, EResult> _callback, bool _cache)
    {
        return Load("Player/" + _prof, _callback, _cache);
    }

    public static AssetMng.DownloadID GetMob(int _id, Action<GameObject, EResult> _callback)
    {
        MonsterRef mobRef = ConfigMng.Instance.GetMonsterRef(_id);
        // Uses the row's res name, or the bare id when no MonsterRef exists; for example, id 1001
        // with no row loads "Monster/1001".
        return Load("Monster/" + (mobRef == null ? _id.ToString() : mobRef.res), _callback);
    }

    public static AssetMng.DownloadID GetNPC(int _id, Action<GameObject, EResult> _callback)
    {
        NPCTypeRef npcRef = ConfigMng.Instance.GetNPCTypeRef(_id);
        return Load("NPC/" + (npcRef == null ? _id.ToString() : npcRef.res), _callback);
    }

    public static AssetMng.DownloadID GetPet(string _assetName, Action<GameObject, EResult> _callback)
    {
        return Load("Pet/" + _assetName, _callback);
    }

    public static AssetMng.DownloadID GetEquipment(int _id, Action<GameObject, EResult> _callback)
    {
        EquipmentRef equipRef = ConfigMng.Instance.GetEquipmentRef(_id);
        // The equipment model name is lower-cased; the monster and NPC res names are used as they
        // are.
        return Load("Item/" + (equipRef == null ? _id.ToString() : equipRef.equip_model.ToLower()), _callback);
    }

    public static AssetMng.DownloadID GetAnimation(string _clipName, Action<AnimationClip, EResult> _callback)
    {
        return Load("Animation/" + _clipName, _callback);
    }
}
