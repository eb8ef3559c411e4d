/// <summary>
/// 荣耀广场的一个Boss：位置、怪物、是否死亡与复活剩余秒数
/// </summary>
public class HonourSquareBossInfo
{
    protected int bossPos;
    protected int monsterID;
    protected bool isDead;
    protected int reBornTime;

    /// <summary>
    /// All values are set once here and exposed only through read-only properties, so a state
    /// change means building a new entry, as KingSquareMng does on each boss update.
    /// </summary>
    public HonourSquareBossInfo(int _bossPos, int _monsterID, bool _isDead, int _reBornTime)
    {
        bossPos = _bossPos;
        monsterID = _monsterID;
        isDead = _isDead;
        reBornTime = _reBornTime;
    }

    public int BossPos { get { return bossPos; } }
    public int MonsterID { get { return monsterID; } }
    public bool IsDead { get { return isDead; } }
    public int ReBornTime { get { return reBornTime; } }
}
