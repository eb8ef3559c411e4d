/// <summary>
/// 可切换材质的精灵：CurMaterialType 在正常、置灰、模糊和碎片效果之间切换(按钮不可用、未解锁等置灰)。
/// </summary>
public class UISpriteEx : UISprite
{
    public enum MaterialType
    {
        /// <summary> 正常彩色 </summary>
        normal,
        /// <summary> 灰度 </summary>
        Gray,
        /// <summary> 模糊 </summary>
        Blur,
        /// <summary> 碎片图标效果 </summary>
        Fragment,
    }

    protected MaterialType curMaterialType = MaterialType.normal;

    public MaterialType CurMaterialType
    {
        get { return curMaterialType; }
        set { curMaterialType = value; }
    }
}
