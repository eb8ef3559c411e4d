/*
 * Shows a panel, tkGo, that the check button toggles and the close button hides; each time it
 * opens, needLabel shows upNeed from the experience config for the main player's current level.
 * OnEnable hides the panel again whenever this object is enabled.
 */
using UnityEngine;

public class PeakLvUI : MonoBehaviour
{
	public GameObject checkBtn;                //打开图鉴的按钮
	public GameObject tkGo;                    //Tk
	public UILabel needLabel;                  //升级所需经验值
	public GameObject closeTkBtn;              //关闭Tk的按钮

	private void Awake()
	{
		if (checkBtn != null)
		{
			UIEventListener.Get(checkBtn).onClick = OnClickCheck;
		}
		if (closeTkBtn != null)
		{
			UIEventListener.Get(closeTkBtn).onClick = OnClickClose;
		}
	}

	private void OnEnable()
	{
		if (tkGo != null)
		{
			tkGo.SetActive(false);
		}
	}
	/// <summary>
	/// 点击图鉴按钮
	/// </summary>
	/// <param name="_go"></param>
	void OnClickCheck(GameObject _go)
	{
		if (tkGo != null)
		{
			// Toggling first means Refresh runs only when this click opened the panel.
			tkGo.SetActive(!tkGo.activeSelf);
		}
		if (tkGo != null && tkGo.activeSelf)
		{
			Refresh();
		}
	}
	/// <summary>
	/// 点击tk界面中的关闭按钮
	/// </summary>
	/// <param name="_go"></param>
	void OnClickClose(GameObject _go)
	{
		if (tkGo != null)
		{
			tkGo.SetActive(false);
		}
	}
	/// <summary>
	/// 刷新
	/// </summary>
	private void Refresh()
	{
		if (needLabel != null)
		{
			PlayerExpRef ref1 = ConfigMng.Instance.GetPlayerExpRef(GameCenter.curMainPlayer.Level);
			if (ref1 != null)
			{
				needLabel.text = ref1.upNeed.ToString();
			}

		}
	}
}
