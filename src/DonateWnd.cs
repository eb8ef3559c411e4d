/*
 * Lists the bag items that can be donated to the guild. While the window is enabled it keeps
 * GameCenter.guildMng.isOpenDonateWnd set and redraws on OnGuildBoxEvent. Refresh destroys every
 * row, then creates a new ItemUI for each backpack entry that passes CheckDonatable. When nothing
 * qualifies, noItemGo is shown.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///公会捐献物品界面
/// </summary>
public class DonateWnd : MonoBehaviour
{

    public GameObject close;

	public UIGrid parent;

	public ItemUI temp;

    public GameObject noItemGo;

	/// <summary>
	/// Rows keyed by the backpack dictionary key of the item they show.
	/// </summary>
	private Dictionary<int,ItemUI> giveDic = new Dictionary<int,ItemUI>();

	private void Awake()
	{
        if(close != null)
        {
            UIEventListener.Get(close).onClick = (x) =>
            {
                this.gameObject.SetActive(false);
            };
        }
	}

	void OnEnable()
	{
        GameCenter.guildMng.OnGuildBoxEvent += Refresh;
        GameCenter.guildMng.isOpenDonateWnd = true;
		Refresh();
	}

    void OnDisable()
    {
        GameCenter.guildMng.isOpenDonateWnd = false;
        GameCenter.guildMng.OnGuildBoxEvent -= Refresh;
    }
    void Refresh()
    {

        // Every row is destroyed and the map cleared before rebuilding, so each refresh starts
        // from empty.
        foreach (int item in giveDic.Keys)
        {
            if (giveDic[item] != null)
            {
                DestroyImmediate(giveDic[item].gameObject);            
            }
        }
        giveDic.Clear();
        Dictionary<int, EquipmentInfo> dic = GameCenter.inventoryMng.BackPackDictionary;
        foreach (int item in dic.Keys)
        {
            if (CheckDonatable(dic[item]))
            {
                if (!giveDic.ContainsKey(item))
                {
                    ItemUI itemui = GameObject.Instantiate(temp);
                    itemui.transform.SetParent(parent.transform, false);
                    giveDic.Add(item, itemui);
                    itemui.FillInfo(dic[item]);
                    itemui.gameObject.SetActive(true);
                }
                else
                {
                    giveDic[item].FillInfo(dic[item]);
                    giveDic[item].gameObject.SetActive(true);
                }

            }
        }
        if (parent != null)
        {
            parent.Reposition();
        }
        if (noItemGo != null)
        {
            noItemGo.SetActive(giveDic.Count == 0);
        }
    }

	/// <summary>
	/// An item qualifies only if it is in the bag, its quality is at least the value of config
	/// parameter 1007, it is armor, its PropLv is at least 100 and it is not bound. A null item
	/// returns false.
	/// </summary>
	private bool CheckDonatable( EquipmentInfo _equip )
	{
		if( _equip == null )
		{
			return false;
		}

		return 	GameCenter.inventoryMng.IsEquipInBag( _equip )
				&& _equip.Quality >= ConfigMng.Instance.GetParaRef(1007).val
				&& _equip.Family == EquipmentFamily.ARMOR
				&& _equip.PropLv >= 100
				&& ! _equip.IsBind;
	}
}
