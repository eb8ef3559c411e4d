/*
 * Lets the player send a call-together command for a camp picked from a popup, and shows its
 * cooldown. Enabling the window or receiving the command's feedback event starts a one-second
 * countdown coroutine. The coroutine decrements the shared cooldown value in the angel manager's
 * data while the confirm button's collider is off.
 */
using UnityEngine;
using System.Collections;
using System;

public class MassWnd : MonoBehaviour
{
	public GameObject close;
	public UIPopupList list;
	public GameObject sureBtn;
	//cd状态
	public UILabel cdlab;
	/// <summary>
	/// 执行CD时间
	/// </summary>
	private Coroutine currentCDCoroutine;

	void Awake()
	{
		if (close != null)
		{
			UIEventListener.Get(close).onClick = delegate {
				gameObject.SetActive(false);
			};
		}

		if(sureBtn != null)
		{
			UIEventListener.Get(sureBtn).onClick = delegate {
				// The popup value is parsed as an integer, so list entries must be numeric text.
				ulong camp = (ulong)Convert.ToInt32(list.value);
				GameCenter.angelMng.C2S_CallTogether(camp);
			};
		}
	}

	void OnEnable()
	{
		GameCenter.angelMng.OnCallTogetherToLeaderEvent += OnCallTogether;

		if(GameCenter.angelMng.CurJurisInfo.cdtime > 0)
		{
			// Stops any running countdown first; two loops would each decrement cdtime and halve
			// the wait.
			if(currentCDCoroutine != null)
			{
				StopCoroutine(currentCDCoroutine);
				currentCDCoroutine = null;
			}

			currentCDCoroutine = StartCoroutine(StartCDTime());
		}
	}

	void OnDisable()
	{
		GameCenter.angelMng.OnCallTogetherToLeaderEvent -= OnCallTogether;
	}

	/// <summary>
	/// 当召集命令反馈时
	/// </summary>
	void OnCallTogether ()
	{
		if(GameCenter.angelMng.CurJurisInfo.cdtime > 0)
		{
			if(currentCDCoroutine != null)
			{
				StopCoroutine(currentCDCoroutine);
				currentCDCoroutine = null;
			}
			
			currentCDCoroutine = StartCoroutine(StartCDTime());
		}
	}
	/// <summary>
	/// 召唤命令CD
	/// </summary>
	IEnumerator StartCDTime ()
	{
		BoxCollider buttonCollider = sureBtn.GetComponent<BoxCollider>();
		if(buttonCollider != null)
		{
			buttonCollider.enabled = false;
		}

		while (GameCenter.angelMng.CurJurisInfo.cdtime > 0)
		{
			//CD时间-1
			GameCenter.angelMng.CurJurisInfo.cdtime--;

			DateTime cdTime = TimeStamp.GetUinxTime((int)GameCenter.angelMng.CurJurisInfo.cdtime);
			// Fields are not zero-padded, e.g. minute 2 second 4 reads "[b] 0:2:4".
			cdlab.text = "[b] 0:" + cdTime.Minute +  ":" + cdTime.Second;
			yield return SettingsMng.wait_1_Seconds;
		}

		if(buttonCollider != null)
		{
			buttonCollider.enabled = true;
		}

		TextReplaceConfigRef textReplaceData = ConfigMng.Instance.GetTextReplaceConfigRef(114);
		// Missing config text leaves the label empty.
		cdlab.text = textReplaceData != null ? textReplaceData.textReplace : string.Empty;
	}
}
