using UnityEngine;

public class BuffTitle : MonoBehaviour {
	
	/// <summary>
	/// buff的icon
	/// </summary>
	public UISprite buffIcon;
	
	/// <summary>
	/// 增加属性 颜色
	/// </summary>
	public GameObject advBuff;
	
	/// <summary>
	/// 减少属性 颜色
	/// </summary>
	public GameObject deBuff;
	

	/// <summary>
	/// Sets only the icon and the positive/negative marker; titles have no name or time.
	/// </summary>
	public void FillBuff(BuffInfo info)
	{
		if (advBuff != null)
		{
			advBuff.SetActive(info.Positive);
		}
		if (deBuff != null)
		{
			deBuff.SetActive(!info.Positive);
		}
		if (buffIcon != null)
		{
			buffIcon.spriteName = info.IconName;
		}

	}
	
	
}
