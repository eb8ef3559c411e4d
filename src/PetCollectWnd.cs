/*
 * Lists the player's pet collection goals. Enabling the window subscribes to the pet manager's
 * collection event and requests the data; each event then makes Refresh fill one CollectItem row
 * per collection entry. Rows are created from a GUI prefab on first need and kept in dic by list
 * position for reuse.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///宠物收集
/// </summary>

//宠物收集单项UI
public class CollectItem : MonoBehaviour {
    public UILabel collectName;
    public UILabel propType;
    public UILabel propValue;
    public UISlider collectSlider;
    public UILabel collectNum;

    public void FillData(st.net.NetBase.pet_coll_info data) {
        // A row whose entry has no collection config is left unchanged.
        PetCollectRef petcollRef = ConfigMng.Instance.GetPetCollectRef((int)data.config_id);
        if (petcollRef!=null)
        {
            collectName.text = petcollRef.des;
            // Progress is clamped at the goal: 3 of 5 gives a slider of 0.6 and the text 3/5,
            // while 7 of 5 gives 1 and 5/5.
            if (data.coll_num < petcollRef.petNum)
            {
                collectSlider.value = (float)data.coll_num / petcollRef.petNum;
                collectNum.text = "[b]"+data.coll_num + "/" + petcollRef.petNum;
            }
            else
            {
                collectSlider.value = 1;
                collectNum.text = "[b]" + petcollRef.petNum + "/" + petcollRef.petNum;
            }
            // Only the first entry of PropList is shown, with its skillId read as a property tag
            // and its skillNum as the amount.
            propType.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)petcollRef.PropList[0].skillId);
            propValue.text = "[b]"+ petcollRef.PropList[0].skillNum;
        }
    }

    public static CollectItem CreateItem(Transform parent)
    {
        if (parent!=null)
        {
            GameObject obj = GameObject.Instantiate(exResources.GetResource(ResourceType.GUI, "Pet_wnd/Shadow_p11") as GameObject) as GameObject;
            if (!obj.activeSelf)
            {
                obj.SetActive(true);
            }
            // Passing false keeps the prefab's local position, rotation and scale under the new
            // parent.
            obj.transform.SetParent(parent, false);
            if (obj.GetComponent<CollectItem>() != null)
            {
                return obj.GetComponent<CollectItem>();
            }
            else
            {
                return obj.AddComponent<CollectItem>();
            }
        }
        // A null parent creates nothing and returns null.
        return null;
    }
}


//宠物收集总界面
public class PetCollectWnd : SubWnd {

    public UIGrid parent;

    List<st.net.NetBase.pet_coll_info> collect = new List<st.net.NetBase.pet_coll_info>();
    Dictionary<int,CollectItem> dic = new Dictionary<int,CollectItem>();

    void Awake()
    {
    
    }
    void OnEnable()
    {
        // Subscribing before the request means a reply raised during the call still reaches
        // Refresh. OnDisable removes the handler, so a disabled window stops updating.
        GameCenter.petMng.OnCollect += Refresh;
        GameCenter.petMng.C2S_AskCollect();
    }

    void OnDisable()
    {
        GameCenter.petMng.OnCollect -= Refresh;
    }

    void Refresh()
    {
        collect = GameCenter.petMng.collectList;
        for (int i = 0; i < collect.Count; i++)
        {
            // Rows are keyed by position, not by config id, so row i always shows entry i. Rows
            // beyond a shorter later list keep their old data.
            if (!dic.ContainsKey(i))
            {
                CollectItem item = CollectItem.CreateItem(parent.transform);
                item.FillData(collect[i]);
                dic.Add(i, item);
            }
            else {
                dic[i].FillData(collect[i]);
            }
        }
        parent.Reposition();
    }
}
