/*
 * Holds the player's inscription levels keyed by inscription id and answers per-skill questions
 * from them. Level adds up the levels of inscriptions whose config names the given main skill.
 * CurClass turns that sum into the reached stage from the config stage list, and Des and the
 * cooldown method read text and cooldown cut from that stage. levDic is filled only in the
 * constructor, so new data arrives as a whole new instance.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 技能铭文：各铭文等级，按技能统计总等级、阶段说明与冷却缩短
/// </summary>
public class SkillInscriptionInfo
{
    /// <summary>
    /// 一个铭文的配置与等级（界面用）
    /// </summary>
    public class UIInfo
    {
        public InscriptionConfigRef CurRef;
        public int Lev;
    }

    protected Dictionary<int, int> levDic = new Dictionary<int, int>();//铭文id => 等级

    public SkillInscriptionInfo(List<inscription_list> _list)
    {
        // Repeated ids in the list overwrite each other, so the last entry for an id wins.
        for (int i = 0; i < _list.Count; i++)
        {
            levDic[(int)_list[i].inscription_id] = (int)_list[i].inscription_lev;
        }
    }

    /// <summary>
    /// 铭文配置与当前等级，没有配置返回 null
    /// </summary>
    public UIInfo GetSkillInscriptionUIInfo(int _id)
    {
        InscriptionConfigRef cur = ConfigMng.Instance.GetInscriptionConfigRefTable()[_id] as InscriptionConfigRef;
        if (cur == null) return null;
        UIInfo info = new UIInfo();
        info.CurRef = cur;
        // An id with no level entry leaves Lev at 0, which the item view shows as locked.
        levDic.TryGetValue(_id, out info.Lev);
        return info;
    }

    /// <summary>
    /// 一个技能所有铭文的等级之和
    /// </summary>
    public int Level(int _skillMainID)
    {
        int total = 0;
        foreach (KeyValuePair<int, int> item in levDic)
        {
            InscriptionConfigRef cur = ConfigMng.Instance.GetInscriptionConfigRefTable()[item.Key] as InscriptionConfigRef;
            if (cur != null && cur.skillMainID == _skillMainID) total += item.Value;
        }
        return total;
    }

    /// <summary>
    /// 总等级已达到的最高阶段，没有返回 null
    /// </summary>
    protected InscriptionClassRef CurClass(int _skillMainID)
    {
        List<InscriptionClassRef> list;
        if (!ConfigMng.Instance.inscriptionClassRefDic.TryGetValue(_skillMainID, out list)) return null;
        int lev = Level(_skillMainID);
        InscriptionClassRef cur = null;
        for (int i = 0; i < list.Count; i++)
        {
            // Keeps the last entry in list order whose unlock level is reached: unlocks 5, 10 and
            // 20 with a total of 12 give the 10 entry.
            if (list[i].inUnlock <= lev) cur = list[i];
        }
        return cur;
    }

    public string Des(int _skillMainID)
    {
        InscriptionClassRef cur = CurClass(_skillMainID);
        return cur == null ? string.Empty : cur.text;
    }

    /// <summary>
    /// 铭文阶段缩短后的技能冷却
    /// </summary>
    public float GetCurSkillCDEffectAlongSkillID(float _cd, int _skillID)
    {
        InscriptionClassRef cur = CurClass(_skillID);
        // A stage with shortenCD 0.2 turns a 10 second cooldown into 8.
        return cur == null ? _cd : _cd * (1 - cur.shortenCD);
    }
}
