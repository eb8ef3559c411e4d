/*
 * A category header in the auction column, holding one AutionType button per subtype in a grid
 * that folds open and shut with a scale tween. SetData creates buttons by index, or reuses
 * existing ones, then collapses the grid. A click on the header expands the grid and auto-selects
 * the first subtype, or collapses it when it is already open.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using Object = UnityEngine.Object;

public class AutionTypeClass : MonoBehaviour {

    /// <summary>
    /// 小类型所在组件
    /// </summary>
    public UIGrid grid;

    public TweenScale animations;

    public Dictionary<int, AutionType> autionTypeDic = new Dictionary<int, AutionType>();

    /// <summary>
    /// 种族背景
    /// </summary>
    public GameObject bgPic;

    /// <summary>
    /// 大类型
    /// </summary>
    public UILabel bigName;
    /// <summary>
    /// +
    /// </summary>
    public UISprite addPic;

    public void SetData(MarketRef refData, Action<MarketRef, int> callBack)
    {
        if (refData != null)
        {
            if (bigName != null)
            {
                bigName.text = refData.Tabname;
            }
            if (grid != null)
            {
                for (int i = 0; i < refData.Paessage.Count; ++i) {
                    if (!autionTypeDic.ContainsKey(i))
                    {
                         AutionType item = AutionType.CreateAutionType(grid.transform);
                        item.SetLittleData(refData, refData.Paessage[i], refData.Pagename[i], callBack);
                        autionTypeDic.Add(i, item);
                    }
                    else
                    {
                        autionTypeDic[i].SetLittleData(refData, refData.Paessage[i], refData.Pagename[i],callBack);
                    }
                }
                
            }

            if (grid != null)
            {
                grid.gameObject.SetActive(false);
            }
            // Removed before it is added, so repeated SetData calls keep a single ClickShow
            // handler.
            UIEventListener.Get(this.gameObject).onClick -= ClickShow;
            UIEventListener.Get(this.gameObject).onClick += ClickShow;
        }
    }

    private void ClickShow(GameObject gg)
    {
        // A tween y scale of 0 is treated as the collapsed state.
        if (animations.value.y == 0)
        {
            if (grid != null)
            {
                grid.gameObject.SetActive(true);
            }
            animations.PlayForward();
            addPic.spriteName = "Pic_shichang_zhankai";

            // Auto-selects the first subtype, whose callback sets the category and sends a listing
            // request.
            autionTypeDic[0].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            StartCoroutine(SetGridPosition());
        }
        else
        {
            animations.PlayReverse();
            addPic.spriteName = "Pic_shichang_heshang";
        }
    }

    private IEnumerator SetGridPosition()
    {
        // After a short wait, the grid is moved to a fixed offset under the header.
        yield return SettingsMng.wait_01_Seconds;
        grid.transform.localPosition = new Vector3(5.97f, -28f, 0);
    }

    #region StaticMethod

    public static AutionTypeClass CreateAutionTypeClass(Transform _parent,int i)
    {
        GameObject go = null;
        Object obj = exResources.GetResource(ResourceType.GUI, "Market/AutionType");
        go = Object.Instantiate(obj) as GameObject;
        obj = null;
        go.transform.parent = _parent;
        go.SetActive(true);
        // Headers are stacked 75 units apart by index; for example, i = 2 gives y = -44.8 - 150 =
        // -194.8 (approximately).
        go.transform.localPosition = new Vector3(87.50001f,-44.80002f-i*75, 0);
        go.transform.localScale = Vector3.one;
        return go.GetComponent<AutionTypeClass>();
    }

    #endregion
}
