/*
 * Wraps one gem taken from any of three sources and reads its display and upgrade data from config
 * tables on each access. The GemIntoPropRef found by gemIntoData supplies item id, cost,
 * properties and whether the gem can be upgraded, and its nextId leads to the next level's entry.
 * id is the gem id for bag and config gems but the equipment part for socketed ones. lv is set
 * only from the bag list.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 宝石：背包的宝石（ID、等级；属性表id 为其 ID）或装备上镶的宝石（GemIntoData 为属性表id，0 表示空孔）
/// </summary>
public class GemInfo
{
    protected int id;
    protected int lv;
    protected int gemIntoData;
    protected int seat;

    /// <summary>
    /// 只有配置的宝石（未激活，等级 0）
    /// </summary>
    public GemInfo(int _id)
    {
        id = _id;
        gemIntoData = _id;
    }

    /// <summary>
    /// 背包的宝石列表：宝石ID 与等级
    /// </summary>
    public GemInfo(other_gem_list _data)
    {
        id = (int)_data.gem_id;
        lv = (int)_data.gem_lev;
        gemIntoData = id;
    }

    /// <summary>
    /// 装备上镶的宝石：equ_part 为部位，gemid 为宝石（属性表id），seat 为孔位
    /// </summary>
    public GemInfo(equ_gem_list _data)
    {
        id = (int)_data.equ_part;
        gemIntoData = (int)_data.gemid;
        seat = (int)_data.seat;
    }

    public int ID { get { return id; } }
    public int LV { get { return lv; } }
    public int GemIntoData { get { return gemIntoData; } }

    /// <summary>
    /// 在本部位宝石列表中的序号（从 1 起）
    /// </summary>
    public int Order
    {
        get
        {
            // Example: a gem third in its position's list gives 3; an unknown id, or one absent
            // from the list, gives 0, since IndexOf returns -1.
            DiamondRef diamond = ConfigMng.Instance.GetDiamondRef(id);
            List<DiamondRef> list = diamond == null ? null : ConfigMng.Instance.GetLevDiamondList(diamond.diamondPosition);
            return list == null ? 0 : list.IndexOf(diamond) + 1;
        }
    }

    /// <summary>
    /// 宝石等级上限：经验表里连续的最高等级
    /// </summary>
    public int Maxlv
    {
        get
        {
            int maxLv = 0;
            while (ConfigMng.Instance.GetDiamondExpRefTable().ContainsKey(maxLv + 1)) maxLv++;
            return maxLv;
        }
    }

    protected GemIntoPropRef PropRef { get { return ConfigMng.Instance.GetGemIntoPropRef(gemIntoData); } }
    protected GemIntoPropRef NextPropRef { get { GemIntoPropRef cur = PropRef; return cur == null ? null : ConfigMng.Instance.GetGemIntoPropRef(cur.nextId); } }

    public int GemItemId { get { GemIntoPropRef cur = PropRef; return cur == null ? 0 : cur.itemId; } }
    public int ConsumeNum { get { GemIntoPropRef cur = PropRef; return cur == null ? 0 : cur.consuemNum; } }
    /// <summary>
    /// 可升级：配置允许且有下一级
    /// </summary>
    public bool IsCanUpLev { get { GemIntoPropRef cur = PropRef; return cur != null && cur.isUp == 1 && NextPropRef != null; } }
    /// <summary>
    /// Missing config gives a new empty list, so callers can check Count without testing for null.
    /// </summary>
    public List<TagProp> propTag { get { GemIntoPropRef cur = PropRef; return cur == null ? new List<TagProp>() : cur.propTagList; } }
    public List<TagProp> nextPropVal { get { GemIntoPropRef next = NextPropRef; return next == null ? new List<TagProp>() : next.propTagList; } }

    public string ItemName
    {
        get
        {
            EquipmentRef item = ConfigMng.Instance.GetEquipmentRef(GemItemId);
            return item == null ? string.Empty : item.name;
        }
    }
}
