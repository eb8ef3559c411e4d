/*
 * Shows one achievement row. Refresh copies an AchieveSingleInfo into the labels, progress slider,
 * reward item container and state-dependent widgets, and keeps it in curInfo so that the reward
 * button, wired in Awake, can ask the achievement manager for that achievement's reward. CreatNew
 * builds a row from a GUI resource prefab under a given parent and returns its component. After
 * logging, it returns null when the parent, index, prefab or component is missing.
 */
using UnityEngine;

public class AchieveSingleUI : MonoBehaviour {

    public UILabel achieveDot;

    public UILabel nameLabel;

    public UILabel des;


    public ItemUIContainer container;


    public UISlider slider;

    public UILabel sliderLabel;

    public UIButton getBtn;

    public GameObject getObj;

    public UISprite gotTip;

    public GameObject cannotGetTip;

    /// <summary>
    /// Set by each non-null Refresh and read by GetReward, so a click only has an achievement to
    /// refer to after the row has been refreshed with data.
    /// </summary>
    protected AchieveSingleInfo curInfo;

    /// <summary>
    /// Holds the loaded prefab only between loading and instantiating inside CreatNew.
    /// </summary>
    protected static Object prefab = null;

    void Awake()
    {
        if(getBtn != null)
        {
            // The click is bound once here, and Refresh later only toggles the button's
            // visibility.
            UIEventListener.Get(getBtn.gameObject).onClick = GetReward;
        }
    }

	void OnEnable () {
	}

    void OnDisable()
    {
    }
    /// <summary>
    /// Blank state used when Refresh gets null: texts become the bare bold prefix, the slider goes
    /// to zero and the reward button is hidden, while the container, tips and getObj keep whatever
    /// they showed before.
    /// </summary>
    void Init()
    {
        if (achieveDot != null)
        {
            achieveDot.text = "[b]";
        }

        if (nameLabel != null)
        {
            nameLabel.text = "[b]";
        }

        if(des != null)
        {
            des.text = "[b]";
        }

        if (sliderLabel != null)
        {
            sliderLabel.text = "[b]";
        }

        if(slider != null)
        {
            slider.value = 0;
        }

        if(getBtn != null)
        {
            getBtn.gameObject.SetActive(false);
        }
    }
    public void Refresh(AchieveSingleInfo _info)
    {
        if(_info == null)
        {
            Init();
            return;
        }

        curInfo = _info;

        if(achieveDot != null)
        {
            achieveDot.text = "[b]" + _info.PerAchieveDot;
        }

        if(nameLabel != null)
        {
            nameLabel.text = "[b]" + _info.Name;
        }

        if (des != null)
        {
            des.text = "[b]" + _info.Des;
        }

        if (sliderLabel != null)
        {
            sliderLabel.text = "[b]" + _info.Process;
        }

        if(slider != null)
        {
            slider.value = _info.ProcessRate;
        }

        if(container != null)
        {
            // The reward count is passed for both count arguments.
            container.RefreshItems(_info.RewardList, _info.RewardList.Count, _info.RewardList.Count);
        }

        // CurState decides the state widgets: FinishCanGetReward shows the button, FinishGotReward
        // shows gotTip and hides getObj, and Process shows cannotGetTip. For example, a finished
        // but unclaimed achievement shows the button and getObj with both tips hidden.
        if (getBtn != null)
        {
            getBtn.gameObject.SetActive(_info.CurState == AchieveSingleInfo.State.FinishCanGetReward);
        }

        if(gotTip != null)
        {
            gotTip.gameObject.SetActive(_info.CurState == AchieveSingleInfo.State.FinishGotReward);
        }

        if(getObj != null)
        {
            getObj.gameObject.SetActive(_info.CurState != AchieveSingleInfo.State.FinishGotReward);
        }

        if(cannotGetTip != null)
        {
            cannotGetTip.SetActive(_info.CurState == AchieveSingleInfo.State.Process);
        }
    }

    public void GetReward(GameObject _obj)
    {
        GameCenter.achievementMng.C2S_GetAchieveReward((ulong)curInfo.achievementRef.id);
    }

    static public AchieveSingleUI CreatNew(GameObject _parent, int _index = 0)
    {
        if (_parent == null)
        {
            Debug.LogError("父组件为空！如果没有父控件，请使用合适的重载方法！");
            return null;
        }
        if (_index < 0)
        {
            Debug.LogError("位置序数不能为负数！");
            return null;
        }
        if (prefab == null)
        {
            //从Resources中传入prefab
            prefab = exResources.GetResource(ResourceType.GUI, "Achievement/Single_achieve_p11");

        }
        if (prefab == null)
        {
            Debug.LogError("找不到预制：Achievement/Single_achieve_p11");
            return null;
        }
        GameObject obj = Instantiate(prefab) as GameObject;
        // The cache is cleared right after use, so every call loads the prefab from resources
        // again.
        prefab = null;
        Transform parentTransform = _parent.gameObject.transform;

        if (obj != null)
        {
            // Parenting, then resetting local position and scale, places the row at the parent's
            // origin at unit size.
            obj.transform.parent = parentTransform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
        }

        AchieveSingleUI ret = obj.GetComponent<AchieveSingleUI>();
        if (ret == null)
        {
            Debug.LogError("预制上找不到组件：<AchieveSingleUI>");
            return null;
        }

        return ret;

    }
}
