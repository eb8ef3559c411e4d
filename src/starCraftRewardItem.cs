/*
 * One slot of the lottery wheel. SetData stores the reward id as ItemPos, the item id and a
 * probability, then fills a pooled ItemUI and the labels. SetItemWasChoose toggles the highlight
 * sprite that the lottery window steps over. The ItemUI is spawned once, reused on later SetData
 * calls and returned to the spawner when the slot is destroyed.
 */
using UnityEngine;


public class starCraftRewardItem : MonoBehaviour
{
    public UILabel ItemNameLabel;
    public UILabel ItemProbabilityLabel;
    public UIGrid gridFather;
    /// <summary>
    /// Mirrors the highlight state set by SetItemWasChoose.
    /// </summary>
    [HideInInspector]
    public bool isGot;

    public UISprite selectedSprite;
    public GameObject[] specifiedEffects;
    public GameObject selectedEffect;
    int itemPos;
    int itemID;
    float probability;
    ItemUI item;

    public int ItemID
    {
        get
        {
            return itemID;
        }
    }

    public int ItemPos
    {
        get
        {
            return itemPos;
        }

    }

    private void OnDestroy()
    {
        if(item != null)
        {
            GameCenter.spawner.DespawnItemUI(item);
        }
    }

    public void SetData(int _itemPos,int _itemID, int _probUnit)
    {
        this.itemPos = _itemPos;
        this.itemID = _itemID;
        // Probability arrives in units of 1/10000: 2500 gives 0.25, shown as 25%.
        this.probability = _probUnit / 10000f;

        EquipmentInfo equip = new EquipmentInfo(itemID, EquipmentBelongTo.PREVIEW);

        if(this.item == null)
        {
            this.item = GameCenter.spawner.SpawnItemUI(this.gridFather.transform, Vector3.zero, Vector3.one, true);
        }
        if( this.item != null && equip != null )
        {
            this.item.FillInfo(equip);
        }
        if (this.ItemNameLabel!=null && equip != null)
        {
            this.ItemNameLabel.text = equip.ItemName;
            // The name label is tinted with the ItemUI's quality box colour.
            this.ItemNameLabel.color = item.qualitybox.color;
        }

        if (this.ItemProbabilityLabel != null)
        {
            ItemProbabilityLabel.text = this.probability * 100.0f + "%";
        }


    }

    public void SetItemWasChoose(bool _chosen)
    {
        this.isGot = _chosen;

        selectedSprite.enabled = isGot;
    }
}
