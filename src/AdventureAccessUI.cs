/*
 * Drives one entry tile in the adventure list: from an AdventureRef config row it shows either an
 * unlocked or a locked panel with the row's name, description and picture, and on click it opens
 * the window that matches the row's function type. Setting CurRef is the entry point. It records
 * the type, issues a request for the arena or hero-expedition types, then runs FillInfo, which
 * works out the open flag and ends by calling Refresh. Refresh sets the counter text, the instance
 * control and the red dot by type, and it runs again whenever the main player manager raises
 * FucntionProcessDicEvent while the tile is enabled. Until FillInfo runs, flag stays false, so
 * clicks before CurRef is set return early.
 */
using UnityEngine;

public class AdventureAccessUI : MonoBehaviour
{
    #region 控件
    public GameObject close;
    public UITexture closeTexture;
    public UILabel lockLabel;
    public UILabel lockDes;
    public UILabel nameLock;
    public GameObject open;
    public UILabel countNum;
    public UILabel nameLabel;
    public UILabel openDes;
    public UITexture openTexture;
    public GameObject redPoint;
    public UIInstanceCtrl uiInstanceCtrl;
    #endregion
   
    #region Field
    /// <summary>
    /// True when the function behind curRef is unlocked; set in FillInfo and checked first in
    /// OnClickAccess.
    /// </summary>
    protected bool flag;
    protected AdventureRef curRef;
    /// <summary>
    /// Cast of curRef.function; both Refresh and OnClickAccess switch on it.
    /// </summary>
    protected AdventureType type;
    /// <summary>
    /// Copied from curRef.instanceId in FillInfo and again in Refresh, then handed to
    /// SetUIInstanceCtrl.
    /// </summary>
    protected int instanceId;
    #endregion

    public AdventureRef CurRef
    {
        // Precondition: value must not be null, because curRef.function is read here before
        // FillInfo's own null check runs.
        set
        {
            curRef = value;
            type = (AdventureType)curRef.function;
            // Only these two types issue a request on assignment; it goes out before FillInfo and
            // repeats on every assignment, including each reopen of the owning window.
            if (type == AdventureType.OpenGebulingWnd)
            {
                GameCenter.arenaMng.C2S_AskArenaInfo();
            }
            if (type == AdventureType.HeroExpedition)
            {
                GameCenter.heroExpeditionMng.C2S_AskHeroTask(1);
            }
            FillInfo();
        }
    }
    void Awake()
    {
        // The whole tile is the click target; assigning onClick replaces any earlier handler
        // rather than adding another.
        UIEventListener.Get(gameObject).onClick = OnClickAccess;
    }

    private void OnEnable()
    {

        // Subscribed only while enabled and removed in OnDisable, so hidden tiles don't refresh
        // and re-enabled tiles don't stack handlers.
        GameCenter.mainPlayerMng.FucntionProcessDicEvent += Refresh;
    }

    private void OnDisable()
    {
       
        GameCenter.mainPlayerMng.FucntionProcessDicEvent -= Refresh;

    }
   
    protected void FillInfo()
    {
        if (curRef == null)
        {
            Debug.LogError("curRef为空");
            return;
        }
        instanceId = curRef.instanceId;
        // The open and close panels are exclusive: open is shown when flag is true, close when it
        // is false.
        flag=JugeIsFunOpen();
        if (open != null)
        {
            open.SetActive(flag);
            if (nameLabel != null)
            {
                nameLabel.text = curRef.name;
            }
            if (openDes != null)
            {
                openDes.text = curRef.des;
            }
        }
        if (close!=null)
        {
            close.SetActive(!flag);
            if (nameLock!=null)
            {
                nameLock.text = curRef.name;
            }
            if (lockLabel!=null)
            {
                lockLabel.text =curRef.opendes;
            }
            if (lockDes!=null)
            {
                lockDes.text = curRef.des;
            }
        }

        // Both branches load the same curRef.pic texture; only the panel that ended up active
        // receives it, so an unlocked tile fills openTexture and a locked one fills closeTexture.
        if (open.activeSelf)
        {
            Texture resource = exResources.GetResource(ResourceType.TEXTURE, curRef.pic) as Texture;
            if (resource != null)
            {
                if (openTexture != null)
                {
                    openTexture.mainTexture = resource;
                }
                resource = null;
            }
            else
            {
                Debug.LogError("找不到名为" + curRef.pic + "的图片预制");
            }
        }
        if (close.activeSelf)
        {
            Texture resource = exResources.GetResource(ResourceType.TEXTURE, curRef.pic) as Texture;
            if (resource != null)
            {
                if (closeTexture != null)
                {
                    closeTexture.mainTexture = resource;
                }
                resource = null;
            }
            else
            {
                Debug.LogError("找不到名为" + curRef.pic + "的图片预制");
            }
        }
        // Refresh runs last so the counter and red dot use the type and instanceId just set.
        Refresh();
		
	
    }

    protected  void OnClickAccess(GameObject _obj)
    {
        // Locked tiles log and stop here, so no window switch happens.
        if (!flag)
        {
            Debug.LogError("当前的功能为开启");
            return;
        }
        // Records ADVENTURE as the next window before switching; every case below that opens a
        // window also passes ADVENTURE as its final argument.
        InventoryUtility.SetNextWndType(GUIType.ADVENTURE,SubGUIType.NONE);
        switch (type)
        {
            // None, and any type without a case, leaves the switch without opening anything.
            case AdventureType.None:
                break;
            case AdventureType.Dungeon:
                GameCenter.uIMng.SwitchToUI(GUIType.DUNGEON, GUIType.ADVENTURE);
                break;
            case AdventureType.OpenGebulingWnd:
                GameCenter.uIMng.SwitchToUI(GUIType.ARENE, GUIType.ADVENTURE);
                break;      
            case AdventureType.PostReward:
                GameCenter.uIMng.SwitchToUI(GUIType.POSTCRUSADE, GUIType.ADVENTURE);
                break;
            case AdventureType.SearchTreasure:        
                GameCenter.uIMng.SwitchToUI(GUIType.SEARCHTREASURE, GUIType.ADVENTURE);              
                break;
            case AdventureType.OpenTrialsWnd:         
                // Trials open through NewTrialMainWnd with the trial manager's current open type
                // instead of through SwitchToUI.
                NewTrialMainWnd.OpenTrialsWndByType(GameCenter.trialFarmMng.TrialsOpenType, GUIType.ADVENTURE);
                break;
            case AdventureType.OpenHeroChallengeWnd:
                GameCenter.uIMng.SwitchToUI(GUIType.HEROKILLER,GUIType.ADVENTURE);
                break;
            case AdventureType.OpenWildbossWnd:
                GameCenter.uIMng.SwitchToUI(GUIType.WILDBOSS, SubGUIType.WOLRDWILDBOSS, GUIType.ADVENTURE);// 【附加参数，界面类型】
                break;
            case AdventureType.HeroExpedition:
                // An empty HeroDoingTaskDic opens the expedition window on its default page; with
                // at least one running task it opens on the HEROEXPEDITIONDOINGTASK sub-page.
                if (GameCenter.heroExpeditionMng.HeroDoingTaskDic.Count == 0)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.HEROEXPEDITION, GUIType.ADVENTURE);
                }
                else
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.HEROEXPEDITION, SubGUIType.HEROEXPEDITIONDOINGTASK, GUIType.ADVENTURE);
                }
                break;
            case AdventureType.BoxClub:
                GameCenter.uIMng.SwitchToUI(GUIType.BOXINGCLUB, GUIType.ADVENTURE);
                break;
            case AdventureType.ABYSS:
                GameCenter.uIMng.SwitchToUI(GUIType.ABYSS, GUIType.ADVENTURE);
                break;
            case AdventureType.LordRing:
                GameCenter.uIMng.SwitchToUI(GUIType.LORDRINGS, GUIType.ADVENTURE);
                break; 
        }
    }

    protected void Refresh()
    {
        if (curRef!=null)
        {
            instanceId = curRef.instanceId;
         }      
        // countNum is hidden at the top and no case shows it again; the cases only update its
        // text. Types with no case here, such as None and LordRing, also leave uiInstanceCtrl
        // untouched.
        countNum.gameObject.SetActive(false);       
        switch (type)
        {
            case AdventureType.None:
                break;
            case AdventureType.Dungeon:            
                SetUIInstanceCtrl(instanceId);
                countNum.text = GameCenter.mainPlayerMng.FuntoinProcess(FunctionTipTag.Dragon);
                break;
            case AdventureType.OpenGebulingWnd:            
                SetUIInstanceCtrl(instanceId);
                countNum.text = GameCenter.mainPlayerMng.FuntoinProcess(FunctionTipTag.Arena);            
                break;
            case AdventureType.PostReward:              
                SetUIInstanceCtrl(instanceId);
                countNum.text = GameCenter.mainPlayerMng.FuntoinProcess(FunctionTipTag.PostReward);
                if (redPoint != null)
                {
                    // Precedence reads this as (curPostCount > 10 && getTenCountReward == 0) ||
                    // getguildeTenCountReward == 2 || campGetTenCountReward == 2 ||
                    // weekRewardRedPointList non-empty; e.g. curPostCount 11 with
                    // getTenCountReward 0 lights the dot whatever the other terms are, while
                    // curPostCount 10 needs one of the last three.
                    redPoint.SetActive(GameCenter.taskMng.curPostCount > 10&&GameCenter.taskMng.getTenCountReward==0 || (GameCenter.taskMng.getguildeTenCountReward == 2 || GameCenter.taskMng.campGetTenCountReward == 2)||GameCenter.taskMng.weekRewardRedPointList.Count!=0);
                }         
                break;
            case AdventureType.SearchTreasure:               
                SetUIInstanceCtrl(instanceId);
                countNum.text = GameCenter.mainPlayerMng.FuntoinProcess(FunctionTipTag.SearchTreasure);                
                break;
            case AdventureType.OpenTrialsWnd:               
                SetUIInstanceCtrl(instanceId);
                countNum.text = GameCenter.mainPlayerMng.FuntoinProcess(FunctionTipTag.OpenTrials);
                if (redPoint != null)
                {
                    // Dot shows while trialsHurtRedPointList has any entry.
                    redPoint.SetActive(GameCenter.trialFarmMng.trialsHurtRedPointList.Count != 0); 
                }
                break;
            case AdventureType.OpenHeroChallengeWnd:            
                SetUIInstanceCtrl(instanceId);
                countNum.text = GameCenter.mainPlayerMng.FuntoinProcess(FunctionTipTag.HeroBattle);
                break;
            case AdventureType.OpenWildbossWnd:            
                SetUIInstanceCtrl(instanceId);
                countNum.text = GameCenter.mainPlayerMng.FuntoinProcess(FunctionTipTag.Boss);
               
                break;
            case AdventureType.HeroExpedition:
               
                SetUIInstanceCtrl(instanceId);
                countNum.text = GameCenter.mainPlayerMng.FuntoinProcess(FunctionTipTag.HeroExpedition);
                break;
            case AdventureType.BoxClub:
               
                SetUIInstanceCtrl(instanceId);
                countNum.text = GameCenter.mainPlayerMng.FuntoinProcess(FunctionTipTag.BoxClub);
                if (redPoint != null)
                {
                    redPoint.SetActive(GameCenter.boxingClubMng.BoxClubInfo.GetRewardDot());
                }
               
                break;

            case AdventureType.ABYSS:

                SetUIInstanceCtrl(instanceId);
                countNum.text = GameCenter.mainPlayerMng.FuntoinProcess(FunctionTipTag.ABYSS);

                break;

        }

    }
    /// <summary>
    /// The id is written whenever the control exists, but AddToMng runs only for a non-zero id, so
    /// an id of 0 leaves the control set yet unregistered.
    /// </summary>
    protected void SetUIInstanceCtrl(int _id)
    {
        if (uiInstanceCtrl != null)
        {
            uiInstanceCtrl.instanceID = _id;
        }
        if (uiInstanceCtrl != null && uiInstanceCtrl.instanceID != 0)
        {
            uiInstanceCtrl.AddToMng();
        }
    }

    
    /// <summary>
    /// Returns whether the configured function is unlocked; a null curRef logs and yields true, so
    /// the tile would fall back to the open state.
    /// </summary>
    protected bool JugeIsFunOpen()
    {
        if (curRef!=null)
        {
            // systemId 26 is checked with the single-argument IsOpenFun; every other id also
            // passes systemIdTwo.
            if (curRef.systemId==26)
            {
                return GameCenter.mainPlayerMng.IsOpenFun((FunctionType)curRef.systemId);
            }
            return GameCenter.mainPlayerMng.IsOpenFun((FunctionType)curRef.systemId,curRef.systemIdTwo);
        }
        Debug.LogError("curRef为空:此时默认返回TRUE,如果出错不至于产生阻碍性BUG");
        return true;
    }

}
