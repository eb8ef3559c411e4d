/*
 * Cover-layer popup that reveals the chest items in inventoryMng.randomChestList one at a time.
 * OnOpen picks the opening effect from the gift type and starts the reveal either at once or after
 * delayToShowItems seconds. ShowItem arms a timer, and Update uses it to clone commonitem for each
 * item. A close click hides the window only after every item has been placed. OnClose destroys the
 * clones and resets the finish flag for the next opening.
 */
using UnityEngine;
using System.Collections.Generic;


public class PopoutGifts : GUIBase  {
    public GameObject button;
    public GameObject effect;    
    public UIGrid firstGrid;
	public GiftItem commonitem;
    public GameObject effect1;
    public GameObject effect2;
    public GameObject effect3;
    
    public enum PoPoutGiftsMode
    {
        CommonMode,
        FlipMode,
    }

    protected int howmany;
    protected int curNum;
    protected bool isStopDelay;
    protected bool isPlaying;

	protected List<EquipmentInfo> infoList;
	private List<GiftItem> giftList = new List<GiftItem>();
    public float delayToShowItems = 2f;
    public float delayTime = 0.2f;
    private bool isStart;
    private float startTime;
	private bool isFinish;
    
    /// <summary>
    /// Static, so every instance shares the display mode passed to the items.
    /// </summary>
    public static PoPoutGiftsMode showMode = PoPoutGiftsMode.FlipMode;


    private  bool isEffctCommon;
	
    private void Awake()
	{
        mutualExclusion = false;
        layer = GUIZLayer.COVER;
        if (button != null)
		{
			UIEventListener.Get(button).onClick += CloseWnd;
		}
		
    }
    protected override void OnOpen()
    {
        base.OnOpen();
		
		 
        // Common gifts open with no effect. Other types show effect2 first, and ShowGift or
        // ShowArtifactGift turns it off when the reveal starts.
        if (GameCenter.inventoryMng.gifttype == GiftType.EffctCommon)
        {
           
  
            effect1.gameObject.SetActive(false);
            effect2.gameObject.SetActive(false);
            effect3.gameObject.SetActive(false);
           
        }
        else
        {
            effect1.gameObject.SetActive(false);
            effect2.gameObject.SetActive(true);
            effect3.gameObject.SetActive(false);
        }

		

        if (GameCenter.inventoryMng.gifttype == GiftType.EffectArtifac)
        {
            ShowArtifactGift();
            isPlaying = true;
        }
        else
            if (GameCenter.inventoryMng.gifttype == GiftType.EffctCommon)
            {
                ShowGift();
                isPlaying = true;
            }
            else
            {
                // Other gift types reveal after delayToShowItems seconds. They set isEffctCommon,
                // so ShowGift turns effect3 on.
                Invoke("ShowGift", delayToShowItems);
                isEffctCommon = true;
                isPlaying = true;
            }

    }

    protected override void OnClose()
    {
        base.OnClose();

        for (int i = 0; i < giftList.Count; i++)
        {
			if(giftList[i] != null)
            {
                GameObject.Destroy(giftList[i].gameObject);
            }
        }
        
        giftList.Clear();

		isFinish = false;
    }
    protected void ShowGift()
    {
        effect1.SetActive(false);
        effect2.SetActive(false);
        effect3.SetActive(isEffctCommon);
        ShowItem(gameObject);
    }
    
    protected void ShowArtifactGift()
    {
        effect1.SetActive(true);
        effect2.SetActive(false);
        effect3.SetActive(false);
        ShowItem(gameObject);
    }



	private void ShowItem (GameObject go)
	{
        
		infoList = GameCenter.inventoryMng.randomChestList;
        howmany = infoList.Count;
        // curNum is 1-based; it indexes infoList at curNum - 1 and also serves as the item's
        // position passed to FillInfo.
        curNum = 1;
        isStart = true;
        startTime = Time.time;
    }

    private void Update()
    {
        if (isStart)
        {
            // Places one item every delayTime seconds, or one per frame when isStopDelay is set.
            // Example: three items with a delayTime of 0.2 appear about 0.2, 0.4 and 0.6 seconds
            // after ShowItem, after which curNum is 4 and the reveal ends.
            if (Time.time - startTime > (isStopDelay? 0 : delayTime))
            {
                startTime = Time.time;
                EquipmentInfo info = null;

                if (infoList.Count > 0 && infoList.Count > (curNum - 1))
                {
                    info = infoList[curNum - 1];
                }

                if (info != null)
                {
                    var newItem = Instantiate(commonitem);

                    
                    if (newItem != null)
                    {
                        // Each clone sits beside the template and takes its local position and
                        // scale.
                        newItem.transform.parent = commonitem.transform.parent;
                        newItem.transform.localPosition = commonitem.transform.localPosition;
                        newItem.transform.localScale = commonitem.transform.localScale;
                        newItem.FillInfo(info, showMode, curNum, howmany, isStopDelay);

                        giftList.Add(newItem);
                    }
                }
                curNum++;
                
            }

			// An empty list gives howmany 0, so the reveal ends on the first Update without
			// creating any item.
			if(curNum > howmany)
            {
                isStart = false;
				isFinish = true;
            }

        }
    }

	protected void CloseWnd(GameObject obj)
	{
		// The window hides only if the reveal is finished when DelayCloseWnd runs 0.1 seconds
		// later; clicks before that do nothing.
		Invoke("DelayCloseWnd", 0.1f);
	}
	protected void DelayCloseWnd()
	{
		if(isFinish)
        {
            GameCenter.uIMng.HideGUI(GUIType.BOXREWARD);
		}
	}

}
