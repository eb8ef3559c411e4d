/*
 * Shows one camp officer slot. With data it fills the head icon, rank text, level and name; with
 * null it switches to the empty-slot object. Each SetData call also rebinds the head icon's click
 * to open a preview of that officer.
 */
using UnityEngine;

public class CampOfficerItem : MonoBehaviour
{

	public GameObject hasOfficerObj;
    public UISprite headIcon;
    public UILabel militaryLab;
    public UILabel lvLab;
    public UILabel nameLab;

    public GameObject noOfficerObj;

    /// <summary>
    /// Only logs unassigned references; SetData checks most fields for null before writing them.
    /// </summary>
    protected void Awake()
    {
        if (hasOfficerObj == null)
        {
            Debug.Log("预制  hasOfficerObj  为空");
        }
        if (headIcon == null)
        {
            Debug.Log("预制  headIcon  为空");
        }
        if (militaryLab == null)
        {
            Debug.Log("预制  militaryLab  为空");
        }
        if (lvLab == null)
        {
            Debug.Log("预制  lvLab  为空");
        }
        if (nameLab == null)
        {
            Debug.Log("预制  nameLab  为空");
        }
        if (noOfficerObj == null)
        {
            Debug.Log("预制  noOfficerObj  为空");
        }
    }

    public void SetData(st.net.NetBase.deputy_list _data)
    {
        if (_data != null)
        {
            if (hasOfficerObj != null)
            {
                hasOfficerObj.SetActive(true);
            }
            if (noOfficerObj != null)
            {
                noOfficerObj.SetActive(false);
            }
            if (headIcon != null)
            {
                headIcon.spriteName = ConfigMng.Instance.GetPlayerConfig(_data.prof).res_head_Icon;
            }
            // Uses Unity's object truth test, which is false for a missing or destroyed label.
            if (militaryLab)
            {
                militaryLab.text = ConfigMng.Instance.GetAngelRankRefFormCamp(GameCenter.mainPlayerMng.MainPlayerInfo.Camp, _data.military_lev).pic;
            }
            if (lvLab != null)
            {
                // The shown level is lev plus limit_lev, so 50 and 10 give "[b]60".
                lvLab.text = "[b]" + (_data.lev + _data.limit_lev).ToString();
            }
            if (nameLab != null)
            {
                nameLab.text = "[b]" + _data.name;
            }
        }
        else
        {
            if (hasOfficerObj != null)
            {
                hasOfficerObj.SetActive(false);
            }
            if (noOfficerObj != null)
            {
                noOfficerObj.SetActive(true);
            }
            
        }
        // Assigned with =, so the handler captures only the latest _data; after SetData(null) a
        // click does nothing.
        UIEventListener.Get(headIcon.gameObject).onClick = delegate(GameObject x)
          {
              if (_data == null)
              {
                  return;
              }
              GameCenter.uIMng.GenGUI(GUIType.PREVIEWOTHERS, true);
              GameCenter.previewManager.C2S_AskOPCPreview(_data.uid);
          };
    }
}
