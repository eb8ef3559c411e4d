/*
 * Runs the peak-level point allocation panel with three tabs: attack, defense and common.
 * UpdateAll looks up the level config, works out each tab's remaining points and rebuilds one
 * PeakSingle widget per property tag for the current tab, passing changeShow as a callback that
 * swaps button1 for button2. Point changes reported through OnPointUpdate adjust the current tab's
 * pool and set peakLevelMng.IsHavePoint; confirm commits every widget, and cancel resets the
 * buttons and recalculates. The recommend button spreads the tab's points over the profession's
 * recommended tags, and the refresh button asks the server to reset spent points for a diamond
 * cost.
 */
using UnityEngine;
using System.Collections.Generic;

public class PeakLevelSubWnd : SubWnd
{
	public UILabel costRePoint;	                     //刷新消耗
	public GameObject rePoint;                      //刷新按钮
	public UIGrid peakParent;                       //显示父节点
	public PeakSingle peakSingle;                   //显示单个格子

	public UIButton addRecommendBtn;				//一键推荐
	public UIButton cancelBtn;						//取消按钮
	public UIButton ensureBtn;						//确定按钮
	public GameObject button1;						//按钮1
	public GameObject button2;						//按钮2

	/// <summary>
	/// Index order fixes the mapping: 0 is attack, 1 defense and 2 common, both here and in
	/// numbPoint.
	/// </summary>
	public UIToggle[] toggles = new UIToggle[3];    //3个页签
	public UILabel[] numbPoint = new UILabel[3];	//3个剩余点数

	private AttributeType curType;                  //当前页签
	private PeakLevelRef peakLv;                    //巅峰等级原型
	/// <summary>
	/// Points left to spend per tab, each being the same stage-based total minus what that category
	/// has spent; SelfUpdatePoint moves them as points are added or removed.
	/// </summary>
	private int attPoint, defPoint, comPoint;       //总共剩余点数
	private int diamond;                            //刷新消耗钻石
	/// <summary>
	/// One widget per property tag, cached across tabs; tags that belong to other tabs stay hidden
	/// rather than being destroyed.
	/// </summary>
	private Dictionary<ActorPropertyTag, PeakSingle> tagDic = new Dictionary<ActorPropertyTag, PeakSingle>();  //标签页
	
	void Awake()
	{
		UIEventListener.Get(toggles[0].gameObject).onClick += OnClickToggle;
		UIEventListener.Get(toggles[1].gameObject).onClick += OnClickToggle;
		UIEventListener.Get(toggles[2].gameObject).onClick += OnClickToggle;
		UIEventListener.Get(rePoint).onClick += OnClickRePoint;
		if (costRePoint != null)
		{
			// Shows the val of parameter 802 until OnOpen replaces it with intVal, which is also
			// the cost checked by OnClickRePoint.
			costRePoint.text = ConfigMng.Instance.GetParaRef(802).val.ToString();
		}
		if (cancelBtn != null)
		{
			UIEventListener.Get(cancelBtn.gameObject).onClick = OnClickCancelBtn;
		}
		if (ensureBtn != null)
		{
			UIEventListener.Get(ensureBtn.gameObject).onClick = OnClickEnsureBtn;
		}
		if (addRecommendBtn != null)
		{
			UIEventListener.Get(addRecommendBtn.gameObject).onClick = OnClickaddRecommendBtn;
		}

		// Asks the server for all peak points once, when the object first wakes.
		GameCenter.peakLevelMng.C2S_AskAllPeakPoint();
	}
	/// <summary>
	/// 打开
	/// </summary>
	protected override void OnOpen()
	{
		base.OnOpen();
		diamond = ConfigMng.Instance.GetParaRef(802).intVal;

		if (costRePoint != null)
		{
			costRePoint.text = diamond.ToString();
		}		

		// Resets the buttons and runs UpdateAll before the handlers are added, so the panel is
		// drawn before any update events arrive.
		OnClickCancelBtn(null);

		GameCenter.peakLevelMng.UpdatePeakLevel += UpdateAll;
		GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += BaseTagUpdate;
		GameCenter.peakLevelMng.OnPointUpdate += SelfUpdatePoint;
	}

	/// <summary>
	/// 关闭
	/// </summary>
	protected override void OnClose()
	{
		base.OnClose();
		GameCenter.peakLevelMng.UpdatePeakLevel -= UpdateAll;
		GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= BaseTagUpdate;
		GameCenter.peakLevelMng.OnPointUpdate -= SelfUpdatePoint;
		// Leaves IsHavePoint true on close, the same state that cancel and tab switches set.
		GameCenter.peakLevelMng.IsHavePoint = true;
	}

	/// <summary>
	/// 点击确定按钮
	/// </summary>
	/// <param name="obj"></param>
	public void OnClickEnsureBtn(GameObject obj)
	{
		// Commits every cached widget, including those hidden for other tabs, then resets through
		// cancel.
		foreach (PeakSingle ps in tagDic.Values)
		{
			ps.EnsureAddPeak(this.gameObject, true);
		}
		OnClickCancelBtn(obj);
	}

	/// <summary>
	/// 点击取消按钮
	/// </summary>
	/// <param name="obj"></param>
	protected void OnClickCancelBtn(GameObject obj)
	{
		button2.SetActive(false);
		button1.SetActive(true);
		GameCenter.peakLevelMng.IsHavePoint = true;

		UpdateAll();
	}
	/// <summary>
	/// 点击加点按钮
	/// </summary>
	/// <param name="obj"></param>
	public void changeShow(GameObject obj)
	{
		button1.SetActive(false);
		button2.SetActive(true);
	}


	/// <summary>
	/// 推荐加点
	/// </summary>
	/// <param name="obj"></param>
	public void OnClickaddRecommendBtn(GameObject obj)
	{
		changeShow(obj);
		// UpdateAll runs first so the distribution starts from fresh pools and refilled widgets.
		UpdateAll();
		RecommendRef rec = ConfigMng.Instance.GetRecommendRef(GameCenter.mainPlayerMng.MainPlayerInfo.Prof);
		switch (curType)
		{
			case AttributeType.AttackTag:
				if (rec != null)
				{
					// Fills recommended tags in order up to propPointLimit: with a limit of 100
					// and 150 points, a tag at 80 gets 20 and leaves 130, the next at 0 gets 100
					// and leaves 30, and a third at 10 gets the last 30 and the loop breaks. The
					// defense and common cases use the same steps on their own lists and pools.
					int peakValue = 0;
					int valve = this.attPoint;
					for (int i = 0; i < rec.attack.Count; i++)
					{
						ActorPropertyTag pt = rec.attack[i];
						if (GameCenter.peakLevelMng.PeakAttValueDic.ContainsKey(pt))
						{
							peakValue = (int)GameCenter.peakLevelMng.PeakAttValueDic[pt];
						}


						if (peakValue + valve <= peakLv.propPointLimit && valve > 0)
						{

							if (tagDic.ContainsKey(pt))
							{
								tagDic[pt].AddPoint(valve);
							}

							break;
						}
						else if (peakValue + valve > peakLv.propPointLimit && valve > 0)
						{
							if (tagDic.ContainsKey(pt))
							{
								tagDic[pt].AddPoint(peakLv.propPointLimit - peakValue);
							}

							// Subtracts what was just added, the limit minus peakValue; a tag
							// already at the limit adds 0 and leaves the pool unchanged.
							valve = valve - peakLv.propPointLimit + peakValue;
						}
					}
				}
				break;
			case AttributeType.DefenseTag:
				if (rec != null)
				{
					int peakValue = 0;
					int valve = this.defPoint;
					for (int i = 0; i < rec.defense.Count; i++)
					{
						ActorPropertyTag pt = rec.defense[i];
						if (GameCenter.peakLevelMng.PeakDefValueDic.ContainsKey(pt))
						{
							peakValue = (int)GameCenter.peakLevelMng.PeakDefValueDic[pt];
						}


						if (peakValue + valve <= peakLv.propPointLimit && valve > 0)
						{

							if (tagDic.ContainsKey(pt))
							{
								tagDic[pt].AddPoint(valve);
							}

							break;
						}
						else if (peakValue + valve > peakLv.propPointLimit && valve > 0)
						{
							if (tagDic.ContainsKey(pt))
							{
								tagDic[pt].AddPoint(peakLv.propPointLimit - peakValue);
							}

							valve = valve - peakLv.propPointLimit + peakValue;
						}
					}
				}
				break;
			case AttributeType.CommonTag:
				if (rec != null)
				{
					int peakValue = 0;
					int valve = this.comPoint;
					for (int i = 0; i < rec.equilibrium.Count; i++)
					{
						ActorPropertyTag pt = rec.equilibrium[i];
						if (GameCenter.peakLevelMng.PeakComValueDic.ContainsKey(pt))
						{
							peakValue = (int)GameCenter.peakLevelMng.PeakComValueDic[pt];
						}
						if (peakValue + valve <= peakLv.propPointLimit && valve > 0)
						{
							if (tagDic.ContainsKey(pt))
							{
								tagDic[pt].AddPoint(valve);
							}
							break;
						}
						else if (peakValue + valve > peakLv.propPointLimit && valve > 0)
						{
							if (tagDic.ContainsKey(pt))
							{
								tagDic[pt].AddPoint(peakLv.propPointLimit - peakValue);
							}
							valve = valve - peakLv.propPointLimit + peakValue;
						}
					}
				}
				break;
		}

	}


	/// <summary>
	/// 刷新属性
	/// </summary>
	protected void RefreshAttribute()
	{
		FDictionary fd;
		// Adding is allowed only while the current tab still has points left; the default case
		// covers CommonTag.
		bool canComit = false;
		switch (curType)
		{
			case AttributeType.AttackTag:
				fd = GameCenter.peakLevelMng.PeakAttValueDic;
				if (attPoint > 0) { canComit = true; }
				break;
			case AttributeType.DefenseTag:
				fd = GameCenter.peakLevelMng.PeakDefValueDic;
				if (defPoint > 0) { canComit = true; }
				break;
			default:
				fd = GameCenter.peakLevelMng.PeakComValueDic;
				if (comPoint > 0) { canComit = true; }
				break;
		}
		int count = 0;
		foreach (PeakSingle ps in tagDic.Values)
		{
			// Hide everything first, then show only the tags present in the current tab's
			// dictionary.
			ps.gameObject.SetActive(false);
		}

		foreach (ActorPropertyTag tag in fd.Keys)
		{
			if (!tagDic.ContainsKey(tag))
			{
				// Clones the peakSingle template under peakParent at the local origin and unit
				// scale the first time a tag is seen.
				GameObject go = (GameObject)GameObject.Instantiate(peakSingle.gameObject);
				PeakSingle ps = go.GetComponent<PeakSingle>();
				go.transform.parent = peakParent.transform;
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = Vector3.one;
				tagDic[tag] = ps;
			}
			if (tagDic.ContainsKey(tag) && tagDic[tag] != null)
			{
				tagDic[tag].gameObject.SetActive(true);
				AttributeTypeRef atr = ConfigMng.Instance.GetAttributeTypeRef(tag);
				int value = (int)fd[tag];
				tagDic[tag].FillAttribute(atr, value, peakLv.propPointLimit, canComit, changeShow);
				count++;
			}
		}
		// Lays the visible widgets out again after the shown set has changed.
		peakParent.Reposition();
	}
	/// <summary>
	/// 基础属性刷新
	/// </summary>
	/// <param name="tag"></param>
	/// <param name="value"></param>
	protected void BaseTagUpdate(ActorBaseTag tag, int value, bool isskill)
	{
		// Only a PeakLv change triggers a full refresh; other base tags are ignored.
		if (tag == ActorBaseTag.PeakLv)
		{
			UpdateAll();
		}
	}
	/// <summary>
	/// 刷新巅峰成就
	/// </summary>
	protected void UpdateAll()
	{
		// peakLv must be set first, since UpdatePoint and RefreshAttribute both read it.
		this.peakLv = ConfigMng.Instance.GetPeakLvRef(GameCenter.mainPlayerMng.MainPlayerInfo.Level);
		UpdatePoint();
		RefreshAttribute();
	}
	/// <summary>
	/// 刷新点数
	/// </summary>
	protected void UpdatePoint()
	{
		// Each tab gets the same total: with newPeakPoint 10, stage 2 and parameter 1067 at 5 the
		// total is 20, and 7 attack points spent leaves attPoint at 13.
		int totalpoint = peakLv.newPeakPoint + GameCenter.mainPlayerMng.curPlayerStage * (int)ConfigMng.Instance.GetParaRef(1067).val;
		this.attPoint = totalpoint - GameCenter.peakLevelMng.AttPoint;
		this.defPoint = totalpoint - GameCenter.peakLevelMng.DefPoint;
		this.comPoint = totalpoint - GameCenter.peakLevelMng.ComPoint;

		// Length and null checks let the label array be shorter or partly unassigned.
		if (numbPoint.Length >= 1 && numbPoint[0] != null)
		{
			numbPoint[0].text = attPoint.ToString();
		}
		if (numbPoint.Length >= 2 && numbPoint[1] != null)
		{
			numbPoint[1].text = defPoint.ToString();
		}
		if (numbPoint.Length >= 3 && numbPoint[2] != null)
		{
			numbPoint[2].text = comPoint.ToString();
		}
	}

	/// <summary>
	/// 刷新 自身点数
	/// </summary>
	/// <param name="_isAdd"></param>
	/// <param name="_num"></param>
	private void SelfUpdatePoint(bool _isAdd, int _num)
	{		
		// Only the current tab's pool changes; the label is skipped when the result is negative,
		// but IsHavePoint is still set and turns false once the pool reaches 0. For example,
		// attPoint 3 with _isAdd false and _num 1 gives 2 and keeps IsHavePoint true.
		switch (curType)
		{
			case AttributeType.AttackTag:
				attPoint = _isAdd ? attPoint + _num : attPoint - _num;
				if (numbPoint.Length >= 1 && numbPoint[0] != null && attPoint >= 0)
				{
					numbPoint[0].text = attPoint.ToString();																				
				}
				GameCenter.peakLevelMng.IsHavePoint = attPoint > 0;				
				break;
			case AttributeType.DefenseTag:
				defPoint = _isAdd ? defPoint + _num : defPoint - _num;
				if (numbPoint.Length >= 2 && numbPoint[1] != null && defPoint >= 0)
				{
					numbPoint[1].text = defPoint.ToString();
				}
				GameCenter.peakLevelMng.IsHavePoint = defPoint > 0;
				break;
			case AttributeType.CommonTag:
				comPoint = _isAdd ? comPoint + _num : comPoint - _num;
				if (numbPoint.Length >= 3 && numbPoint[2] != null && comPoint >= 0)
				{
					numbPoint[2].text = comPoint.ToString();
				}
				GameCenter.peakLevelMng.IsHavePoint = comPoint > 0;
				break;
		}
	}

	/// <summary>
	/// 选择页签
	/// </summary>
	/// <param name="obj"></param>
	public void OnClickToggle(GameObject obj)
	{
		// Cancel runs before curType changes, so its UpdateAll redraws the old tab and the
		// RefreshAttribute below redraws the new one; with no toggle on, curType stays as it was.
		if (toggles[0].value)
		{
			OnClickCancelBtn(this.gameObject);
			curType = AttributeType.AttackTag;
		}
		else if (toggles[1].value)
		{
			OnClickCancelBtn(this.gameObject);
			curType = AttributeType.DefenseTag;
		}
		else if (toggles[2].value)
		{
			OnClickCancelBtn(this.gameObject);
			curType = AttributeType.CommonTag;
		}
		GameCenter.peakLevelMng.IsHavePoint = true;
		RefreshAttribute();
	}

	/// <summary>
	/// Values line up with toggles and numbPoint by index through OnClickToggle and UpdatePoint.
	/// </summary>
	public enum AttributeType
	{
		//总攻击力, 总防御力,全属性
		AttackTag, DefenseTag, CommonTag,
	}

	/// <summary>
	/// 点击刷新按钮
	/// </summary>
	/// <param name="obj"></param>
	protected void OnClickRePoint(GameObject obj)
	{
		// Nothing spent gives message 310; otherwise, with enough diamonds, message 469 asks for
		// confirmation with the cost and currency name, and only the confirm callback sends the
		// reset request; without enough, the recharge tip shows.
		if (GameCenter.peakLevelMng.AttPoint == 0 && GameCenter.peakLevelMng.DefPoint == 0 && GameCenter.peakLevelMng.ComPoint == 0)
		{
			GameCenter.messageMng.AddClientMsg(310);
		}
		else if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= diamond)
		{
			GameCenter.messageMng.AddClientMsg(469, new string[] { diamond.ToString(), "钻石" }, (args) => { GameCenter.peakLevelMng.C2S_AskResetPeakPoint(); }, (args) => { });
		}
		else
		{
			GameCenter.rechargeMng.TipRechargeDiamond();
		}
	}
}
