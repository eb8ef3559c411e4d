/*
 * Queues asset-bundle loads, finishes them in Update and returns each bundle's main asset through
 * the request's callback. LoadAsset wraps the typed callback so that a successful load of the
 * wrong type reports Failed. It also returns a DownloadID whose cancelled flag Update checks
 * before loading. Results are kept in loadedDic by url when asked, and later requests for that url
 * reuse them without opening the file. The static effect helpers go through instance, so Init must
 * have run before they are used.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 资源加载管理。LoadAsset 把请求排进队列，在 Update 里加载（最早是请求后的那一帧），
/// 再以 (资源, 结果) 回调。加载过的资源按 url 缓存，UnloadUrl 释放。
/// </summary>
public class AssetMng : MonoBehaviour
{
	/// <summary>
	/// 一次加载请求的句柄，CancelDownload 用它取消还没完成的加载（取消后不再回调）。
	/// </summary>
	public class DownloadID
	{
		public string url;
		public bool cancelled;
		public bool cache;
		internal Action<UnityEngine.Object, EResult> onLoaded;
	}

	public static AssetMng instance;

	/// <summary>
	/// 城镇、副本运行中为 true：这时每帧只完成一个加载，免得一帧里加载太多而卡顿；其余时候队列一帧里全部完成。
	/// </summary>
	public static bool needWaitInit;

	public const string extension = ".unity3d";

	protected Queue<DownloadID> waitList = new Queue<DownloadID>();

	protected Dictionary<string, UnityEngine.Object> loadedDic = new Dictionary<string, UnityEngine.Object>();

	public void Init()
	{
		instance = this;
		waitList.Clear();
		loadedDic.Clear();
	}

	/// <summary>
	/// 目录的完整路径（不带扩展名），文件名直接接在后面。例如 ("Config/", PersistentDataPath) 得到 persistentDataPath + "/Config/"。
	/// </summary>
	public static string GetPathWithoutExtension(string _path, AssetPathType _type = AssetPathType.PersistentDataPath)
	{
		string root;
		switch (_type)
		{
			case AssetPathType.StreamingAssetsPath:
				root = Application.streamingAssetsPath;
				break;
			case AssetPathType.DataPath:
				root = Application.dataPath;
				break;
			case AssetPathType.TemporaryCachePath:
				root = Application.temporaryCachePath;
				break;
			case AssetPathType.Http:
				return _path;
			default:
				root = Application.persistentDataPath;
				break;
		}
		// TrimEnd keeps exactly one slash between root and path, so a root ending in "/" plus
		// "Effect/a" still gives root/Effect/a.
		return root.TrimEnd('/') + "/" + _path;
	}

	/// <summary>
	/// 资源文件的完整路径，带 ".unity3d" 扩展名。
	/// </summary>
	public static string GetPathWithExtension(string _path, AssetPathType _type)
	{
		return GetPathWithoutExtension(_path, _type) + extension;
	}

	/// <summary>
	/// 加载 _url 的主资源。文件不存在回调 (null, NotFound)，类型不符回调 (null, Failed)。
	/// _cache 为 false 时资源用完不留在缓存里（配置表只读一次）。
	/// </summary>
	public DownloadID LoadAsset<T>(string _url, Action<T, EResult> _callback, bool _cache = true) where T : UnityEngine.Object
	{
		DownloadID id = new DownloadID();
		id.url = _url;
		id.cache = _cache;
		id.onLoaded = (x, y) =>
		{
			T asset = x as T;
			if (_callback != null)
			{
				// A null asset with NotFound stays NotFound; only Success with a failed cast
				// becomes Failed.
				_callback(asset, (y == EResult.Success && asset == null) ? EResult.Failed : y);
			}
		};
		waitList.Enqueue(id);
		return id;
	}

	public void CancelDownload(DownloadID _id)
	{
		if (_id != null)
		{
			_id.cancelled = true;
		}
	}

	public void UnloadUrl(string _url)
	{
		loadedDic.Remove(_url);
	}

	protected void Update()
	{
		// 回调里可能再发起加载，新请求留到下一帧
		int count = needWaitInit ? Math.Min(1, waitList.Count) : waitList.Count;
		for (int i = 0; i < count; i++)
		{
			DownloadID id = waitList.Dequeue();
			// A cancelled request still uses up one of this frame's slots, so while needWaitInit
			// is set it can take the whole frame.
			if (id.cancelled)
			{
				continue;
			}
			UnityEngine.Object asset;
			EResult result = EResult.Success;
			// A cached asset is returned even when this request has cache false; a missing file
			// leaves asset null and skips the cache.
			if (!loadedDic.TryGetValue(id.url, out asset))
			{
				AssetBundle bundle = AssetBundle.LoadFromFile(id.url);
				if (bundle == null)
				{
					result = EResult.NotFound;
				}
				else
				{
					asset = bundle.mainAsset;
					if (id.cache)
					{
						loadedDic[id.url] = asset;
					}
				}
			}
			id.onLoaded(asset, result);
		}
	}

	/// <summary>
	/// 加载特效资源并实例化一份，成功才回调（参数是实例）。_active 是实例的激活状态。
	/// </summary>
	public static void GetEffectInstance(string _name, Action<GameObject> _callback, bool _active)
	{
		GetEeffctAssetObject(_name, (x) =>
		{
			// Instantiate appends "(Clone)" to the name; copying the asset's name back undoes
			// that.
			GameObject obj = Instantiate(x) as GameObject;
			obj.name = x.name;
			obj.SetActive(_active);
			if (_callback != null)
			{
				_callback(obj);
			}
		});
	}

	/// <summary>
	/// 加载特效资源（不实例化，留在缓存里），成功才回调。
	/// </summary>
	public static void GetEeffctAssetObject(string _name, Action<GameObject> _callback)
	{
		// Failed or missing loads are dropped here, so _callback never receives null through this
		// path.
		instance.LoadAsset<GameObject>(GetPathWithExtension("Effect/" + _name, AssetPathType.PersistentDataPath), (x, y) =>
		{
			if (y == EResult.Success && _callback != null)
			{
				_callback(x);
			}
		});
	}
}
