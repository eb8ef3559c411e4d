// Stand-in for the second platform SDK (LynSdkManager): it is told the player's level ups and keeps the last one.
public class LynSdkManager
{
    static LynSdkManager instance;
    public static LynSdkManager Instance { get { return instance ?? (instance = new LynSdkManager()); } }

    public int level;

    public void UsrLevelUp(int newLevel) { level = newLevel; }
}
