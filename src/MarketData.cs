/*
 * Converts the network auction rows into two view models that the list rows read. MarketData is
 * built from an auction_shop_list entry. MyGoodsData is built from a putaway_data_list entry and
 * also carries a time value. Each copies the entry's fields into ints through casts. Neither keeps
 * a cached item object: the equipment preview and the level derived from it are rebuilt on every
 * read.
 */
using UnityEngine;

public class MarketData
{
    protected int shopId;
    protected int itemType;
    protected int itemNum;
    protected int itemPrice;
    protected int equOne;
    protected int equTwo;
    protected int equThree;
    protected int equFour;
    protected EquipmentInfo eqInfo;
    /// <summary>
    /// The cast values are stored as they are, and the equipment fields are kept without being
    /// checked.
    /// </summary>
    public MarketData(st.net.NetBase.auction_shop_list _info)
    {
        shopId = (int)_info.shop_id;
        itemType = (int)_info.item_type;
        itemNum = (int)_info.item_num;
        itemPrice = (int)_info.item_unitPrice;
        equOne = (int)_info.equOne;
        equTwo = (int)_info.equTwo;
        equThree = (int)_info.equThree;
        equFour = (int)_info.equFour;
    }
    public EquipmentInfo EqInfo
    {
        // Each read builds a fresh preview EquipmentInfo from the item type and count and
        // overwrites the eqInfo field. Two reads therefore return two distinct objects.
        get{ return eqInfo = new EquipmentInfo(ItemType,ItemNum,EquipmentBelongTo.PREVIEW);}
    }
    public int ShopId{
        get{ return shopId;}
        set{ shopId = value;}
    }
    public int ItemType{
        get{ return itemType;}
        set{ itemType = value;}
    }
    public int ItemNum{
        get{ return itemNum;}
        set{ itemNum = value;}
    }
    public int ItemPrice{
        get{ return itemPrice;}
        set{ itemPrice = value;}
    }
    public int EquOne
    {
        get{ return equOne;}
        set{ equOne = value;}
    }
    public int EquTwo
    {
        get{ return equTwo;}
        set{ equTwo = value;}
    }
    public int EquThree
    {
        get{ return equThree;}
        set{ equThree = value;}
    }
    public int EquFour
    {
        get{ return equFour;}
        set{ equFour = value;}
    }
    public int Lev{
        get{
            // This reads EqInfo twice, which builds two EquipmentInfo objects. The value shown is
            // the required use level of the freshly built preview.
            return EqInfo!=null?EqInfo.UseReqLevel:0;
        }
    }
}
public class MyGoodsData
{
    protected int shopId;
    protected int itemType;
    protected int itemNum;
    protected int itemPrice;
    protected int time;
    protected int equOne;
    protected int equTwo;
    protected int equThree;
    protected int equFour;
    protected EquipmentInfo eqInfo;
    /// <summary>
    /// This is the same mapping as MarketData, plus time, which GoodsItem turns into the row's
    /// countdown.
    /// </summary>
    public MyGoodsData(st.net.NetBase.putaway_data_list _info)
    {
        shopId = (int)_info.shop_id;
        itemType = (int)_info.item_type;
        itemNum = (int)_info.item_num;
        itemPrice = (int)_info.item_unitPrice;
        equOne = (int)_info.equOne;
        equTwo = (int)_info.equTwo;
        equThree = (int)_info.equThree;
        equFour = (int)_info.equFour;
        time =(int)_info.time;
    }
    public EquipmentInfo EqInfo
    {
        // As in MarketData, a new preview object is built and stored on every read.
        get{ return eqInfo = new EquipmentInfo(ItemType,ItemNum,EquipmentBelongTo.PREVIEW);}
    }
    public int ShopId{
        get{ return shopId;}
        set{ shopId = value;}
    }
    public int ItemType{
        get{ return itemType;}
        set{ itemType = value;}
    }
    public int ItemNum{
        get{ return itemNum;}
        set{ itemNum = value;}
    }
    public int ItemPrice{
        get{ return itemPrice;}
        set{ itemPrice = value;}
    }
    public int Time
    {
        get{ return time;}
        set{ time = value;}
    }
    public int EquOne
    {
        get{ return equOne;}
        set{ equOne = value;}
    }
    public int EquTwo
    {
        get{ return equTwo;}
        set{ equTwo = value;}
    }
    public int EquThree
    {
        get{ return equThree;}
        set{ equThree = value;}
    }
    public int EquFour
    {
        get{ return equFour;}
        set{ equFour = value;}
    }
    public int Lev{
        get{
            // This is the required use level of a freshly built preview, as in MarketData.
            return EqInfo!=null?EqInfo.UseReqLevel:0;
        }
    }  
}
