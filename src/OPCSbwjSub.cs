/*
 * Shows the inspected player's weapon model and dimensity on this tab. When the preview manager
 * reports the data, Refresh picks a model by weapon level and the player's profession, then loads
 * it through equipmentLoader. Once the model has loaded, it is posed according to the profession.
 * The dimensity panel is filled from equipment and passive-skill config, or replaced by an empty
 * panel when the id is zero. The loaded model is cleared when the object is disabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class OPCSbwjSub : SubWnd
{
    public UITexture weaponModel;
    public GameObject hasNoDimensity;
    public GameObject hasDimensity;
    public UISprite iconDimensity;
    public UILabel dimensityName;
    public UILabel oddsLab;
    public UILabel passSkillLab;
    public UILabel DimensityLevelLabel;
    public Load3DObject equipmentLoader;

    /// <summary>
    /// Rebuilt on every open from the angel sword model table.
    /// </summary>
    protected List<ResRef> angelSwordModelList = new List<ResRef>();

    /// <summary>
    /// The values match the profession codes read from the inspected player, so a profession can be
    /// cast straight to this enum.
    /// </summary>
    public enum WeaponResourceType
    {
        RESSONE = 1,
        RESSTHREE = 3,
        RESSSIX = 6,
        RESSNINE = 9
    }
    void Awake()
    {
        type = SubGUIType.PREVIEWSBWJ;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Cleared first so that reopening does not append the table a second time.
        angelSwordModelList.Clear();

        foreach (var angelSwordModel in ConfigMng.Instance.GetAngelSwordModelTable().Keys)
        {
            angelSwordModelList.Add(ConfigMng.Instance.GetAngelSwordModelTable()[angelSwordModel] as ResRef);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.previewManager.OnGotCurAskSBWJInfo += Refresh;
        }
        else
        {
            GameCenter.previewManager.OnGotCurAskSBWJInfo -= Refresh;
        }
    }

    void Refresh()
    {
        FillAngleWeaponInof(GameCenter.previewManager.CurOpcAskMagicWeaponLevel);
        FillDimensityInfo(GameCenter.previewManager.CurOpcAskDimensityId, GameCenter.previewManager.CurOpcAskDimensityLevel);
    }

    void FillAngleWeaponInof(int _angleWeaponlevel)
    {
        // The weapon level is the config key; a missing entry logs an error and nothing is loaded.
        AngelSwordRef AngelSwordref = (AngelSwordRef)ConfigMng.Instance.GetAngelSwordRef(_angleWeaponlevel);
        if (AngelSwordref == null)
        {
            Debug.LogError("神兵武具配置错误！");
            return;
        }
        if (AngelSwordref != null)
        {

            int resourceID = GetResourceID(AngelSwordref);
            // No model is loaded when the profession has no matching resource or the model entry
            // is missing.
            if (resourceID == -1)
            {
                return;
            }
            if (equipmentLoader != null)
            {
                // Attached before LoadModel starts, so the pose step runs when this load reports
                // completion.
                equipmentLoader.configID = resourceID;
                equipmentLoader.OnModelLoadFinished += modelLoadFinished;
                equipmentLoader.LoadModel(NGUI3DType.Equipment);
            }
        }

    }

    /// <summary>
    /// Looks up the model entry by the sword's id and picks the column for the inspected player's
    /// profession. Profession 1 gives resOne, 3 gives ressThree, 6 gives ressSix and 9 gives
    /// ressNine; any other profession gives -1.
    /// </summary>
    public int GetResourceID(AngelSwordRef _angelSwordref)
    {
        ResRef resRef = (ResRef)ConfigMng.Instance.GetAngelSwordModelRef(_angelSwordref.id);

        if (resRef == null)
        {
            Debug.LogError("获取资源引用错误");
            return -1;
        }
        switch ((WeaponResourceType)GameCenter.previewManager.CurAskPlayerInfo.Prof)
        {
            case WeaponResourceType.RESSONE:
                return resRef.resOne;
            case WeaponResourceType.RESSTHREE:
                return resRef.ressThree;
            case WeaponResourceType.RESSSIX:
                return resRef.ressSix;
            case WeaponResourceType.RESSNINE:
                return resRef.ressNine;
            default:
                return -1;
        }
    }

    void modelLoadFinished()
    {
        ResetWeaponModelTransition(GameCenter.previewManager.CurAskPlayerInfo.Prof);
    }

    /// <summary>
    /// Poses the loaded model with a fixed rotation, position and scale for each profession code.
    /// Any other code leaves the model as it was loaded.
    /// </summary>
    void ResetWeaponModelTransition(int _playerProf)
    {
        switch (_playerProf)
        {
            case 1:
                resetWarriorWeaponModelTransition();
                break;
            case 3:
                resetMageWeaponModelTransition();
                break;
            case 6:
                resetArcherWeaponModelTransition();
                break;
            case 9:
                resetMesmerWeaponModelTransition();
                break;
            default:
                break;
        }
    }

    void resetWarriorWeaponModelTransition()
    {
        equipmentLoader.SetModelRotatetion(new Vector3(0, 0, 90));
        equipmentLoader.SetModelPosition(new Vector3(120, 0, -30));
        equipmentLoader.SetModelScale(new Vector3(200, 200, 200));
    }

    /// <summary>
    /// This pose sets no scale, so the model keeps whatever scale it already has.
    /// </summary>
    void resetMageWeaponModelTransition()
    {

        equipmentLoader.SetModelPosition(new Vector3(0, 0, -30));
        equipmentLoader.SetModelRotatetion(new Vector3(-90, -180, 0));
    }

    void resetArcherWeaponModelTransition()
    {
        equipmentLoader.SetModelRotatetion(new Vector3(90, 0, 0));
        equipmentLoader.SetModelPosition(new Vector3(0, 0, -30));
        equipmentLoader.SetModelScale(new Vector3(120, 120, 120));
    }

    void resetMesmerWeaponModelTransition()
    {
        equipmentLoader.SetModelRotatetion(new Vector3(-90, 0, 0));
        equipmentLoader.SetModelPosition(new Vector3(0, 0, -30));
        equipmentLoader.SetModelScale(new Vector3(90, 90, 90));
    }

    /// <summary>
    /// An id of zero means no dimensity, so only the empty panel is shown.
    /// </summary>
    void FillDimensityInfo(int _dimensityId, int _demensityLevel)
    {
        if (_dimensityId == 0)
        {
            hasNoDimensity.SetActive(true);
            hasDimensity.SetActive(false);
            return;
        }
        // Looked up by the preview manager's id, which is the same value Refresh passes in as
        // _dimensityId.
        EquipmentRef equipmentRef = (EquipmentRef)ConfigMng.Instance.GetEquipmentRef(GameCenter.previewManager.CurOpcAskDimensityId);
        int passiveSkillID = equipmentRef.passiveSkillId;
        PassiveSkillRef passiveSkillRef = (PassiveSkillRef)ConfigMng.Instance.GetPassiveSkillRef(passiveSkillID);
        if (dimensityName != null)
        {
            dimensityName.text = equipmentRef.name;
        }
        if (iconDimensity != null)
        {
            iconDimensity.spriteName = equipmentRef.item_res;
        }
        if (DimensityLevelLabel != null)
        {
            DimensityLevelLabel.text = _demensityLevel.ToString();
        }
        if (passiveSkillRef != null)
        {
            // The odds line is set only when the player has the skill's probability property. It
            // shows exProbability times that value, so 0.5 with a value of 20 reads "10%".
            if (GameCenter.previewManager.CurAskPlayerInfo.PropertyValueDic.ContainsKey((ActorPropertyTag)passiveSkillRef.exProbabilityProp))
            {
                if (oddsLab != null)
                {
                    oddsLab.text = passiveSkillRef.exProbability * GameCenter.previewManager.CurAskPlayerInfo.PropertyValueDic[(ActorPropertyTag)passiveSkillRef.exProbabilityProp] + "%";
                }
            }
            if (passSkillLab != null)
            {
                passSkillLab.text = passiveSkillRef.des;
            }
        }
        hasDimensity.SetActive(true);
        hasNoDimensity.SetActive(false);
    }

    void OnDisable()
    {
        equipmentLoader.CleanModel();
    }
}
