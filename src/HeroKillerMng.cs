/// <summary>
/// 王者之路：记住挑战所进的场景(在该场景里不能打开随从出战界面)
/// </summary>
public class HeroKillerMng
{
    /// <summary>
    /// 当前挑战的场景ID(发起挑战时设置)
    /// </summary>
    public int heroKillMapID;

    /// <summary>
    /// Reuses the GameCenter instance if there is one and resets it through Init, otherwise builds
    /// a new one; either way heroKillMapID starts at 0.
    /// </summary>
    public static HeroKillerMng CreateNew(MainPlayerMng _mng)
    {
        if (GameCenter.heroKillerMng == null)
        {
            HeroKillerMng heroKillerMng = new HeroKillerMng();
            heroKillerMng.Init(_mng);
            return heroKillerMng;
        }
        else
        {
            GameCenter.heroKillerMng.Init(_mng);
            return GameCenter.heroKillerMng;
        }
    }

    protected void Init(MainPlayerMng _mng)
    {
        heroKillMapID = 0;
    }
}
