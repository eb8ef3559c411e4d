/*
 * Draws one gem hole of an equipment piece in one of three states: locked when no GemInfo is
 * given, waiting for a gem when GemIntoData is 0, and filled otherwise. The slot's GemIntoRef
 * config hides holes beyond its hole count and supplies the locked text and picture. Gem stats
 * come from the GemInfo, and the sprite and name come from its item's EquipmentRef. A click
 * reports the info and index to the given callback.
 */
using UnityEngine;

public class GemStoneUI : MonoBehaviour 
{
	public UILabel gemName;
	public UISpriteEx gemSp;
	public GameObject waitGemInto;
	public GameObject unlockGo;
	public GameObject haveLock;
	public UILabel lockLabel;
	public UILabel[] propType;
	public UILabel[] propVal;
	public UIFxAutoActive effectGo;
	public void SetGemStoneInfo(GemInfo _info , int _index , EquipmentInfo _equipInfo ,System.Action<GemInfo,int> _callBack = null) {
		if(haveLock!=null)
		{
			haveLock.SetActive((_info!=null && _info.GemIntoData!=0));
		}

		if(unlockGo!=null)
		{
			unlockGo.SetActive(_info == null );
		}
		
		if(waitGemInto!=null)
		{
			waitGemInto.SetActive(_info!=null && _info.GemIntoData == 0);
		}


		// _equipInfo may be null; the slot config is then left null and the slot-based setup is
		// skipped.
		GemIntoRef gemIntoRef = _equipInfo != null ? ConfigMng.Instance.GetGemIntoRefFormSlot((int)_equipInfo.Slot) : null;
		if(gemIntoRef!=null)
		{
			// Holes past the configured count are hidden; with holes 3, indices 0 to 2 show and
			// index 3 is hidden.
			gameObject.SetActive((_index+1<=gemIntoRef.holes));
		}
		
		if(_equipInfo!=null && _info== null&&gemIntoRef!=null)
		{
			if (lockLabel != null && gemIntoRef.des.Count > _index)
			{
				lockLabel.text = gemIntoRef.des[_index];
			}
			if(gemSp!=null)
			{
				gemSp.spriteName = gemIntoRef.unLockpic;
				gemSp.CurMaterialType = UISpriteEx.MaterialType.Gray;
			}
			if(gemName!=null)
			{
				gemName.gameObject.SetActive(false);
			}
		}

		if(_info!=null)
		{
			// propVal is read with propType's indices, so it needs at least as many labels.
			for(int i = 0 ; i<propType.Length ; i++)
			{
				if(_info.propTag.Count>i)
				{
					propType[i].gameObject.SetActive(true);
					propVal[i].gameObject.SetActive(true);
					propType[i].text = ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)_info.propTag[i].tagPropOne);
					propVal[i].text = "+"+_info.propTag[i].tagPropTwo;
				}
				else
				{
					propType[i].gameObject.SetActive(false);
					propVal[i].gameObject.SetActive(false);
				}
			}
			
			EquipmentRef equipRef = ConfigMng.Instance.GetEquipmentRef(_info.GemItemId);

			if(gemSp!=null)
			{
				gemSp.spriteName = equipRef!=null ?equipRef.item_res : string.Empty;
				gemSp.CurMaterialType = UISpriteEx.MaterialType.normal;
			}
			if(gemName!=null)
			{
				gemName.gameObject.SetActive(true);
				gemName.text =  equipRef!=null ? equipRef.name : string.Empty;
			}
		}


		// Assigning rather than adding means only the latest info, index and callback answer a
		// click.
		UIEventListener.Get(gameObject).onClick = (x)=>{
			if(_callBack != null)
			{
				_callBack(_info,_index);
			}
		};
	}

}
