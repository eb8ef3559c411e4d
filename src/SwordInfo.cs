/*
 * Wraps one level of the sword upgrade line. Each config-backed property fetches the GlorySword
 * row for curLev again on every access instead of storing it. IsUp combines the player's gold, the
 * inventory count of the required item and the level cap. MaxLev is the main player's level, or -1
 * when there is no main player.
 */
using System.Collections.Generic;
using UnityEngine;
public class SwordInfo
{
	private int curLev;

	public int CurLev
	{
		get
		{
			return this.curLev;
		}
	}

	public GlorySword Data
	{
		get
		{
            return ConfigMng.Instance.GetRubbishSwordRef(this.curLev);
		}
	}

	public int ItemId
	{
		get
		{
			return this.Data.item;
		}
	}

	public int ItemNum
	{
		get
		{
			return this.Data.itemnum;
		}
	}

	public int Price
	{
		get
		{
			return this.Data.price;
		}
	}

	public int Gs
	{
		get
		{
            return ConfigMng.Instance.GetRubbishSwordRef(this.curLev).gs;
		}
	}

	public int MaxLev
	{
		get
		{
			return (!(GameCenter.curMainPlayer != null)) ? -1 : GameCenter.curMainPlayer.actorInfo.Level;
		}
	}

	public List<GlorySwordProp> SwordProp
	{
		get
		{
            return ConfigMng.Instance.GetRubbishSwordRef(this.curLev).valList;
		}
	}

	public bool IsUp
	{
		get
		{
			// All three must hold: the price is within the player's gold, the inventory has at
			// least ItemNum of the required item, and the current level is below the player's
			// level.
			return this.Price <= GameCenter.curMainPlayer.actorInfo.GoldCount && this.ItemNum <= GameCenter.inventoryMng.GetNumberByType(new EquipmentInfo(this.ItemId, EquipmentBelongTo.PREVIEW).EID) && this.CurLev < this.MaxLev;
		}
	}

	public SwordInfo(int lev)
	{
		this.curLev = lev;
	}
}
