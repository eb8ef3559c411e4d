/*
 * Drives a sub-window for a levelled power. Opening resets oldLv and asks the peak-level manager
 * for data, and each reply event runs RefreshWnd. RefreshWnd looks up the config for the current
 * and next level and shows the name, picture and current attributes. It lays out pooled point
 * markers lit up to the current place in a group of ten, replays the newest point's effect after a
 * level rise, and positions the progress bar. RefeshNextAddProp then lists the attributes the next
 * level adds. The upgrade button only sends a request; the view changes when the event returns.
 */
using UnityEngine;
using System.Collections.Generic;

public class YuanGodSubWnd : SubWnd
{
	public UILabel nameLabel;
	public UIButton upLvBtn;
	public GameObject attBtn;
	public GameObject attGo;
	public TweenRotation arowSp;
	public UIGrid attGird;
	public PropUpUI attPrefab;
	public GameObject noAttGo;
	
	public UILabel expLabel;
	public GameObject expGo;
	public GameObject expGoParent;
	public UITexture picTex;
	public GameObject pointPrefab;

	public UIGrid nextAttGird;
	public PropUpUI nextAttPrefab;
	public UILabel needLev;

	/// <summary>
	/// Last level drawn; -1 means nothing has been drawn since opening, so the first refresh plays
	/// no upgrade effect.
	/// </summary>
	private int oldLv = -1;
	protected List<PropUpUI> attList = new List<PropUpUI>();
	protected List<PropUpUI> nextAttList = new List<PropUpUI>();

	protected List<GameObject> pointList = new List<GameObject>();
	void Awake()
	{
		if (upLvBtn != null)
		{
			UIEventListener.Get(upLvBtn.gameObject).onClick = OnClickUpLvBtn;
		}

		if(attBtn!=null)
		{
			UIEventListener.Get(attBtn).onClick = OnClickAttBtn;
		}
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		oldLv = -1;
		GameCenter.peakLevelMng.C2S_AskYuanGodData();
	}

	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		if (_bind)
		{
			GameCenter.peakLevelMng.OnGetYuanGodEvent += RefreshWnd;
		}
		else
		{
			GameCenter.peakLevelMng.OnGetYuanGodEvent -= RefreshWnd;
		}
	}

	void OnClickUpLvBtn(GameObject _go)
	{
		GameCenter.peakLevelMng.C2S_AskUpYuanGodLv();
	}

	void OnClickAttBtn(GameObject _go)
	{
		if(attGo!=null)
		{
			attGo.SetActive(!attGo.activeSelf);
		}
		if(arowSp!=null)
		{
			arowSp.ResetToBeginning();
			// The arrow tween restarts each time, playing forward when the panel opens and in
			// reverse when it closes.
			arowSp.Play (attGo.activeSelf);
		}

	}

	void RefreshWnd()
	{
		int yuanLv = GameCenter.peakLevelMng.yuanGodLv;
		YuanGodRef godData = ConfigMng.Instance.GetYuanGodRefFromLv(yuanLv);
		YuanGodRef nextYuanGodData = ConfigMng.Instance.GetYuanGodRefFromLv(yuanLv + 1);
		if (noAttGo != null)
		{
			noAttGo.SetActive(yuanLv==0);
		}
		if (attGird != null)
		{
			attGird.gameObject.SetActive(!(yuanLv==0));
		}
		// At level 0 with no config, the level-1 config supplies the name, picture and points.
		if (godData == null && yuanLv == 0)
		{
			godData = nextYuanGodData;
		}
		if (godData != null)
		{
			if (nameLabel != null)
			{
				nameLabel.text = godData.godName;
			}
			if (picTex != null)
			{
				Texture tex = exResources.GetResource(ResourceType.TEXTURE,godData.pic) as Texture;
				if(tex != null)
				{
					picTex.mainTexture = tex;
					tex = null;
				}  
			}
			// Current attributes are only drawn above level 0; at level 0 the grid is hidden and
			// the no-attribute object is shown.
			if(yuanLv != 0)
			{
				//添加原神属性
				for (int j = 0; j < attList.Count; j++)
				{
					if (attList[j] != null)
					{
						attList[j].gameObject.SetActive(false);
					}
				}
				for (int i = 0; i < godData.propList.Count; i++)
				{
					PropUpUI attUp = null;
					if(attList.Count<=i)
					{
						attUp = Instantiate(attPrefab) as PropUpUI;
						attUp.transform.parent = attGird.transform;
						attUp.transform.localPosition = Vector3.zero;
						attUp.transform.localScale = Vector3.one;
						attList.Add(attUp);
					}
					else
					{
						attUp = attList[i];
					}
					if (attUp != null && godData.propList.Count > i)
					{
						attUp.gameObject.SetActive(true);
						attUp.FillInfo(godData.propList[i].propOne, godData.propList[i].propTwo);
					}
				}
				if (attGird != null)
				{
					attGird.Reposition();
				}
			}


			// Number of lit points in the current group of ten. It is 0 at level 0, 10 at
			// multiples of ten, and otherwise the last digit; level 23 gives 3 and level 20 gives
			// 10.
			int pointIndex = yuanLv == 0 ? 0 : yuanLv % 10 == 0 ? 10 : yuanLv % 10;
			// One-based place of the next point in its group: level 23 gives 4, level 19 gives 10,
			// level 20 gives 1.
			int tempLev = ((yuanLv + 1) % 10 == 0 ? 10 : (yuanLv + 1) % 10);
			// Config for ten levels below the shown one; it is passed to every point alongside the
			// shown config.
			YuanGodRef lastYuanGodRef = ConfigMng.Instance.GetYuanGodRefFromLv(godData.lv - 10);
			for (int i = 0; i < pointList.Count; i++)
			{
				if (pointList[i] != null)
				{
					pointList[i].SetActive(false);
				}
			}
			for (int i = 0; i < godData.posList.Count; i++)
			{
				GameObject point = null;
				if (pointList.Count <= i)
				{
					point = Instantiate(pointPrefab) as GameObject;
					point.transform.parent = pointPrefab.transform.parent;
					point.transform.localScale = Vector3.one;
					pointList.Add(point);
				}
				else
				{
					point = pointList[i] as GameObject;
				}
				if (point != null)
				{
					point.SetActive(true);
					if (godData.posList.Count > i)
					{
						point.transform.localPosition = new Vector3(godData.posList[i].x, godData.posList[i].y, 0);
					}
					PointItem pItem = point.GetComponent<PointItem>();
					if (pItem != null)
					{
						// Points before pointIndex are marked as reached, and the one at position
						// tempLev is marked as next.
						pItem.SetPoint(godData, lastYuanGodRef, i < pointIndex, i + 1 == tempLev);
					}
				}
			}
			
			// After a level rise since the last refresh, the newest reached point (index
			// pointIndex - 1) replays its effect. yuanLv is at least 1 here, so that index is
			// never negative.
			if(oldLv != -1 && oldLv < yuanLv)
			{
				if (pointList.Count > pointIndex - 1)
				{
					PointItem tPoint = pointList[pointIndex - 1].GetComponent<PointItem>();

					if (tPoint != null && tPoint.effect != null)
					{
						tPoint.effect.ReShowFx(null);
					}
				}
			}
			oldLv = yuanLv;
			
			//进度条
			if (expLabel != null)
			{
				TextReplaceConfigRef prtRef = ConfigMng.Instance.GetTextReplaceConfigRef(105);
				// Shows needMaxExp in units of ten thousand, so 25000 reads 2.5, followed by the
				// unit text from config entry 105 or a built-in fallback.
				expLabel.text = (godData.needMaxExp / 10000.0f) + (prtRef != null ? prtRef.textReplace : "万");
			}
			if(expGoParent)
			{
				// Moves the progress holder onto the next point's position, with the index floored
				// at 0.
				int ty = (tempLev - 1) < 0 ? 0 : (tempLev - 1);
				if (godData.posList.Count > ty)
				{
					expGoParent.transform.localPosition = new Vector3(godData.posList[ty].x, godData.posList[ty].y, 0);
				}
			}

		}
		
		if (nextYuanGodData != null)
		{
			// Fraction of the next level's needMaxExp that the player's current experience covers,
			// clamped to the range 0 to 1.
			float percent = Mathf.Clamp01(GameCenter.curMainPlayer.actorInfo.CurExp / (float)nextYuanGodData.needMaxExp);
			if (expGo != null)
			{
				// The bar moves from y = -78 when empty to 0 when full; half full puts it at -39.
				expGo.transform.localPosition = new Vector3(0, -78 + 1 * 78 * percent, 0);
			}

			if (needLev != null)
			{
				if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= nextYuanGodData.needLv)
				{
					needLev.gameObject.SetActive(false);
				}
				else
				{
					needLev.gameObject.SetActive(true);
                    // Required levels above 400 show the prefix text plus the excess, so 405 gives
                    // the prefix followed by 5.
                    if (nextYuanGodData.needLv > 400)
                    {
                        needLev.text = "/dianfeng" + (nextYuanGodData.needLv - 400);
                    }
                    else
                    {
                        needLev.text = nextYuanGodData.needLv.ToString();
                    }
				}
			}
		}

		RefeshNextAddProp (nextYuanGodData);
	}

	/// <summary>
	/// Lists the next level's added attributes with the same hide-then-reuse-or-clone pool as the
	/// current list; with no next config, the rows keep whatever they showed before.
	/// </summary>
	private void RefeshNextAddProp(YuanGodRef nextData)
	{
		if (nextData != null)
		{
			//原神属性Up
            for (int i = 0; i < nextAttList.Count; i++)
			{
                if (nextAttList[i] != null)
				{
                    nextAttList[i].gameObject.SetActive(false);
				}
			}
            for (int i = 0; i < nextData.nextAddPropList.Count; i++)
			{
				PropUpUI nextAttUp = null;
                if (nextAttList.Count <= i)
				{
                    nextAttUp = Instantiate(nextAttPrefab) as PropUpUI;
                    nextAttUp.transform.parent = nextAttGird.transform;
                    nextAttUp.transform.localPosition = Vector3.zero;
                    nextAttUp.transform.localScale = Vector3.one;
                    nextAttList.Add(nextAttUp);
				}
				else
				{
                    nextAttUp = nextAttList[i];
				}
				if (nextAttUp != null && nextData.nextAddPropList.Count > i)
				{
                    nextAttUp.gameObject.SetActive(true);
                    nextAttUp.FillInfo(nextData.nextAddPropList[i].propOne, nextData.nextAddPropList[i].propTwo);
				}
			}
            if (nextAttGird != null)
			{
                nextAttGird.Reposition();
			}
		}
	}
}
