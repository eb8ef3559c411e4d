/*
 * Loads game configuration tables from the persistent data path's "Config/" folder and answers
 * lookups on them by id, type or level. Each Init method raises the pending counter, empties its
 * table, and asks AssetMng to load a typed table asset; the load callback lowers the counter and,
 * on success only, copies every row of the asset's infoList into an FDictionary under that row's
 * key field. Getter methods read those dictionaries, returning null on a missing key and sometimes
 * logging an error first. Rows become visible only once their load callback has run, so callers
 * should wait for Pendings to return to zero before relying on the getters. A single shared object
 * is reached through the lazily created static Instance.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public partial class ConfigMng
{
	/// <summary>
	/// Count of loads that have been requested but whose callback has not yet run. Each Init method
	/// adds one before calling LoadAsset and removes one at the start of its callback whatever the
	/// result, so zero means nothing is outstanding, not that every load succeeded.
	/// </summary>
	protected int pendings;

	/// <summary>
	/// Backing field for Instance; it stays null until the first read of that property.
	/// </summary>
	protected static ConfigMng instance;

	/// <summary>
	/// Suffix appended to each table name after the directory from
	/// AssetMng.GetPathWithoutExtension, for example directory + "ArrowConfig" + ".unity3d". Every
	/// load in this class builds its path this way.
	/// </summary>
	protected string extension = ".unity3d";

	public int ArtifacrMaxToggleNum;

	public bool hasInitBundleFileDataTable;

	public int maxSevenDay;

	public int maxFifteenDay;

	protected TopsscoreRef maxRef;

	/// <summary>
	/// Filled by InitArrowRefTable. Each key is a row's arrowId, not a generic id field, and each
	/// value is that ArrowRef row.
	/// </summary>
	protected FDictionary arrowRefTable = new FDictionary();

	protected FDictionary abyssConfigRefTable = new FDictionary();

	/// <summary>
	/// Filled from the "retrieve" asset with SystemRetrieveRef rows keyed by id. It is read through
	/// GetSystemRetrieveRefTable and GettemRetrieveRef.
	/// </summary>
	protected FDictionary SFBConfigRefTable = new FDictionary();

	/// <summary>
	/// Filled from the "retrieveReward" asset. GetRetrieveRewardRef searches it by type and level
	/// range, not by key.
	/// </summary>
	protected FDictionary RetrieveRewardRefTable = new FDictionary();

	/// <summary>
	/// Filled from the "petsProperty" asset with PetsPropertyRef rows. Each key is the row's petId.
	/// </summary>
	protected FDictionary PETTHINGS = new FDictionary();

	/// <summary>
	/// Filled from the "gorwItem" asset with PetGorwItemRef rows keyed by id.
	/// </summary>
	protected FDictionary PETMETIRIS = new FDictionary();

	/// <summary>
	/// Keys are ActorPropertyTag values cast from each row's integer id. Every getter that reads
	/// this table passes an ActorPropertyTag as the key.
	/// </summary>
	protected FDictionary attributeTypeRefTable = new FDictionary();

	protected FDictionary activitiesRefTable = new FDictionary();

	/// <summary>
	/// Filled by InitActRewardsRefTable from the "actRewards" asset, with ActRewardsRef rows keyed
	/// by id.
	/// </summary>
	protected FDictionary activeStageRewardRefTable = new FDictionary();

	/// <summary>
	/// Filled from the "Authority" asset with AuthorityRef rows. It is read through GetAuthority.
	/// </summary>
	protected FDictionary guildPowerRefTable = new FDictionary();

	protected FDictionary archeologyPointRefTable = new FDictionary();

	protected FDictionary archeologyEnemyRefTable = new FDictionary();

	protected FDictionary achievementRefTable = new FDictionary();

	protected FDictionary achieveLevelRefTable = new FDictionary();

	protected FDictionary achieveTypeRefTable = new FDictionary();

	protected FDictionary adventureRefTable = new FDictionary();

	protected FDictionary manyActivitiesRefTable = new FDictionary();

	protected FDictionary arenaRewardRefTable = new FDictionary();

	protected FDictionary activereMinderRefTable = new FDictionary();

	protected FDictionary adventureStoreRefTable = new FDictionary();

	protected FDictionary angelSwordRefTable = new FDictionary();

	protected FDictionary angelSwordModelRefTable = new FDictionary();

	protected FDictionary angelSwordCultureRefTable = new FDictionary();

	protected FDictionary dimensityRefTable = new FDictionary();

	protected FDictionary artifactRefTable = new FDictionary();

	protected FDictionary heroDekaronRefTable = new FDictionary();

	protected FDictionary bundleFileDataTable = new FDictionary();

	protected FDictionary battleFieldRefTable = new FDictionary();

	protected FDictionary battleGradeRefTable = new FDictionary();

	protected FDictionary newCampActiveTable = new FDictionary();

	protected FDictionary buyGoldRefTable = new FDictionary();

	protected FDictionary privateBossRefTable = new FDictionary();

	protected FDictionary bigLuckWheelRefTable = new FDictionary();

	protected FDictionary behaviorRefTable = new FDictionary();

	protected FDictionary campRefTable = new FDictionary();

	protected FDictionary createSettingRefTable = new FDictionary();

	protected FDictionary cosmeticRefTable = new FDictionary();

	protected FDictionary campActRefTable = new FDictionary();

	protected FDictionary openServiceActRefTable = new FDictionary();

	protected FDictionary chapterRefTable = new FDictionary();

	protected FDictionary cardTaskRefTable = new FDictionary();

	protected FDictionary dailyTaskRefTable = new FDictionary();

	protected FDictionary crusadeRefTable = new FDictionary();

	protected FDictionary dressSuitTable = new FDictionary();

	protected FDictionary crossServerRefTable = new FDictionary();

	protected FDictionary dailyRewardRefTable = new FDictionary();

	protected FDictionary diamondRefTable = new FDictionary();

	protected FDictionary diamondLevRefTable = new FDictionary();

	protected FDictionary diamondExpRefTable = new FDictionary();

	protected FDictionary dungeonGroupRefTable = new FDictionary();

	protected FDictionary dungeonRefTable = new FDictionary();

	protected FDictionary dungeonSceneTypeTable = new FDictionary();

	protected FDictionary dungeonStageRefTable = new FDictionary();

	protected FDictionary debrisRefTable = new FDictionary();

	protected FDictionary guildDonateRefTable = new FDictionary();

	protected FDictionary dropContentRefTable = new FDictionary();

	protected FDictionary drawRefTable = new FDictionary();

	protected FDictionary dartActRewardRefTable = new FDictionary();

	protected FDictionary dartActRefTable = new FDictionary();

	protected FDictionary devilRefTable = new FDictionary();

	protected FDictionary entourageRefTable = new FDictionary();

	protected FDictionary entourageExpRefTable = new FDictionary();

	protected FDictionary entourageTalkRefTable = new FDictionary();

	protected FDictionary equipmentRefTable = new FDictionary();

	protected FDictionary resIDRefTable = new FDictionary();

	protected FDictionary equipImpRewardRefTable = new FDictionary();

	protected FDictionary countryEnRefTable = new FDictionary();

	protected FDictionary flyPointRefTable = new FDictionary();

	protected FDictionary sceneFlyPointRefTable = new FDictionary();

	protected FDictionary fettersRefTable = new FDictionary();

	protected FDictionary fettersLvRefTable = new FDictionary();

	protected FDictionary fortressRefTable = new FDictionary();

	protected FDictionary guildDungeonTeamRefTable = new FDictionary();

	protected FDictionary guildFunctionRefTable = new FDictionary();

	protected FDictionary guildRankRefTable = new FDictionary();

	protected FDictionary guildRedBoxRefTable = new FDictionary();

	protected FDictionary guildRedBoxDiamondRefTable = new FDictionary();

	protected FDictionary rechargeRedEnvelopeRefTable = new FDictionary();

	protected FDictionary guildLevRefTable = new FDictionary();

	protected FDictionary guildPointRefTable = new FDictionary();

	protected FDictionary guildRankingSignRefTable = new FDictionary();

	protected FDictionary guildHomelandRefTable = new FDictionary();

	protected FDictionary guildHomelandMonsterRefTable = new FDictionary();

	protected FDictionary gsRewardRefTable = new FDictionary();

	protected FDictionary growthConfigRefTable = new FDictionary();

	protected Dictionary<int, GrowthConfigRef> growConfigDic = new Dictionary<int, GrowthConfigRef>();

	protected FDictionary growthTypeRefTable = new FDictionary();

	protected FDictionary gemIntoRefTable = new FDictionary();

	protected FDictionary gemIntoPropRefTable = new FDictionary();

	protected FDictionary uiTypeRefTable = new FDictionary();

	protected FDictionary herosChallengeRefTable = new FDictionary();

	protected FDictionary heroStarRewardRefTable = new FDictionary();

	protected FDictionary heroExpeditionRefTable = new FDictionary();

	protected FDictionary heroMasteryRefTable = new FDictionary();

	protected FDictionary heroMasteryGrowRefTable = new FDictionary();

	protected FDictionary heroMasteryLevelRefTable = new FDictionary();

	protected FDictionary improveRefTable = new FDictionary();

	protected FDictionary inscriptionConfigRefTable = new FDictionary();

	protected FDictionary inscriptionGrowRefTable = new FDictionary();

	public Dictionary<int, List<InscriptionGrowStepRef>> inscriptionGrowRefDic = new Dictionary<int, List<InscriptionGrowStepRef>>();
	

	protected FDictionary inscriptionClassRefTable = new FDictionary();

	public Dictionary<int, List<InscriptionClassRef>> inscriptionClassRefDic = new Dictionary<int, List<InscriptionClassRef>>();

	protected FDictionary kingSquareRefTable = new FDictionary();

	protected FDictionary levelRewardTable = new FDictionary();

	protected FDictionary largeMapRefTable = new FDictionary();

	protected FDictionary monsterTable = new FDictionary();

	protected FDictionary monsterDistributionTable = new FDictionary();

	protected FDictionary sceneMonsterDistributionRefTable = new FDictionary();

	protected FDictionary monsterPopTable = new FDictionary();

	protected FDictionary mailTable = new FDictionary();

	protected FDictionary mountRefTable = new FDictionary();

	protected FDictionary mountEqRefTable = new FDictionary();

	protected FDictionary mountIllusionRefTable = new FDictionary();

	protected FDictionary mountIllusionItemRefTable = new FDictionary();

	protected FDictionary guildAngelTable = new FDictionary();

	protected FDictionary guilddungeonTable = new FDictionary();

	protected FDictionary civilserviceRefTable = new FDictionary();

	protected FDictionary moveSandRefTable = new FDictionary();

	protected FDictionary sourceRefTable = new FDictionary();

	protected FDictionary mainCityHangUpRefTable = new FDictionary();

	protected FDictionary mainCityRefTable = new FDictionary();

	protected FDictionary marketRefTable = new FDictionary();

	protected FDictionary npcRefTable = new FDictionary();

	protected FDictionary npcTypeRefTable = new FDictionary();

	protected FDictionary npcActionRefTable = new FDictionary();

	protected FDictionary npcAIRefTable = new FDictionary();

	protected FDictionary newguideRefTable = new FDictionary();

	protected FDictionary nameRefTable = new FDictionary();

	protected FDictionary onlineRefTable = new FDictionary();

	protected FDictionary playerConfigRefTable = new FDictionary();

	protected FDictionary playerExpRefTable = new FDictionary();

	protected FDictionary bubbleRefTable = new FDictionary();

	protected FDictionary petRefTable = new FDictionary();

	protected FDictionary petExpRefTable = new FDictionary();

	protected FDictionary parallelTrigerRefTable = new FDictionary();

	protected FDictionary limboRefTable = new FDictionary();

	protected FDictionary playerUpRefTable = new FDictionary();

	protected FDictionary petSkill = new FDictionary();

	protected FDictionary petSkillItem = new FDictionary();

	protected FDictionary petSkillRate = new FDictionary();

	protected FDictionary petCollect = new FDictionary();

	protected FDictionary paraRefTable = new FDictionary();

	protected FDictionary paraDesRefTable = new FDictionary();

	protected FDictionary passiveSkillRefTable = new FDictionary();

	protected FDictionary peakLvRefTable = new FDictionary();

	protected FDictionary postWeekRewardRefTable = new FDictionary();

	protected FDictionary powerFurnRefTable = new FDictionary();

	protected FDictionary powerFurnLevelRefTable = new FDictionary();

	public Dictionary<int, List<PowerFurnLevelStepRef>> powerFurnLevelRefDic = new Dictionary<int, List<PowerFurnLevelStepRef>>();
	

	protected FDictionary relationRefTable = new FDictionary();

	protected FDictionary angelRank = new FDictionary();

	protected FDictionary rankElementRefTable = new FDictionary();

	protected FDictionary relicRefTable = new FDictionary();

	private FDictionary relicRecoveredRefTable = new FDictionary();

	private FDictionary rubbishSwrodRefTable = new FDictionary();

	private FDictionary relicRecoverLvRefTable = new FDictionary();

	protected FDictionary relicItemNumRefTable = new FDictionary();

	protected FDictionary relicLevelSkillRefTable = new FDictionary();

	protected FDictionary rechargeRefTable = new FDictionary();

	protected FDictionary vipRefTable = new FDictionary();

	protected FDictionary rechargeLoginRefTable = new FDictionary();

	protected FDictionary rechargeGrowRefTable = new FDictionary();

	protected FDictionary rechargeFirstRefTable = new FDictionary();

	protected FDictionary rechargeDaysRewardRefTable = new FDictionary();

	protected FDictionary chargeSumsetRefTabel = new FDictionary();

	protected FDictionary vipCardRefTable = new FDictionary();

	protected FDictionary vipCardRefItemTable = new FDictionary();

	protected FDictionary diamondInvestRewardRefTable = new FDictionary();

	protected FDictionary monthInvestRewardRefTable = new FDictionary();

	protected FDictionary vipInvestRewardRefTable = new FDictionary();

	protected FDictionary dailyChargeRefTable = new FDictionary();

	protected FDictionary ringRefTable = new FDictionary();

	protected FDictionary ringLevelRefTable = new FDictionary();

	protected FDictionary ringGhostRefTable = new FDictionary();

	protected FDictionary randPropRefTable = new FDictionary();

	protected FDictionary guildDungeonRefTable = new FDictionary();

	protected FDictionary royalBoxRefTable = new FDictionary();

	protected FDictionary riftActRefTable = new FDictionary();

	protected FDictionary sceneRefTable = new FDictionary();

	protected FDictionary sceneNPCRefTable = new FDictionary();

	protected FDictionary sceneItemRefTable = new FDictionary();

	protected FDictionary sceneItemDisRefTable = new FDictionary();

	protected FDictionary skillMainRefTable = new FDictionary();

	protected FDictionary skillProfRefTable = new FDictionary();

	protected FDictionary skillGourpRefTable = new FDictionary();

	protected FDictionary allSkillGourpRefTable = new FDictionary();

	protected FDictionary skillPerformanceRefTable = new FDictionary();

	protected FDictionary skillRuneRefTable = new FDictionary();

	protected Dictionary<int, SkillRuneRef> skillRuneRefDic = new Dictionary<int, SkillRuneRef>();

	protected FDictionary skillMainLvRefTable = new FDictionary();

	protected FDictionary starLevelRefTable = new FDictionary();

	protected FDictionary skillBuffRefTable = new FDictionary();

	protected FDictionary skillLvDataRefTable = new FDictionary();

	protected FDictionary storeCellRefTable = new FDictionary();

	protected FDictionary mallRefTable = new FDictionary();

	protected FDictionary serverMSGRefTable = new FDictionary();

	protected FDictionary signsRefTable = new FDictionary();

	protected FDictionary dailyCheckStageRefTable = new FDictionary();

	protected FDictionary sysOpenRefTable = new FDictionary();

	protected FDictionary suitRefTable = new FDictionary();

	protected FDictionary soulLinkRefTable = new FDictionary();

	protected FDictionary starPropertyRefTable = new FDictionary();

	protected List<StarPropertyRef> starPropertyRefList = new List<StarPropertyRef>();

	protected FDictionary skyLadderRefTable = new FDictionary();

	protected FDictionary taskConfigTable = new FDictionary();

	protected FDictionary startTaskDic = new FDictionary();

	protected FDictionary dailyTaskRefList = new FDictionary();

	protected FDictionary startTaskDicByType = new FDictionary();

	protected FDictionary trapRefTable = new FDictionary();

	protected FDictionary titleRefTable = new FDictionary();

	protected FDictionary guildTecExpRefTable = new FDictionary();

	protected FDictionary guildTecRefTable = new FDictionary();

	private List<TipsRef> tipsRefTable = new List<TipsRef>();

	protected FDictionary trialsGroupRefTable = new FDictionary();

	protected FDictionary trialsDiffRefTable = new FDictionary();

	protected FDictionary trialsRewardRefTable = new FDictionary();

	protected FDictionary targetMainRefTable = new FDictionary();

	protected FDictionary targetConfigRefTable = new FDictionary();

	protected FDictionary timeLimitSwitchRefTable = new FDictionary();

	protected FDictionary textReplaceConfigRefTable = new FDictionary();

	protected FDictionary treasuresActiveRefTable = new FDictionary();

	protected FDictionary truckRefTable = new FDictionary();

	protected FDictionary teamRefTable = new FDictionary();

	protected FDictionary toppkRefTable = new FDictionary();

	protected FDictionary toppkRankRewardRefTable = new FDictionary();

	protected FDictionary toppkScoreRewardRefTable = new FDictionary();

	protected FDictionary uiLevelConfigRefTable = new FDictionary();

	protected FDictionary subTypeBelongTable = new FDictionary();

	protected FDictionary uiLabelTranslationRefTable = new FDictionary();

	protected FDictionary useLimitRefTable = new FDictionary();

	protected FDictionary wildBossRefTable = new FDictionary();

	protected FDictionary wildBossIDTable = new FDictionary();

	protected FDictionary warFightGuideRefTable = new FDictionary();

	protected FDictionary wingRefTable = new FDictionary();

	protected FDictionary wingLevelRefTable = new FDictionary();

	protected FDictionary wingIllusionRefTable = new FDictionary();

	protected FDictionary yuanGodRefTable = new FDictionary();

	protected FDictionary masteryRefTable = new FDictionary();

	protected FDictionary masteryExpRefTable = new FDictionary();

	protected string fontArray = string.Empty;

	protected FDictionary boxingClubRefTable = new FDictionary();

	protected FDictionary boxingClubRefSceneTable = new FDictionary();

	protected FDictionary abyssBoxRefTable = new FDictionary();

	protected FDictionary abyssBoxRefSceneTable = new FDictionary();

	protected FDictionary recommendRefTable = new FDictionary();

	protected FDictionary tigerMachineRefTable = new FDictionary();

	protected FDictionary starSoulListRefTable = new FDictionary();

	protected FDictionary starSoulSetRefTable = new FDictionary();

	protected FDictionary starSoulHolesRefTable = new FDictionary();

	protected FDictionary starSoulBuyRefTable = new FDictionary();

	protected FDictionary setsWordRefTable = new FDictionary();

	/// <summary>
	/// Exposes the outstanding-load count read-only. Only the Init methods and InitSingleTable
	/// change it.
	/// </summary>
	public int Pendings
	{
		get
		{
			return pendings;
		}
	}

	/// <summary>
	/// Creates the shared object on first read by calling the constructor with false. Every later
	/// read returns that same object, so all callers share its tables and its pending count.
	/// </summary>
	public static ConfigMng Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new ConfigMng(false);
			}
			return instance;
		}
	}

	/// <summary>
	/// Both branches of the conditional yield ".unity3d", so the extension is the same whichever
	/// flag is passed.
	/// </summary>
	public ConfigMng(bool _isDevelopmentPattern)
	{
		extension = ((!_isDevelopmentPattern) ? ".unity3d" : ".unity3d");
	}

	/// <summary>
	/// Loads the asset named _name as type T and hands it to _callBack without storing it in any
	/// table. The callback runs only when the result is Success and a callback was given. On
	/// failure the caller is not told directly; the only visible trace is that Pendings still drops
	/// back.
	/// </summary>
	public void InitSingleTable<T>(string _name, Action<T> _callBack) where T : AssetTable
	{
		// The counter is raised before LoadAsset is called. This keeps the count correct even if
		// the callback runs during that call.
		pendings++;
		AssetMng.instance.LoadAsset<T>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + _name + extension, delegate(T x, EResult y)
		{
			// The decrement comes before the result check so that a failed load also releases its
			// count. Without this, Pendings would never return to zero after a failure.
			pendings--;
			if (y == EResult.Success && _callBack != null)
			{
				_callBack(x);
			}
		});
	}

	/// <summary>
	/// Follows the pattern shared by the other Init methods: count up, clear, request the load,
	/// then count down and fill the table in the callback. Calling it again reloads the table from
	/// scratch rather than merging new rows into old ones.
	/// </summary>
	public void InitArrowRefTable()
	{
		pendings++;
		// The table is emptied when the request is made, not when data arrives. Until the callback
		// runs, GetArrowRef finds nothing, and after a failed load the table stays empty.
		arrowRefTable.Clear();
		AssetMng.instance.LoadAsset<ArrowRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "ArrowConfig" + extension, delegate(ArrowRefTable x, EResult y)
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					// Rows are stored by indexer assignment. If two rows share an arrowId, they
					// land on the same key and only one of them remains.
					arrowRefTable[x.infoList[i].arrowId] = x.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// Logs an error and returns null when the id is absent. The `as` cast also yields null if the
	/// stored value is not an ArrowRef.
	/// </summary>
	public ArrowRef GetArrowRef(int _id)
	{
		if (!arrowRefTable.ContainsKey(_id))
		{
			Debug.LogError("ArrowRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return arrowRefTable[_id] as ArrowRef;
	}

	public void InitAbyssConfigRefTable()
	{
		pendings++;
		abyssConfigRefTable.Clear();
		// The asset name here is "abyssConfig", and rows are keyed by their id field.
		AssetMng.instance.LoadAsset<AbyssConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "abyssConfig" + extension, delegate(AbyssConfigRefTable x, EResult y)
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					abyssConfigRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// Returns the live dictionary rather than a copy. Any change a caller makes to it is seen by
	/// GetAbyssConfigRef and is lost on the next InitAbyssConfigRefTable, which clears it.
	/// </summary>
	public FDictionary GetAbyssConfigRefTable()
	{
		return abyssConfigRefTable;
	}

	/// <summary>
	/// Returns null for an unknown id without logging, unlike GetArrowRef.
	/// </summary>
	public AbyssConfigRef GetAbyssConfigRef(int _id)
	{
		if (!abyssConfigRefTable.ContainsKey(_id))
		{
			return null;
		}
		return abyssConfigRefTable[_id] as AbyssConfigRef;
	}

	public void InitSFBConfigRefTable()
	{
		pendings++;
		SFBConfigRefTable.Clear();
		// Loads the "retrieve" asset as SystemRetrieveRefTable into SFBConfigRefTable, keyed by
		// each row's id.
		AssetMng.instance.LoadAsset<SystemRetrieveRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "retrieve" + extension, delegate(SystemRetrieveRefTable x, EResult y)
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					SFBConfigRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// Returns the live SFBConfigRefTable dictionary, which holds the SystemRetrieveRef rows.
	/// </summary>
	public FDictionary GetSystemRetrieveRefTable()
	{
		return SFBConfigRefTable;
	}

	/// <summary>
	/// Looks up a SystemRetrieveRef by id in SFBConfigRefTable and returns null without logging
	/// when it is absent.
	/// </summary>
	public SystemRetrieveRef GettemRetrieveRef(int _id)
	{
		if (!SFBConfigRefTable.ContainsKey(_id))
		{
			return null;
		}
		return SFBConfigRefTable[_id] as SystemRetrieveRef;
	}

	public void InitRetrieveRewardRefTable()
	{
		pendings++;
		RetrieveRewardRefTable.Clear();
		AssetMng.instance.LoadAsset<RetrieveRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "retrieveReward" + extension, delegate(RetrieveRewardRefTable x, EResult y)
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					RetrieveRewardRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	public FDictionary GetRetrieveRewardRefTable()
	{
		return RetrieveRewardRefTable;
	}

	/// <summary>
	/// Scans every row instead of using a key. It returns the first row whose type equals _type and
	/// whose levBottom..levTop range includes _level at both ends. For example, a row with type 3,
	/// levBottom 10 and levTop 20 matches (3, 10) and (3, 20) but not (3, 21). If ranges for one
	/// type overlap, the result depends on the enumeration order of Values. It returns null when no
	/// row matches.
	/// </summary>
	public RetrieveRewardRef GetRetrieveRewardRef(int _type, int _level)
	{
		foreach (object value in RetrieveRewardRefTable.Values)
		{
			RetrieveRewardRef retrieveRewardRef = value as RetrieveRewardRef;
			if (_type == retrieveRewardRef.type && _level >= retrieveRewardRef.levBottom && _level <= retrieveRewardRef.levTop)
			{
				return retrieveRewardRef;
			}
		}
		return null;
	}

	/// <summary>
	/// Rows go into PETTHINGS keyed by petId, so GetPetThingsRef expects a pet id rather than a row
	/// id.
	/// </summary>
	public void InitPetThingsConfigRefTable()
	{
		pendings++;
		PETTHINGS.Clear();
		AssetMng.instance.LoadAsset<PetsPropertyRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "petsProperty" + extension, delegate(PetsPropertyRefTable x, EResult y)
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					PETTHINGS[x.infoList[i].petId] = x.infoList[i];
				}
			}
		});
	}

	public FDictionary GetPetThingsRefTable()
	{
		return PETTHINGS;
	}

	public PetsPropertyRef GetPetThingsRef(int _id)
	{
		if (!PETTHINGS.ContainsKey(_id))
		{
			return null;
		}
		return PETTHINGS[_id] as PetsPropertyRef;
	}

	/// <summary>
	/// Loads the "gorwItem" asset as PetGorwItemRefTable into PETMETIRIS, keyed by each row's id.
	/// </summary>
	public void InitPetMetrisConfigRefTable()
	{
		pendings++;
		PETMETIRIS.Clear();
		AssetMng.instance.LoadAsset<PetGorwItemRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "gorwItem" + extension, delegate(PetGorwItemRefTable x, EResult y)
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					PETMETIRIS[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	public FDictionary GetPetMetrisRefTable()
	{
		return PETMETIRIS;
	}

	public PetGorwItemRef GetPetMetrisRef(int _id)
	{
		if (!PETMETIRIS.ContainsKey(_id))
		{
			return null;
		}
		return PETMETIRIS[_id] as PetGorwItemRef;
	}

	public void InitAttributeTypeRefTable()
	{
		pendings++;
		attributeTypeRefTable.Clear();
		AssetMng.instance.LoadAsset<AttributeTypeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "CharPropertyConfig" + extension, delegate(AttributeTypeRefTable x, EResult y)
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					// The integer id is cast to ActorPropertyTag before it is used as the key.
					// Lookups must therefore pass the enum type, which all the getters below do.
					attributeTypeRefTable[(ActorPropertyTag)x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// Logs an error and returns null when the tag has no row.
	/// </summary>
	public AttributeTypeRef GetAttributeTypeRef(ActorPropertyTag _tag)
	{
		if (!attributeTypeRefTable.ContainsKey(_tag))
		{
			Debug.LogError("attributeTypeRefTable 中找不到索引为" + _tag + "的配置!");
			return null;
		}
		return attributeTypeRefTable[_tag] as AttributeTypeRef;
	}

	/// <summary>
	/// Does the same lookup and logging as GetAttributeTypeRef over the same table.
	/// </summary>
	public AttributeTypeRef GetAttributeRef(ActorPropertyTag _tag)
	{
		if (!attributeTypeRefTable.ContainsKey(_tag))
		{
			Debug.LogError("attributeTypeRefTable 中找不到索引为" + _tag + "的配置!");
			return null;
		}
		return attributeTypeRefTable[_tag] as AttributeTypeRef;
	}

	/// <summary>
	/// Produces display text for a property. A missing tag gives "UnKnow Property : " followed by
	/// the tag. A stored value that is not an AttributeTypeRef gives an empty string. Otherwise the
	/// result is the row's stats field.
	/// </summary>
	public string GetAttributeTypeName(ActorPropertyTag _tag)
	{
		if (!attributeTypeRefTable.ContainsKey(_tag))
		{
			return "UnKnow Property : " + _tag;
		}
		AttributeTypeRef attributeTypeRef = attributeTypeRefTable[_tag] as AttributeTypeRef;
		return (attributeTypeRef == null) ? string.Empty : attributeTypeRef.stats;
	}

	/// <summary>
	/// Same lookup as GetAttributeTypeName, except that a missing tag yields an empty string
	/// instead of the placeholder text.
	/// </summary>
	public string GetAttributeTypeNamePet(ActorPropertyTag _tag)
	{
		if (!attributeTypeRefTable.ContainsKey(_tag))
		{
			return string.Empty;
		}
		AttributeTypeRef attributeTypeRef = attributeTypeRefTable[_tag] as AttributeTypeRef;
		return (attributeTypeRef == null) ? string.Empty : attributeTypeRef.stats;
	}

	/// <summary>
	/// Builds a new list on each call, holding every row whose propType is non-zero, in the
	/// enumeration order of the table. For example, rows with propType 0, 2 and 5 yield a list of
	/// the last two. The result is empty if the table has not loaded yet.
	/// </summary>
	public List<AttributeTypeRef> GetAllPeakTag()
	{
		List<AttributeTypeRef> list = new List<AttributeTypeRef>();
		foreach (object value in attributeTypeRefTable.Values)
		{
			if ((value as AttributeTypeRef).propType != 0)
			{
				list.Add(value as AttributeTypeRef);
			}
		}
		return list;
	}

	public void InitActivitiesRefTable()
	{
		pendings++;
		activitiesRefTable.Clear();
		// Loads the "activities" asset into activitiesRefTable, keyed by each row's id.
		AssetMng.instance.LoadAsset<ActivitiesRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "activities" + extension, delegate(ActivitiesRefTable x, EResult y)
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					activitiesRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	public FDictionary GetActivitiesRefTable()
	{
		return activitiesRefTable;
	}

	/// <summary>
	/// Logs an error and returns null when the id is missing.
	/// </summary>
	public ActivitiesRef GetActivitiesRef(int _id)
	{
		if (!activitiesRefTable.ContainsKey(_id))
		{
			Debug.LogError("activitiesRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return activitiesRefTable[_id] as ActivitiesRef;
	}

	public void InitActRewardsRefTable()
	{
		pendings++;
		activeStageRewardRefTable.Clear();
		// The asset name here is "actRewards", but the rows go into activeStageRewardRefTable.
		// That is the same table that GetActRewardsRefTable and GetActRewardsRef read.
		AssetMng.instance.LoadAsset<ActRewardsRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "actRewards" + extension, delegate(ActRewardsRefTable x, EResult y)
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					activeStageRewardRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	public FDictionary GetActRewardsRefTable()
	{
		return activeStageRewardRefTable;
	}

	/// <summary>
	/// Logs an error and returns null for an unknown id.
	/// </summary>
	public ActRewardsRef GetActRewardsRef(int _id)
	{
		if (!activeStageRewardRefTable.ContainsKey(_id))
		{
			Debug.LogError("activeStageRewardRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return activeStageRewardRefTable[_id] as ActRewardsRef;
	}

	public void InitGuildPowerRefTable()
	{
		pendings++;
		guildPowerRefTable.Clear();
		// Loads the "Authority" asset as AuthorityRefTable into guildPowerRefTable, keyed by each
		// row's id.
		AssetMng.instance.LoadAsset<AuthorityRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Authority" + extension, delegate(AuthorityRefTable x, EResult y)
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					guildPowerRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// Checks for the key first and returns null silently when it is absent.
	/// </summary>
	public AuthorityRef GetAuthority(int _id)
	{
		if (guildPowerRefTable.ContainsKey(_id))
		{
			return guildPowerRefTable[_id] as AuthorityRef;
		}
		return null;
	}

	public void InitArcheologyPointRefTable()
	{
		pendings++;
		archeologyPointRefTable.Clear();
		// Loads the "archeologyPoint" asset into archeologyPointRefTable, keyed by each row's id.
		AssetMng.instance.LoadAsset<ArcheologyPointRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "archeologyPoint" + extension, delegate(ArcheologyPointRefTable x, EResult y)
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					archeologyPointRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// Returns the row when it is present; otherwise it logs an error and returns null.
	/// </summary>
	public ArcheologyPointRef GetArcheologyPointRef(int _id)
	{
		if (archeologyPointRefTable.ContainsKey(_id))
		{
			return archeologyPointRefTable[_id] as ArcheologyPointRef;
		}
		Debug.LogError("archeologyPointRefTable 中找不到索引为" + _id + "的配置!");
		return null;
	}

	/// <summary>
	/// Loads the "archeologyEnemy" asset into archeologyEnemyRefTable, keyed by each row's id. It
	/// follows the same counter, clear and callback order as the other Init methods.
	/// </summary>
	public void InitArcheologyEnemyRefTable()
	{
		pendings++;
		archeologyEnemyRefTable.Clear();
		AssetMng.instance.LoadAsset<ArcheologyEnemyRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "archeologyEnemy" + extension, delegate(ArcheologyEnemyRefTable x, EResult y)
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					archeologyEnemyRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
}
