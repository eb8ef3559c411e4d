using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/*
    [设计师使用]
    class name:PetInfo
    class des:宠物的实体数据类
*/

public class PetInfo : ActorInfo
{
	protected PetRef petRefData;

    protected List<String> buffDesList = new List<string>();

    private List<pet_skill_books> skillList = new List<pet_skill_books>();

    /// <summary>
    /// Stays -1 until an incremental skill update arrives. After that it holds the 1-based id of
    /// the last updated book.
    /// </summary>
    private int skillIndex = -1;

    public PetInfo(PetMngData _data)
    {
        this.actorType = ObjectType.Pet;
        this.serverData = _data;

        this.ProcessServerData(serverData);
    }

    public PetInfo(PetRef _refData)
    {
        this.actorType = ObjectType.Pet;
        this.petRefData = _refData;

        // A config-only pet gets an empty PetMngData whose prof carries the config id, so
        // PetRefData can find the config through prof.
        this.serverData = new PetMngData();
        this.serverData.prof = _refData.id;
        this.ProcessServerData(serverData);
    }

    /// <summary>
    /// Sets only serverData. actorType keeps its default and ProcessServerData is not run.
    /// </summary>
    public PetInfo(PetMngData _data,int _id)
    {
        this.serverData = _data;
    }

    /// <summary>
    /// Hides the base member. The value is stored in sc, and reads give null when sc holds anything
    /// other than a PetMngData.
    /// </summary>
    protected new PetMngData serverData
    {
        get { return sc as PetMngData; }
        set { sc = value; }
    }

    /// <summary>
    /// 从服务器初始化数据
    /// </summary>
    /// <param name="_data">Data.</param>
    public void Updata(PetMngData _data)
    {
        this.serverData = _data;

        // skillList is the same list object as _data.books, so writes made by Updata(List) also
        // show in the record's books.
        this.skillList = _data.books;
    }

    public void Updata(List<pet_skill_books> petskills)
    {
        // An empty list is ignored, and only the first entry is applied. Ids are 1-based: id 3
        // writes skillList[2], which must already exist.
        if (petskills.Count > 0) 
        {
            this.skillList[(int)petskills[0].id-1].book = petskills[0].book;
            this.skillIndex = (int)petskills[0].id;
        }
    }

    public void UpdateOpcPet(PetMngData _actorData)
    {
        this.serverData = _actorData;
    }

    /// <summary>
    /// 处理服务器端发送过来的Pet数据
    /// </summary>
    /// <param name="_data"></param>
    protected override void ProcessServerData(ActorData _data)
    {
        List<EquipmentInfo> realPetModel = new List<EquipmentInfo>();

        for (int i = 0; PetRefData != null && i < PetRefData.petModelList.Count; i++)
        {
            EquipmentInfo equ = new EquipmentInfo(PetRefData.petModelList[i], EquipmentBelongTo.PREVIEW);
            // Preview models are keyed by slot. When two config models share a slot, only the
            // later one is kept.
            DefaultDictionary[equ.Slot] = equ;
        }

        UpadateEquipments(realPetModel);
    }

    //----------------------------局内使用的数据-----------------------
	/// <summary>
	/// Gets the pet reference data.
	/// </summary>
	/// <value>The pet reference data.</value>
	public PetRef PetRefData
	{
		get
		{
			// Reloads whenever prof differs from the cached config's id, so swapping serverData
			// for another pet picks up the matching PetRef. When the lookup fails this returns
			// null and the getters below fall back.
			if (this.petRefData == null || this.petRefData.id != this.serverData.prof)
			{
				this.petRefData = ConfigMng.Instance.GetPetRef(this.serverData.prof);
                return this.petRefData;
			}

			return this.petRefData;
		}
	}
	
	/// <summary>
	/// Gets a value indicating whether this instance is full.
	/// </summary>
	/// <value><c>true</c> if this instance is full; otherwise, <c>false</c>.</value>
	public bool IsFull
	{
		get
		{
			return false;
		}
	}
	
	/// <summary>
	/// 获取已经学习的宠物ID
	/// </summary>
	/// <value>The item I.</value>
	public int ItemID
	{
		get
		{
			return PetRefData == null ? 0 : PetRefData.petItemId;
		}
	}
	
    public ulong OwnerInstanceID
    {
        get { return serverData == null ? 0 : serverData.ownerInstanceID;  }
    }

	/// <summary>
	/// Gets the name.
	/// </summary>
	/// <value>The name.</value>
	public string Name
	{
		get
		{
			return PetRefData == null ? string.Empty : PetRefData.petName;
		}
    }

	public List<String> BuffDesList
	{
		get {
            // The same list instance is cleared and refilled on every read, so a caller holding it
            // sees it reset. It is empty when there is no config.
            buffDesList.Clear();

            if(PetRefData != null)
            {
                buffDesList.Add(PetRefData.buffOneDes);
                buffDesList.Add(PetRefData.buffTwoDes);
            }

            return buffDesList;
        }
	}
	
	public string PetDes
	{
		get{return PetRefData == null ? string.Empty : PetRefData.petDes;}
	}
	
	/// <summary>
	/// Gets a value indicating whether this instance is active.
	/// </summary>
	/// <value><c>true</c> if this instance is active; otherwise, <c>false</c>.</value>
	public bool IsActive
	{
		// IsActive, IsUsing and HasChange read serverData without a null check, unlike
		// OwnerInstanceID and PetLevel.
		get { return this.serverData.isActive; }
	}
	
	/// <summary>
	/// Gets a value indicating whether this instance is using.
	/// </summary>
	/// <value><c>true</c> if this instance is using; otherwise, <c>false</c>.</value>
	public bool IsUsing
	{
		get
		{
			return this.serverData.isUsing;
		}
	}
	
	/// <summary>
	/// Gets a value indicating whether this <see cref="PetInfo"/> has change.
	/// </summary>
	/// <value><c>true</c> if has change; otherwise, <c>false</c>.</value>
	public bool HasChange
	{
		get{return this.serverData.hasChange;}
	}
	
	/// <summary>
	/// Gets the static speed.
	/// </summary>
	/// <value>The static speed.</value>
	public float StaticSpeed
	{
		get
		{
			return PetRefData == null ? 0.0f : PetRefData.baseMoveSpd;
		}
	}
	
	/// <summary>
	/// Gets the assetname.
	/// </summary>
	/// <value>The assetname.</value>
	public string Assetname
	{
		get
		{
			return PetRefData == null ? string.Empty : PetRefData.petBone;
		}
	}
	
	/// <summary>
	/// Gets the name of the random idle.
	/// </summary>
	/// <value>The name of the random idle.</value>
	public string RandomIdleName
	{
		get
		{
			return PetRefData == null ? string.Empty : PetRefData.funAction;
		}
	}

	/// <summary>
    /// Gets the follow distance.
    /// </summary>
    /// <value>The follow distance.</value>
    public float FlowDistance
    {
        get
        {
            // Without config the fallbacks are follow 5, pick-up 15, idle time 5, preview scale 1,
            // and zero vectors for the preview position and rotation.
            return PetRefData == null ? 5.0f : PetRefData.followRange;
        }
    }
	
    /// <summary>
    /// Gets the teleport range.
    /// </summary>
    /// <value>The teleport range.</value>
	public float TeleportRange
	{
		get
		{
            // Fixed at 30 whatever the config says.
            return 30;
		}
	}
	
	/// <summary>
    /// 获取拾取距离
	/// </summary>
	/// <value>The pick up distance.</value>
	public float PickUpDistance
	{
		get
		{
            return PetRefData == null ? 15 : PetRefData.collectRange;
		}
	}
	
	/// <summary>
	/// Gets the random idle time.
	/// </summary>
	/// <value>The random idle time.</value>
	public float RandomIdleTime
	{
		get
		{
			return PetRefData == null ? 5.0f : PetRefData.idleTimes;
		}
	}
	
	/// <summary>
	/// Gets the animation move speed base.
	/// </summary>
	/// <value>The animation move speed base.</value>
	public override float AnimationMoveSpeedBase
	{
		get
		{
			return PetRefData == null ? base.AnimationMoveSpeedBase : PetRefData.paceSpeed;
		}
	}
	
	public Vector3 PreviewPosition
	{
		get
		{
			if(PetRefData != null)
			{
				return PetRefData.previewPostion;
			}
			
			return Vector3.zero;
		}
	}
	
	public float PreviewScale
	{
		get
		{
			if(PetRefData != null)
			{
				return PetRefData.previewScale;
			}
			
			return 1.0f;
		}
	}
	
	public Vector3 PreviewRotation
	{
		get
		{
			if(PetRefData != null)
			{
				return PetRefData.previewRotation;
			}
			
			return Vector3.zero;
		}
	}

	public int OpcActID 
	{
		get { return this.serverData.opcActID; }
	}
	
	public List<other_pet_list> OpcPetList
	{
		get { return this.serverData.opcPetList; }
	}
	
	public List<pet_property_list> OpcPetPropList
	{
		get { return this.serverData.opcPetPropList; }
	}
	
	public int PetLevel
	{
		get { return serverData == null ? 0 : this.serverData.petLevel; }
	}

    public List<pet_skill_books> SkillList
    {
        get { return skillList; }
    }
    
    public int SkillIndex
    {
        get { return skillIndex; }
    }

    public int ConfigID
    {
        get { return this.serverData.configID; }
    }

    public int PetId
    {
        // prof holds the pet config id in every PetMngData constructor except the one for viewing
        // other players.
        get { return this.serverData.prof; }
    }
}
