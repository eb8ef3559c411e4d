/*
 * Shows one guild reward box in one of three states. It can be claimable (normal look, clickable,
 * red dot), not yet claimable (gray but still clickable, no dot) or claimed (normal look, not
 * clickable, claimed mark shown). The sign count label is set for the first two states and can
 * also be set alone with SetNeedSignNum.
 */
using UnityEngine;

public class GuildRewardBoxItem : MonoBehaviour
{
    private int rewardBoxid;
    public int RewardBoxID
    {
        get
        {
            return rewardBoxid;
        }
    }
    public UIButton rewardBoxButton;
    public UISprite haveGetSprite;
    public UILabel signNumLabel;
    public GameObject redDot;

    public int RewardBoxIndex;

    public void SetCanGet(int _number)
    {
        SetButtonEnable(false, true);
        if (haveGetSprite != null)
        {
            haveGetSprite.gameObject.SetActive(false);
        }
        if (signNumLabel != null)
        {
            signNumLabel.text = _number.ToString();
        }
        if (redDot != null)
        {
            redDot.SetActive(true);
        }
    }
    public void SetCanntGet(int _number)
    {
        SetButtonEnable(true, true);
        if (haveGetSprite != null)
        {
            haveGetSprite.gameObject.SetActive(false);
        }
        if (signNumLabel != null)
        {
            signNumLabel.text = _number.ToString();
        }
        if (redDot != null)
        {
            redDot.SetActive(false);
        }
    }
    /// <summary>
    /// Changes only the label, leaving the button look, collider and red dot as they were.
    /// </summary>
    public void SetNeedSignNum(int _number)
    {

        if (signNumLabel != null)
        {
            signNumLabel.text = _number.ToString();
        }
    }
    /// <summary>
    /// Shows the claimed mark and disables clicks.
    /// </summary>
    public void SetHaveGot()
    {
        SetButtonEnable(false, false);
		haveGetSprite.gameObject.SetActive(true);
        if (redDot != null)
        {
            redDot.SetActive(false);
        }
    }
    public void setRewardBoxID(int _rewardBoxId)
    {
        rewardBoxid = _rewardBoxId;
    }
    /// <summary>
    /// Both a UISpriteEx under the button and a BoxCollider on it must exist; otherwise an error is
    /// logged and neither the look nor clickability changes.
    /// </summary>
    private void SetButtonEnable(bool _isGray, bool _canClick)
    {
        UISpriteEx spriteEx = rewardBoxButton.GetComponentInChildren<UISpriteEx>();
        BoxCollider collider = rewardBoxButton.GetComponent<BoxCollider>();
        if (spriteEx != null && collider != null)
        {
            collider.enabled = _canClick;
            spriteEx.CurMaterialType = _isGray == true ? UISpriteEx.MaterialType.Gray : UISpriteEx.MaterialType.normal;
        }
        else
        {
            Debug.LogError("Method:SetButtonEnable---->spriteEx or collider is null");
            return;
        }
    }
}
