/// <summary>
/// 背包物品的通用判断与使用
/// </summary>
public static class InventoryUtility
{
    /// <summary>
    /// 关闭当前界面(如充值)后要回到的界面
    /// </summary>
    public static GUIType nextWndType = GUIType.NONE;
    public static SubGUIType nextSubWndType = SubGUIType.NONE;

    public static void SetNextWndType(GUIType _type, SubGUIType _subType = SubGUIType.NONE)
    {
        // Both fields are static and shared, so each call overwrites the target the previous
        // caller set.
        nextWndType = _type;
        nextSubWndType = _subType;
    }

    /// <summary>
    /// 职业是否符合(0为不限职业)
    /// </summary>
    public static bool CheckClass(EquipmentInfo _info, int _prof)
    {
        if (_info == null) return false;
        // e.g. NeedProf 0 passes any profession, while NeedProf 2 passes only profession 2.
        return _info.NeedProf == 0 || _info.NeedProf == _prof;
    }

    /// <summary>
    /// 等级是否达到使用要求
    /// </summary>
    public static bool CheckLevel(EquipmentInfo _info, MainPlayerInfo _player)
    {
        if (_info == null || _player == null) return false;
        // A level equal to the requirement counts as met.
        return _player.Level >= _info.UseReqLevel;
    }

    /// <summary>
    /// 职业与等级都符合才能使用
    /// </summary>
    public static bool CheckUse(EquipmentInfo _info, MainPlayerInfo _player)
    {
        // A null player fails here before the other checks run.
        return _player != null && CheckClass(_info, _player.Prof) && CheckLevel(_info, _player);
    }

    /// <summary>
    /// 使用一个(装备则穿上)
    /// </summary>
    public static void TryToUse(EquipmentInfo _info)
    {
        if (_info == null) return;
        // 改名卡:打开改名界面,输入的新名字由改名界面发出
        if (_info.Family == EquipmentFamily.NAMECARD)
        {
            // Returns before C2S_UseItem, so no use message goes out from here for a name card.
            GameCenter.uIMng.SwitchToUI(GUIType.CHANGENAME);
            return;
        }
        GameCenter.inventoryMng.C2S_UseItem(_info);
    }

    /// <summary>
    /// 整组使用
    /// </summary>
    public static void TryUseBatch(EquipmentInfo _info)
    {
        if (_info == null) return;
        // Sends the whole current stack count in one request.
        GameCenter.inventoryMng.C2S_UseItems(_info, _info.StackCurCount);
    }
}
