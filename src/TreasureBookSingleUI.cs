/*
 * Drives one row of the treasure book list: a name, progress text, progress slider, action button
 * and red dot for one TreasureBookData. CreatNew loads the row prefab, places it under a parent
 * and returns its component. Init then fills every field and picks the red-dot check from the
 * entry's growth type. RefreshSerData later updates only the progress text and the slider. The
 * button forwards to the data's own Action, and the red-dot helpers read managers on GameCenter,
 * most of them only while the matching function is open.
 */
using UnityEngine;
public class TreasureBookSingleUI : MonoBehaviour
{
    public UILabel curName;
    public UILabel processDes;
    public UISlider slider;
    public UIButton btn;
    public GameObject redPoint;

    protected TreasureBookData CurData;
    /// <summary>
    /// Shared prefab cache. CreatNew clears it after each use, so every call loads the resource
    /// again.
    /// </summary>
    protected static Object prefab = null;


    void Awake()
    {
        // The dot starts hidden; RefPoint may turn it on.
        redPoint.SetActive(false);
        // Action reads CurData at click time, so a click acts on the data from the latest Init or
        // RefreshSerData.
        UIEventListener.Get(btn.gameObject).onClick = ((o) => { Action();});
    }

    void OnEnable()
    {
       
    }

    void OnDisable()
    {
      
    }

	
    /// <summary>
    /// Null input is logged and leaves the row unchanged.
    /// </summary>
    public void Init(TreasureBookData _data)
    {
        if (_data == null)
        {
            Debug.LogError("_data=null");
            return;
        }
        CurData = _data;

        if (curName != null)
        {
            curName.text = CurData.CurGrowthTypeRef.pic; 
        }

        if (processDes != null)
        {
            processDes.text = CurData.CurProcess;
        }

        if (slider != null)
        {
            slider.value = CurData.CurProcessRate;
        }

        if (btn != null)
        {
            // The button is hidden when the data sets IsHideActionBtn.
            btn.gameObject.SetActive(!CurData.IsHideActionBtn);
        }
        RefPoint(CurData.CurGrowthTypeRef.growthType);
    }

    /// <summary>
    /// Updates only the progress text and the slider. The name, the button and the red dot keep the
    /// state Init gave them.
    /// </summary>
    public void RefreshSerData(TreasureBookData _data)
    {
        if (_data == null)
        {
            Debug.LogError("_data=null");
            return;
        }
        CurData = _data;
        if (processDes != null)
        {
            processDes.text = CurData.CurProcess;
        }

        if (slider != null)
        {
            slider.value = CurData.CurProcessRate;
        }
    }

    public void Action()
    {
        if (CurData != null)
        {
            CurData.Action();
        }
    }

    /// <summary>
    /// Returns null for a null parent, a negative index, a prefab that cannot be loaded, or a
    /// prefab without this component.
    /// </summary>
    public static TreasureBookSingleUI CreatNew(GameObject _parent, int _index = 0)
    {
        if (_parent == null)
        {
            Debug.LogError("父组件为空！如果没有父控件，请使用合适的重载方法！");
            return null;
        }

        if (_index < 0)
        {
            Debug.LogError("位置序数不能为负数！");
            return null;
        }

        if (prefab == null)
        {
            prefab = exResources.GetResource(ResourceType.GUI, "Day_sign/Single_helpbar2_p11");
        }

        if (prefab == null)
        {
            Debug.LogError("找不到预制：GrowthHelper/Single_helpbar");
            return null;
        }

        GameObject go = Instantiate(prefab) as GameObject;
        Transform t = _parent.gameObject.transform;
        // Local position and scale are reset after parenting, so the row sits at the parent's
        // origin at unit scale.
        go.transform.parent = t;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;

        prefab = null;

        TreasureBookSingleUI ui = go.GetComponent<TreasureBookSingleUI>();
        if (ui == null)
        {
            Debug.LogError("预制上找不到组件：<TreasureBookSingleUI>");
            return null;
        }

        return ui;
    }

    private void RefPoint(GrowthType type)
    {
        // Picks the red-dot check for the growth type. INSCRIPTION, TITLE and types not listed
        // leave the dot as it is.
        switch (type)
        {
            case GrowthType.LEVELEXP:
                RefreshAddPoint();
                break;
            case GrowthType.SWORDLEVEL:
                RefSwordLevelPoint();
                break;
            case GrowthType.SWORDENERGY:
                RefSwordPowerPoint();
                break;
            case GrowthType.DIMENSITY:
                RefMagicStonePoint();
                break;
            case GrowthType.STRENGTHEN:
                RefStrengPoint();
                break;
            case GrowthType.CHARGESTAR: 
                RefCharGestarPoint();
                break;
            case GrowthType.DIAMONDS:
                RefDiamondPoint();
                break;
            case GrowthType.RUNES:
               RefRunPoint();
                break;
            case GrowthType.MOUNTLEVEL:
                RefMountLevelPoint();
                break;
            case GrowthType.MOUNTEQUIP:
                RefMountEquipPoint();
                break;
            case GrowthType.SKILL:
                RefSkillPoint();
                break;
            case GrowthType.INSCRIPTION:
                break;
            case GrowthType.MASTERY:
                RefMasrtryPoint();
                break;
            case GrowthType.FILIATIONLEVEL:
                RefSoulLinkPoint();
                break;
            case GrowthType.PETGROWTH:
                RefPetGrowthPoint();
                break;
            case GrowthType.RELIC:
                RefReltcPoint();
                break;
            case GrowthType.ACHIEVEMENT:
                RefAchieveMentPoint();
                break;
            case GrowthType.TITLE:
                break;
			case GrowthType.WINGLEVEL:
				RefWingPoint();
				break;
            case GrowthType.STARSOUL:
                RefStarSoulPoint();
                break;
        }
    }
    private void RefreshAddPoint()
    {
        // The level-exp dot is checked only once curPlayerStage is 1 or more; before that it keeps
        // its earlier state.
        if (GameCenter.mainPlayerMng.curPlayerStage >= 1)
        {
            redPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.PEAKLV));
        }
    }
    private void RefStarSoulPoint()
    {
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.StarCraft))
        {
            redPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.STARCRAFT));
        }
    }
    private void RefWingPoint()
    {
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.AngelWing))
        {
            redPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Wing));
        }
    }
    /// <summary>
    /// The skill, mastery, magic stone, achievement, sword-level and sword-power dots are set on
    /// every call, with no function-open check.
    /// </summary>
    private void RefSkillPoint()
    {
        redPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Skill));
    }
    private void RefMasrtryPoint()
    {
        redPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Mastery));
    }
    /// <summary>
    /// Forging sub-functions 1, 2, 3 and 5 gate the strengthen, star-up, inlay and gem dots. While
    /// a sub-function is closed, its dot keeps its earlier state.
    /// </summary>
    private void RefStrengPoint()
    {
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, 1))
        {
            redPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Strenge));
        }
    }

    private void RefCharGestarPoint()
    {
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, 2))
        {
            redPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.StarUp));
        }
    }
    private void RefRecastPoint()
    {
        //功能开启
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, 4))
        {
            int MinNum = ConfigMng.Instance.GetParaRef(149) != null ? (int)ConfigMng.Instance.GetParaRef(149).val : 0;
            int Count = GameCenter.inventoryMng.GetNumberByType(7);
            if (Count >= MinNum)
                redPoint.SetActive(true);
        }

    }
    private void RefRunPoint()
    {
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, 3))
        {
            redPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Inlay));
        }
    }
    private void RefDiamondPoint()
    {
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, 5))
        {
            redPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GemInto));
        }
    }
    private void RefMountLevelPoint()
    {
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Mount))
        {
            redPoint.SetActive(GameCenter.mountMng.CurMountInfo.CanLevelUp);
        }
    }
    private void RefMountEquipPoint()
    {
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Mount))
        {
            redPoint.SetActive(GameCenter.mountMng.CurMountInfo.CanUpEq);
        }
    }
    private void RefSoulLinkPoint()
    {
        // The dot turns on if any entourage can raise its fetters level. An empty dictionary turns
        // it off.
        bool CanSoulUp = false;
        FDictionary CurDicEntourage = GameCenter.entourageMng.EntourageDic;
		foreach(EntourageInfo info in CurDicEntourage.Values)
		{
			if(info.FettersCanLvUp)
			{
				CanSoulUp = true;
				break;
			}
		}
        redPoint.SetActive(CanSoulUp);
    }
    private void RefPetGrowthPoint()
    {
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Pet))
        {
            redPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Pet));
        }
    }
    private void RefReltcPoint()
    {
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Relic))
        {
            redPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Relic));
        }
    }
    private void RefAchieveMentPoint()
    {
        redPoint.SetActive(GameCenter.achievementMng.CurAchieveCanUpLevel);
    }
    private void RefMagicStonePoint()
    {
        redPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.MagicStone));
    }
    private void RefSwordLevelPoint()
    {
        redPoint.SetActive(GameCenter.angelSwordMng.AngelSwordCanUp);
    }
    private void RefSwordPowerPoint()
    {
        redPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.AngelSwordCluture));
    }
}
