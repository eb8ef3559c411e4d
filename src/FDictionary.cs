/*
 * A thin wrapper whose members forward to one inner Dictionary<object, object>; only the getter
 * differs from the inner dictionary, by using TryGetValue.
 */
using System.Collections.Generic;

/// <summary>
/// 非泛型的键值表（配置表、各管理器的数据表都用它）：键和值都是 object，按加入的顺序遍历。
/// 取一个不存在的键得到 null，不抛异常；写入已有的键覆盖旧值。
/// 键按 Equals 比较，所以以枚举存入的键要用同一枚举去取，用 int 取不到。
/// </summary>
public class FDictionary
{
	protected Dictionary<object, object> dic = new Dictionary<object, object>();

	public object this[object _key]
	{
		get
		{
			object value;
			// TryGetValue leaves value null when the key is absent, so a missing key and a stored
			// null look the same to callers; ContainsKey tells them apart.
			dic.TryGetValue(_key, out value);
			return value;
		}
		set
		{
			dic[_key] = value;
		}
	}

	public int Count
	{
		get { return dic.Count; }
	}

	public Dictionary<object, object>.KeyCollection Keys
	{
		get { return dic.Keys; }
	}

	public Dictionary<object, object>.ValueCollection Values
	{
		get { return dic.Values; }
	}

	public bool ContainsKey(object _key)
	{
		return dic.ContainsKey(_key);
	}

	/// <summary>
	/// 与索引器写入不同，键已存在时抛异常。
	/// </summary>
	public void Add(object _key, object _value)
	{
		dic.Add(_key, _value);
	}

	public bool Remove(object _key)
	{
		return dic.Remove(_key);
	}

	public void Clear()
	{
		dic.Clear();
	}
}
