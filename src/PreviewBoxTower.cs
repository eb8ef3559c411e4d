/*
 * Builds a stack of tower pieces under a preview parent and plays a rising animation on them.
 * CreateNew must run first, because it fills the shared static towerList that ShowTowerEffect
 * reads. ShowTowerEffect lifts every piece except the bottom one and records the lifted and
 * resting positions in two parallel static lists. It then tweens each piece from its lifted
 * position back to its resting position over two seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class PreviewBoxTower : MonoBehaviour
{
    
    public static List<GameObject> towerList = new List<GameObject>();      //盒子上的所有塔身
    public static List<Vector3> oldTowerPosList = new List<Vector3>();      //最后一个塔身将要到达的位置列表
    public static List<Vector3> curTowerPosList = new List<Vector3>();      //刚好隐藏最后一个塔身的位置列表

    //创建塔身
    public static void CreateNew(Transform _parent, int _TowerNum)
    {
        // Only the list is reset here; this method destroys none of the pieces created by an
        // earlier call.
        towerList.Clear();
        GameObject go = null;
        string rePath = string.Empty;
        for (int i = 0; i < _TowerNum; i++)
        {
            if (i == 0)
            {
                rePath = "Boxing_club/towerButtom";        //底部的塔身
            }
            else if (i == _TowerNum - 1)
            {
                rePath = "Boxing_club/towerTop";           //最上面的塔身，就是承接塔身ICON的
            }
            else
            {
                rePath = "Boxing_club/towerMid";           //中间的塔身
            }
            var idol = exResources.GetResource(ResourceType.GUI, rePath);      
            go = Instantiate(idol) as GameObject;
            idol = null;

            go.transform.parent = _parent;
            go.SetActive(true);

            // With _TowerNum = 4, pieces 0 and 1 sit at y 0 and piece 2 at (2-1)*0.96 = 0.96. The
            // top piece 3 sits at (3-2)*0.96 = 0.96, the same height as the piece below it.
            if (i < 2)
            {
                go.transform.localPosition = Vector3.zero;
            }
            else if (i == _TowerNum - 1)
            {
                go.transform.localPosition = new Vector3(0, 0 + (i - 2) * 0.96f, 0);
            }
            else
            {
                go.transform.localPosition = new Vector3(0, 0 + (i - 1) * 0.96f, 0);
            }
            
            go.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);            
            go.transform.localRotation = new Quaternion(0, 180, 0, 0);

            PreviewBoxTower stc = go.GetComponent<PreviewBoxTower>();
            if (null == stc)
            {
                stc = go.AddComponent<PreviewBoxTower>();
            }
            go.SetMaskLayer(LayerMask.NameToLayer("Preview"));
            go.name = "tower " + i;

            towerList.Add(go);
        }
    }

    //塔身视效
    public static void ShowTowerEffect()
    {
        oldTowerPosList.Clear();
        curTowerPosList.Clear();
        // Starting at 1 keeps the bottom piece fixed, so entry i-1 in both position lists belongs
        // to piece i.
        for (int i = 1; i < towerList.Count; i++)
        {
            //添加每层的原始位置（通过移动position，让第一层到最上面，这时候底面的塔身变少了，就是要让其他的塔身伴随着移动---抽屉效果）
            oldTowerPosList.Add(towerList[i].transform.localPosition);

            //移动当前层的position，这个position就是刚刚好盖住上面层的position
            towerList[i].transform.localPosition = new Vector3(towerList[i].transform.localPosition.x, towerList[i].transform.localPosition.y + 0.19f, towerList[i].transform.localPosition.z);
            curTowerPosList.Add(towerList[i].transform.localPosition);
        }

        for (int i = 1; i < towerList.Count; i++)
        {
            TweenPosition tween = towerList[i].GetComponent<TweenPosition>();
            // Pieces without a TweenPosition stay at their lifted position.
            if (null != tween)
            {
                tween.ResetToBeginning();
                tween.from = curTowerPosList[i - 1];
                tween.to = oldTowerPosList[i - 1];
                tween.duration = 2f;
                tween.PlayForward();
            }
        }
    }
}
