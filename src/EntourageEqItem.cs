/*
 * Draws one equipment slot of a companion: its name, its attribute list, and which of the ready,
 * collecting or worn objects show, then wires its buttons. State comes from the companion's EqDic
 * entry for the piece. activateType 0 sets isCollect and 1 sets isEq, and a piece that is not worn
 * switches to ready once its itemNum reaches the DebrisRef debrisNum. The ready object sends a
 * wear request on click. The collect and equip buttons carry the EquipmentInfo as their listener
 * parameter and call the delegates supplied by the owner.
 */
using UnityEngine;
using System.Text;

public class EntourageEqItem : MonoBehaviour
{
    public UIButton collectBtn;
    public UIButton eqBtn;
    public GameObject iconOffObj;

    public GameObject eqOn;
    public GameObject eqOff;
    public GameObject eqWear;
    public UILabel desLab;
    public UILabel nameLab;

    /// <summary>
    /// This flag is set only by the branches below and is reset when shards fall short or the piece
    /// is worn.
    /// </summary>
    protected bool get;  //以这个值判断是否可以集合

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="_eqInfo"></param>
    /// <param name="_info"></param>
    /// <param name="_back"></param>
    public void SetData(EquipmentInfo _eqInfo, EntourageInfo _info, UIEventListener.VoidDelegate _collectBack , UIEventListener.VoidDelegate _back)
    {
        // If the piece has no EqDic entry, nothing is redrawn, but the click handlers below are
        // still wired.
        if (_info.EqDic.ContainsKey(_eqInfo.EID))
        {
            StringBuilder sb = new StringBuilder(512);
            bool isCollect = _info.EqDic[_eqInfo.EID].activateType == 0;
            bool isEq = _info.EqDic[_eqInfo.EID].activateType == 1;
            nameLab.text = _eqInfo.ItemName;

            DebrisRef debrisRef = ConfigMng.Instance.GetDebrisRefById((int)_info.EqDic[_eqInfo.EID].itemType);  //碎片的配置信息
            // Example with debrisNum 10: itemNum 10 makes the piece ready (eqOn shown, collect
            // button hidden), while itemNum 9 keeps it collecting. A worn piece never counts as
            // ready.
            if (!isEq)
            { 
                if ((int)_info.EqDic[_eqInfo.EID].itemNum >= debrisRef.debrisNum)
                {
                    get = true;
                    isCollect = false;
                }
                else
                {
                    get = false;
                }
            }
            else
            {
                get = false;
            }
            eqOn.SetActive(get);
            eqOff.SetActive(isCollect);
            eqWear.SetActive(isEq);
            iconOffObj.SetActive(!isEq);
            collectBtn.gameObject.SetActive(isCollect);
            eqBtn.gameObject.SetActive(isEq);
            EquipmentRef eqRef = ConfigMng.Instance.GetEquipmentRef(_eqInfo.EID);
            // Builds one line per configured attribute: the attribute name, spacing, then the
            // value.
            for (int i = 0; i < eqRef.attributePairList.Count; i++)
            {
                sb.Append(ConfigMng.Instance.GetAttributeTypeName(eqRef.attributePairList[i].tag));
                sb.Append("      " + eqRef.attributePairList[i].value);
                sb.Append("\n");
            }
            desLab.text = sb.ToString();
        }
        // Assigned with '=', so each SetData replaces the previous handler and its captured _info
        // and _eqInfo.
        UIEventListener.Get(eqOn).onClick = x =>
        {
            GameCenter.entourageMng.C2S_EntourageAction(_info.ConfigID, _eqInfo.EID, EntourageActionType.ASKWEAREQ);
        };
        UIEventListener.Get(collectBtn.gameObject).parameter = _eqInfo;
        UIEventListener.Get(eqBtn.gameObject).parameter = _eqInfo;
        // Removing before adding stops the callbacks from stacking when SetData runs again on the
        // same slot.
        UIEventListener.Get(collectBtn.gameObject).onClick -= _collectBack;
        UIEventListener.Get(collectBtn.gameObject).onClick += _collectBack;
        UIEventListener.Get(eqBtn.gameObject).onClick -= _back;
        UIEventListener.Get(eqBtn.gameObject).onClick += _back;
    }
    

}
