/*
 * Shows one jurisdiction power: its usage count against the office's limit, plus an action button.
 * Start hides the item for the mute scroll and angel battle powers. SetEventButton enables or
 * greys the button and switches its label between two text replace entries. JurisdSet binds the
 * button's click to a callback.
 */
using System;
using UnityEngine;

public class JurisdSetItem : MonoBehaviour
{
    public UILabel count;
    public GameObject btn;
    public UILabel btnLab;
    public JurisdictionWnd.AngelLoaderPower powerType;
    public GameObject red;
    void Start()
    {
        DisableUselessPower();
    }

    public void JurisdSet(Action callback)
    {
        if (btn != null)
        {
            UIEventListener.Get(btn).onClick = (x) =>
            {
                if (callback != null)
                {
                    callback();
                }
                // After a click, the button stays visible only if a callback was bound; a null
                // callback hides it.
                btn.SetActive(callback == null ? false : true);
            };
        }
    }
    /// <summary>
    /// 按钮是否可以执行
    /// </summary>
    /// <param name="_enable"></param>
    public void SetEventButton(bool _enable)
    {
        BoxCollider col = btn.GetComponent<BoxCollider>();
        UISpriteEx spr = btn.GetComponentInChildren<UISpriteEx>();
        // Both components are required. If either is missing, the method logs and leaves the
        // button and label unchanged.
        if (col == null || spr == null)
        {
            Debug.LogError("Method------>SetEventButton collider or spriteEx is null!");
            return;
        }
        col.enabled = _enable;
        spr.CurMaterialType = _enable ? UISpriteEx.MaterialType.normal : UISpriteEx.MaterialType.Gray;
        TextReplaceConfigRef normal = ConfigMng.Instance.GetTextReplaceConfigRef(115);
        TextReplaceConfigRef gray = ConfigMng.Instance.GetTextReplaceConfigRef(116);
        // Entry 115 labels an enabled button and entry 116 a disabled one. A missing entry gives
        // an empty label.
        btnLab.text = _enable == true ? (normal != null ? normal.textReplace : string.Empty) : (gray != null ? gray.textReplace : string.Empty);
        // Only the power whose enum value is 0 drives the red dot, which is shown exactly when the
        // button is enabled.
        if ((int)powerType == 0 && red != null)
        {
            red.SetActive(_enable);
        }
    }
    /// <summary>
    /// 禁言
    /// </summary>
    /// <param name="num"></param>
    public void GaG_Num(uint num)
    {
        if (count != null)
        {


            // Shows used over allowed; for example, 2 uses with a gagTime of 5 reads 2/5. The
            // limit comes from the civil service config for the player's leader tag.
            count.text = "[b]" + num + "/" + ConfigMng.Instance.GetCiviService((int)GameCenter.curMainPlayer.actorInfo.CampLeaderID).gagTime;
        }
    }
    public void Mass_Num(uint num)
    {
        if (count != null)
        {
            // Same format as GaG_Num, but the limit is aggTime.
            count.text = "[b]" + num + "/" + ConfigMng.Instance.GetCiviService((int)GameCenter.curMainPlayer.actorInfo.CampLeaderID).aggTime;
        }
    }


    public void DisableUselessPower()
    {
        if (powerType == JurisdictionWnd.AngelLoaderPower.SCROLL_OF_MUTE)
        {
            gameObject.SetActive(false);
        }
        if (powerType == JurisdictionWnd.AngelLoaderPower.BATTLE_OF_ANGEL)
        {
            gameObject.SetActive(false);
        }
      
    }

}
