/*
 * Renders one entourage entry from a server record. It looks up the employ config, then that
 * entry's monster config and employment item, and fills the name, description, icon, progress bar
 * and the player's held count of that item. Depending on the record's state it shows either the
 * donate button or the already-called marker. CreateNew instantiates the Single_fhire prefab under
 * a parent, resets its local position and scale, and returns its CountryEnItem, adding one if the
 * prefab lacks it; callers then call SetData.
 */
using UnityEngine;
using System;
using st.net.NetBase;

public class CountryEnItem : MonoBehaviour
{
    public UILabel nameLab;
    public UILabel desLab;
    public UISprite headIcon;
    public UISlider slider;
    public UILabel sliderNum;
    public UILabel leftNum;
    public UIButton donateBtn;

    public GameObject hasCalled;

    public void SetData(present_entourage_scrolls _data)
    {
        EmployRef employRef = ConfigMng.Instance.GetEmployRef((int)_data.id);
        MonsterRef monsterRef = ConfigMng.Instance.GetMonsterRef(employRef.monsterId);
        EquipmentInfo itemInfo = new EquipmentInfo(employRef.employmentItem,EquipmentBelongTo.PREVIEW);

        nameLab.text = "[b]" + monsterRef.name;
        desLab.text  = "[b]" + monsterRef.des;
        headIcon.spriteName = monsterRef.res;
        // Casting max_num to float keeps the division fractional, e.g. num 3 of max 4 gives 0.75;
        // a max of 0 gives infinity or NaN rather than an exception.
        slider.value = (int)_data.num / ((float)_data.max_num);
        sliderNum.text  = "[b]" + _data.num + "/" + _data.max_num;
        leftNum.text = "[b]" + GameCenter.inventoryMng.GetNumberByID(employRef.employmentItem);

        donateBtn.gameObject.SetActive(_data.stat == (uint)ExchangeState.UN_EXCHANGE);
        hasCalled.SetActive(_data.stat == (uint)ExchangeState.EXCHANGED);

        // The handler is assigned with =, so a reused item's earlier closure is replaced. The held
        // count is re-read at click time, so it reflects the backpack at that moment. With none
        // held, a client message naming the item is shown and no donate request is sent.
        UIEventListener.Get(donateBtn.gameObject).onClick = (go) =>
        {
            if (GameCenter.inventoryMng.GetNumberByID(employRef.employmentItem) < 1)
            {
                GameCenter.messageMng.AddClientMsg(12,new string[]{itemInfo.ItemName});
                return;
            }
            GameCenter.campMng.C2S_AskDonate((int)_data.id);
        };
    }

    public static CountryEnItem CreateNew(Transform _parent)
    {
        GameObject anItemObj = null;
        UnityEngine.Object tempObj1 = exResources.GetResource(ResourceType.GUI,"FortGameplay/Single_fhire");
        anItemObj = UnityEngine.Object.Instantiate(tempObj1) as GameObject;
        anItemObj.transform.parent = _parent;
        anItemObj.transform.localPosition = Vector3.zero;
        anItemObj.transform.localScale = Vector3.one;
        anItemObj.SetActive(true);
        tempObj1 = null;
        CountryEnItem cItem = anItemObj.GetComponent<CountryEnItem>();
        if (cItem == null)
        {
            cItem = anItemObj.AddComponent<CountryEnItem>();
        }
        return cItem;
    }

}
