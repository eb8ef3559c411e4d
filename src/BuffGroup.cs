/*
 * Shows client-visible buffs in two layers. One is a row of icon titles under parentGird; the
 * other is an optional list of BuffItem rows inside buffGroup that showBuffBtn toggles.
 * FillBuffList with an FDictionary keeps the ClientShow buffs, then the List overload refreshes
 * the titles and, when isShowDetail is set, the detailed rows. Both layers reuse cloned templates:
 * existing objects are hidden and refilled by index, and clones are made only when there are more
 * buffs than objects. Clicking a row calls RefBuffDes, which shows that row's bound BuffInfo
 * description in desUI.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuffGroup : MonoBehaviour {

    /// <summary>
    /// 展示buff的按钮
    /// </summary>
    public UIButton showBuffBtn;

    /// <summary>
    /// 此buffui的父物体
    /// </summary>
    public UIGrid buffParent;

    /// <summary>
    /// 生产buff的UI的模板
    /// </summary>
    public BuffItem instanceBuff;

    /// <summary>
    /// 展示buffDes的界面
    /// </summary>
    public  BUffDesUI desUI;
		
	/// <summary>
    /// 单个buff父物体
    /// </summary>
    public GameObject buffGroup;

    /// <summary>
    /// 此buffui的父物体Title
    /// </summary>
	public GameObject parentGird;
	/// <summary>
    /// 是否显示详细buff
    /// </summary>
    public bool isShowDetail = true;
    /// <summary>
    /// 生产buff的UI的模板
    /// </summary>
	public BuffTitle toBuffMother;

    public GameObject closeBtn;

    private List<BuffItem> allBuff = new List<BuffItem>();
    /// <summary>
    /// Filled only by the FDictionary overload, and ShowBuff reads its count. The List overload's
    /// parameter shadows this field, so calling that overload directly leaves the field unchanged.
    /// </summary>
    private List<BuffInfo> buffList = new List<BuffInfo>();

    void Awake()
    {
        if (showBuffBtn != null)
        {
            UIEventListener.Get(showBuffBtn.gameObject).onClick = ShowBuff;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = ShowBUffClose;      
        }
    }

    protected void ShowBUffClose(GameObject go)
    {
        buffGroup.SetActive( false);    
    }

    /// <summary>
    /// 展示buff按钮
    /// </summary>
    public void ShowBuff(GameObject obj)
    {
        // With no stored buffs the click is ignored, so an empty panel never opens.
        if (buffList.Count > 0)
        {
            this.buffGroup.SetActive(!this.buffGroup.activeSelf);
            buffParent.Reposition();
        }
    }  


    public void FillBuffList(FDictionary buffDic)
    {
        buffList.Clear();
        foreach (var item in buffDic.Values)
        {
            if ((item as BuffInfo).ClientShow)
            {
                buffList.Add(item as BuffInfo);
            }
        }
        FillBuffList(buffList);
    }

    public void FillBuffList(List<BuffInfo> buffList)
	{
        RefreshTopBuff(buffList);
        if (isShowDetail)
        {
            RefreshBuffGroup(buffList);
        }
			
	}

	// 刷新展示buff的按钮（Title）
	private void RefreshTopBuff(List<BuffInfo> buffs){

        // Every existing title is hidden first, so titles beyond the new count stay hidden.
        for (int i = 0; i < parentGird.transform.childCount; i++)
        {
            parentGird.transform.GetChild(i).gameObject.SetActive(false);
        }

		for (int i = 0; i < buffs.Count; i++) {
				
			// The childCount test counts parentGird's children, but clones go under the template's
			// parent. Both must be the same object for clones to be found again next time. With 2
			// children and 4 buffs, indices 2 and 3 are cloned.
			if (parentGird.transform.childCount < i + 1) {

                GameObject buffItemGO = GameObject.Instantiate(toBuffMother.gameObject) as GameObject;
		
                BuffTitle buffItem = buffItemGO.GetComponent<BuffTitle>();

                buffItemGO.transform.parent = toBuffMother.transform.parent;

                buffItemGO.transform.localPosition = Vector3.zero;

                buffItemGO.transform.localScale = Vector3.one;
                buffItemGO.SetActive(true);

				buffItem.FillBuff (buffs [i]);

			} else {
				
				parentGird.transform.GetChild(i).GetComponent<BuffTitle>().FillBuff (buffs [i]);

                parentGird.transform.GetChild(i).gameObject.SetActive(true);

			}


		}
		parentGird.GetComponent<UIGrid> ().Reposition ();
		
	}
	//点击按钮的详细Buff信息
	private void RefreshBuffGroup(List<BuffInfo> buffs){
		
		// An empty list hides the panel and leaves the old rows untouched.
		if (buffs.Count <= 0) {
			buffGroup.SetActive (false);
			return;
		}
		
		List<BuffInfo> infoList2 = buffs;
		
		// allBuff only grows. Rows past the new count stay hidden.
		for (int i = 0; i < allBuff.Count; i++)
		{
			allBuff[i].gameObject.SetActive(false);
		}


        for (int i = 0; i < infoList2.Count; i++)
        {

            if (allBuff.Count < i + 1)
            {

                GameObject buffItemGO = GameObject.Instantiate(instanceBuff.gameObject) as GameObject;
                BuffItem buffItem = buffItemGO.GetComponent<BuffItem>();
                
                buffItemGO.transform.parent = buffParent.transform;
                
                buffItemGO.transform.localPosition = Vector3.zero;
                
                buffItemGO.transform.localScale = Vector3.one;

                allBuff.Add(buffItem);
            }
            allBuff[i].gameObject.SetActive(true);
            // Each row receives RefBuffDes as its click handler and binds its own BuffInfo as the
            // click parameter.
            allBuff[i].FillBuff(infoList2[i], this.RefBuffDes);
        }

		this.buffParent.Reposition ();
}

	private void RefBuffDes(GameObject go){
		
		// This is the BuffInfo that BuffItem.FillBuff bound to the clicked row.
		BuffInfo info = UIEventListener.Get (go).parameter as BuffInfo;

		this.desUI.gameObject.SetActive (true);
		desUI.DesRefresh (info.BuffDes);
	}
}
