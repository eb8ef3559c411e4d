/// <summary>
/// 场景中的模型对象(ObjectType.Model,如阵营雕像);阵营与 actorInfo 沿用 SmartActor
/// </summary>
public class Model : SmartActor
{
}
