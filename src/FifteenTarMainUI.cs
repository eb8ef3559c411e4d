/*
 * Fills one goal card from a TargetMainRef config row and the SevenTargetInfo that
 * GameCenter.sevenTargetMng holds for the same id. SetData shows the picture, the name and the
 * required item. It then compares the manager's TargetDays with the row's days to choose one of
 * three states: not yet open, past, or today. For today, progress counts measured against valCount
 * choose between the received mark, the check button and the receive button. Both buttons call the
 * same callback with the row, so the owner decides what a click does.
 */
using System;
using UnityEngine;

public class FifteenTarMainUI : MonoBehaviour
{
	public UILabel targetName;

	public ItemUI reqItem;

	public GameObject openObj;

	public GameObject noOpenObj;

	public GameObject hasObj;

	public GameObject checkBtn;

	public GameObject goReceiveBtn;

	public UILabel times;

	public UITexture pic;

	public UITexture picGray;

	/// <summary>
	/// Progress record for the row's id, looked up again on every SetData; it can be null, and the
	/// today branch handles that with a zero-progress view.
	/// </summary>
	private SevenTargetInfo curInfo;

	public void SetData(TargetMainRef refData, Action<TargetMainRef> _callback)
	{
		if (refData != null)
		{
			this.curInfo = GameCenter.sevenTargetMng.GetSevenTargetInfoById(refData.id);
			// The same texture goes to both the normal and the gray picture, so any gray look has
			// to come from the picGray widget itself.
			Texture res = exResources.GetResource(ResourceType.TEXTURE, refData.pic) as Texture;
			if (res != null)
			{
				if (this.pic != null)
				{
					this.pic.mainTexture = res;
				}
				if (this.picGray != null)
				{
					this.picGray.mainTexture = res;
				}
				res = null;
			}
			else
			{
				UnityEngine.Debug.LogError("找不到名为" + refData.pic + "的图片预制");
			}
			if (this.targetName != null)
			{
				// Config text stores line breaks as a backslash followed by n, and these become
				// real line breaks; the [b] prefix is NGUI bold markup.
				this.targetName.text = "[b]" + refData.targetText.Replace("\\n", "\r\n");
			}
			EquipmentInfo equip = new EquipmentInfo(refData.ipmItem, EquipmentBelongTo.PREVIEW);
			if (this.reqItem != null)
			{
				this.reqItem.FillInfo(equip);
			}
			// Example: with TargetDays 3, a row with days 2 is past, days 3 is today and days 4 is
			// not open; only the not-open case turns noOpenObj on.
			bool isPast = GameCenter.sevenTargetMng.TargetDays > refData.days;
			bool isToday = GameCenter.sevenTargetMng.TargetDays == refData.days;
			if (this.openObj != null)
			{
				this.openObj.SetActive(isToday || isPast);
			}
			if (this.noOpenObj != null)
			{
				this.noOpenObj.SetActive(!isPast && !isToday);
			}
			if (isPast)
			{
				if (this.times != null)
				{
					this.times.gameObject.SetActive(false);
				}
				if (this.hasObj != null)
				{
					this.hasObj.SetActive(true);
				}
				if (this.checkBtn != null)
				{
					this.checkBtn.SetActive(false);
				}
				if (this.goReceiveBtn != null)
				{
					this.goReceiveBtn.SetActive(false);
				}
			}
			else if (isToday)
			{
				if (this.curInfo != null)
				{
					// Received needs both the HasReceive flag and HaveGetTargetNum reaching
					// valCount. Receivable holds when the goal is not yet received and the total
					// has reached valCount, or whenever CanGetTargetNum is above zero. Example:
					// HasReceive false, total 5, valCount 5 shows the receive button; total 4 with
					// CanGetTargetNum 0 shows the check button.
					bool hasReceived = this.curInfo.HasReceive && this.curInfo.HaveGetTargetNum >= refData.valCount;
					bool canReceive = (!this.curInfo.HasReceive && this.curInfo.HaveTotalTargetNum >= refData.valCount) || this.curInfo.CanGetTargetNum > 0;
					if (this.hasObj != null)
					{
						this.hasObj.SetActive(hasReceived);
					}
					if (this.checkBtn != null)
					{
						this.checkBtn.SetActive(!hasReceived && !canReceive);
					}
					if (this.goReceiveBtn != null)
					{
						this.goReceiveBtn.SetActive(!hasReceived && canReceive);
					}
					if (this.times != null)
					{
						this.times.gameObject.SetActive(!hasReceived);
						// Progress is shown as total over required, for example "[EE0000]4/5",
						// where the NGUI color tag tints it.
						this.times.text = string.Concat(new object[]
						{
							"[EE0000]",
							this.curInfo.HaveTotalTargetNum,
							"/",
							refData.valCount
						});
					}
				}
				else
				{
					// Without progress data, a card for today falls back to 0 progress with only
					// the check button visible.
					if (this.hasObj != null)
					{
						this.hasObj.SetActive(false);
					}
					if (this.checkBtn != null)
					{
						this.checkBtn.SetActive(true);
					}
					if (this.goReceiveBtn != null)
					{
						this.goReceiveBtn.SetActive(false);
					}
					if (this.times != null)
					{
						this.times.gameObject.SetActive(true);
						this.times.text = string.Concat(new object[]
						{
							"[EE0000]",
							0,
							"/",
							refData.valCount
						});
					}
				}
			}
			// Assigning onClick replaces any earlier handler, so calling SetData repeatedly on the
			// same card leaves one handler per button.
			UIEventListener.Get(this.checkBtn).onClick = delegate(GameObject x)
			{
				if (_callback != null)
				{
					_callback(refData);
				}
			};
			UIEventListener.Get(this.goReceiveBtn).onClick = delegate(GameObject x)
			{
				if (_callback != null)
				{
					_callback(refData);
				}
			};
		}
	}
}
