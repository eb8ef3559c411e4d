using UnityEngine;

/// <summary>
/// 老虎机转轮的布局设置（挂在转轮预设上，在检视面板里配置），通过 I 全局访问
/// </summary>
public class LaohujiData : MonoBehaviour
{
    /// <summary>
    /// Set by the most recent Awake. With several reels, only the last one awakened is reachable
    /// here.
    /// </summary>
    public static LaohujiData I;

    public bool down = true;//向下滚动
    public bool blur = true;//滚动时是否使用模糊材质
    public int totalCell = 5;//每列格子数
    public float CellY = 100f;//格子高度
    public float firstCellY = 0f;//第 0 格的 y
    public float RollIntervalTime = 0.1f;//每格滚动时间
    public string[] itemName = new string[0];//图案的图片名

    /// <summary>
    /// 图案种数
    /// </summary>
    public int totalSymbols { get { return itemName.Length; } }

    void Awake()
    {
        I = this;
    }

    /// <summary>
    /// 第 _seq 格的位置：向下滚动时序号越大越靠下
    /// </summary>
    public Vector3 GetCellPositionY(int _seq)
    {
        // Example: firstCellY 0, CellY 100, _seq 2 gives y -200 when down, and 200 otherwise.
        return new Vector3(0, down ? firstCellY - _seq * CellY : firstCellY + _seq * CellY, 0);
    }
}
