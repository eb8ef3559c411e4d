/// <summary>
/// 属性同步的分类(property.sort)
/// </summary>
public enum AttrType
{
    attr = 1,   //战斗属性(ActorPropertyTag)
    basic = 2,  //基础数值(ActorBaseTag)
}
