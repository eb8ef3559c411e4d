/*
 * Holds pet state as a PetMngData, with one constructor for each source. pet_info is compared
 * against GameCenter.petMng to set the active and in-use flags. pet_list marks the pet as released
 * and owned by the message's uid. pt_usr_info_pet_d177 fills only the opc fields used when viewing
 * another player's pets. The bare id constructor gives an inactive placeholder.
 */
using System.Collections.Generic;
using st.net.NetBase;


/*
    [设计师使用]
    class name:PetMngData
    class des:宠物的管理数据
*/
public class PetMngData : ActorData
{
    //宠物状态
    public bool isActive;

    //宠物是否释放
    public bool isUsing;

    //数据是否有改变
    public bool hasChange;

    //所属哪个角色的宠物
    public ulong ownerInstanceID;

    //配置ID
    public int configID;

    //宠物等级
    public int petLevel;

    //技能书
    public List<pet_skill_books> books = new List<pet_skill_books>();

    // 查看其他玩家
    public int opcActID;
    /// <summary>
    /// These two lists are filled only by the d177 constructor and stay empty otherwise.
    /// </summary>
    public List<other_pet_list> opcPetList = new List<other_pet_list>();
    public List<pet_property_list> opcPetPropList = new List<pet_property_list>();

    public PetMngData()
    {
    }

	/// <summary>
	/// 从服务器端获取宠物的信息
	/// </summary>
	/// <param name="pet_info">pet_info.</param>
	public PetMngData(pet_info pet_info)
    {
        this.prof = (int)pet_info.config_id;

        // Active means the id does not exceed petMng.getPetId: with getPetId 3, config 2 is active
        // and config 4 is not.
        this.isActive = (pet_info.config_id <= GameCenter.petMng.getPetId);

        this.isUsing = (pet_info.config_id == GameCenter.petMng.UseId);

        this.hasChange = true;

        this.ownerInstanceID = GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID;

        // This shares the message's list object rather than copying it, so later changes to either
        // list show in both.
        this.books = pet_info.books;
    }

    public PetMngData(int petId)
    {
        this.prof = petId;

        this.isActive = false;

        this.isUsing = false;

        // books is null here, so code that reads books from a placeholder pet must handle null.
        this.books = null;
    }
	
	public PetMngData(pet_list pet_info)
	{
		this.prof = (int)pet_info.pet_type;
		
		this.isActive = true;
		
		this.isUsing = true;
		
		this.hasChange = true;
		
		// The pet's owner comes from the message's uid, not from the main player as in the
		// pet_info constructor.
		this.ownerInstanceID = (ulong)pet_info.uid;
		
		this.serverInstanceID = (ulong)pet_info.pet_id;
	}
	
	// 查看其他玩家宠物
	public PetMngData(pt_usr_info_pet_d177 _info)
	{
		this.opcActID = (int)_info.use_pet;
		
		for(int i=0;i<_info.other_pet_list.Count;i++)
		{
			  this.opcPetList.Add(_info.other_pet_list[i]);
		}
		
		for(int i=0;i<_info.pet_property_list.Count;i++)
		{
			this.opcPetPropList.Add(_info.pet_property_list[i]);
		}
		
		this.petLevel = (int)_info.pet_lev;
	}
}
