/*
 * A single row of the camp red bag list. SetData copies a server record into the labels, wires the
 * grab button and caches the state flags that CampRedBagWnd's sort compares. Clicking grab shows a
 * confirmation message containing the password. Confirming sends a grab request for this row's id,
 * followed by a fresh info request. CreateNew clones a template row under a parent and resets its
 * local transform.
 */
using UnityEngine;

public class CampRedBagItem : MonoBehaviour 
{
	#region 成员
	/// <summary>
	/// Set only by SetData. Exposed through RedBagId, which CampRedBagWnd uses to match rows
	/// against server records.
	/// </summary>
	private int redBagId;

	public int redBagState;

	public UILabel senderOfRedBagLabel;

	public UILabel redBagPassWordLabel;

	public UILabel hasCachedLabel;

	public UILabel outOfCatchLabel;

	public UIButton redBagCatchButton;

	/// <summary>
	/// These hidden flags are filled by SetData and compared in CampRedBagWnd.redBagSort.
	/// </summary>
	[HideInInspector]
	public bool available;

	[HideInInspector]
	public bool catched;

	[HideInInspector]
	public bool outofCatch;

	[HideInInspector]
	public int sendTime;
	#endregion

	public int RedBagId
	{
		get
		{
			return redBagId;
		}
	}

	public void SetData(CampRedBagInfor _campRedBagInfor)
	{
		redBagId = _campRedBagInfor.RedBagID;

		if(senderOfRedBagLabel != null)
		{
			senderOfRedBagLabel.text = _campRedBagInfor.SenderName;
		}

		if(redBagPassWordLabel != null)
		{
			redBagPassWordLabel.text = _campRedBagInfor.RedBagPassWord;
		}

		SetRedBagState(_campRedBagInfor.RedBagState);

		if(redBagCatchButton != null)
		{
			// Assigning with = means repeated SetData calls on a reused row do not stack click
			// handlers.
			UIEventListener.Get(redBagCatchButton.gameObject).onClick = OnRedBagCatch;
		}


		redBagState = _campRedBagInfor.RedBagState;
		available = _campRedBagInfor.Available;
		catched = _campRedBagInfor.Catched;
		outofCatch = _campRedBagInfor.OutOfCatch;
		sendTime = _campRedBagInfor.SendTime;
	}

	#region 按钮响应
	private void OnRedBagCatch(GameObject _obj)
	{
		// Message 440 shows the trimmed password as its argument. The first delegate runs on
		// confirm; the second runs on cancel and does nothing.
		GameCenter.messageMng.AddClientMsg(440, new string[]{redBagPassWordLabel.text.Trim()}
						
						, delegate(object[] args) {
							GameCenter.campRedBagMng.C2S_RequestCatchCampRedBag((ulong)redBagId);

							GameCenter.campRedBagMng.C2S_RequestCampRedBagInfo();

						},
						
						delegate(object[] args) {
							
						});

	}
	#endregion

	#region 私有方法
	/// <summary>
	/// State 0 shows only the out-of-grab label, 1 shows only the grab button, and 2 shows only the
	/// already-grabbed label. Any other value leaves visibility unchanged.
	/// </summary>
	private void SetRedBagState(int _state)
	{
		switch(_state)
		{
		case 0:
			outOfCatchLabel.gameObject.SetActive(true);
			hasCachedLabel.gameObject.SetActive(false);
			redBagCatchButton.gameObject.SetActive(false);
			break;
		case 1:
			redBagCatchButton.gameObject.SetActive(true);
			hasCachedLabel.gameObject.SetActive(false);
			outOfCatchLabel.gameObject.SetActive(false);
			break;
		case 2:
			hasCachedLabel.gameObject.SetActive(true);
			redBagCatchButton.gameObject.SetActive(false);
			outOfCatchLabel.gameObject.SetActive(false);
			break;
		}
	}
	#endregion

	public static CampRedBagItem CreateNew(Transform _parentTransform, CampRedBagItem _campRedBagItem){
		if(_parentTransform == null || _campRedBagItem == null){
			Debug.LogError("不能实例化CampRedBagItem！");
			return null;
		}
		// The clone is placed at its parent's origin with unit scale and activated, whatever the
		// template's own active state.
		var campRedBagItem = (CampRedBagItem)GameObject.Instantiate(_campRedBagItem);
		campRedBagItem.transform.parent = _parentTransform;
		campRedBagItem.transform.localPosition = Vector3.zero;
		campRedBagItem.transform.localScale = Vector3.one;
		campRedBagItem.gameObject.SetActive (true);
		
		return campRedBagItem;
	}
}
