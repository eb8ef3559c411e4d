/*
 * Config record describing how one own camp (camp1) relates to other camps, per scene type.
 * InitData must run after the list is loaded, because it indexes compareList by scene type and
 * then camp2, and lookups only ever go through that index.
 */
using System;
using System.Collections.Generic;

//阵营强弱关系，按场景类型和目标阵营取关系
[Serializable]
public class RelationRef
{
    public int camp1;
    public List<RelationCompareRef> compareList = new List<RelationCompareRef>();
    protected Dictionary<SceneType, Dictionary<int, RelationCompareRef>> compareDic = new Dictionary<SceneType, Dictionary<int, RelationCompareRef>>();

    public void InitData()
    {
        for (int i = 0; i < compareList.Count; i++)
        {
            RelationCompareRef _ref = compareList[i];
            if (!compareDic.ContainsKey(_ref.sceneType))
            {
                compareDic[_ref.sceneType] = new Dictionary<int, RelationCompareRef>();
            }
            // A later entry with the same scene type and camp2 overwrites an earlier one.
            compareDic[_ref.sceneType][_ref.camp2] = _ref;
        }
    }

    public RelationCompareRef GetCompareRelation(SceneType _sceneType, int _selfCamp, int _targetCamp)
    {
        // Returns null when the asking camp is not camp1 or the scene type or target camp has no
        // entry.
        if (_selfCamp != camp1 || !compareDic.ContainsKey(_sceneType) || !compareDic[_sceneType].ContainsKey(_targetCamp))
        {
            return null;
        }
        return compareDic[_sceneType][_targetCamp];
    }
}
