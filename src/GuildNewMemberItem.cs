/*
 * Displays one guild applicant with name, level and a profession head icon from player config. The
 * agree and refuse buttons each send a REPLY request with the applicant's member ID and reply
 * type, then pass that ID to the caller's callback so the caller can react to the handled
 * applicant. CreateNew instantiates the applicant prefab under a parent and makes sure it carries
 * this component.
 */
using UnityEngine;
using System;

public class GuildNewMemberItem : MonoBehaviour 
{
	public UISprite profIcon;
	public UILabel nameLab;
	public UILabel lvLab;
	public UIButton agreeBtn;
	public UIButton refuseBtn;

    public void SetData(GuildMemberData _data, Action<ulong> callback)
    {
        if (nameLab != null)
        {
            nameLab.text = "[b]" + _data.memberName;
        }

        if (lvLab != null)
        {
            lvLab.text = "[b]" + _data.memberLv.ToString();
        }

        if (profIcon != null)
        {
            // The head icon comes from the player config for the applicant's profession.
            profIcon.spriteName = ConfigMng.Instance.GetPlayerConfig(_data.newMemberProf).res_head_Icon;
        }


        // Assignment replaces earlier handlers, so a reused row replies only for its latest
        // applicant.
        UIEventListener.Get(agreeBtn.gameObject).onClick = (x) =>
        {
            GameCenter.guildMng.C2S_TwoDataAsk(GuildAction.REPLY, _data.memberID, (ulong)GuildReplyType.AGREE);
            if (callback != null)
            {
                callback.Invoke(_data.memberID);
            }
        };

        UIEventListener.Get(refuseBtn.gameObject).onClick = (x) =>
        {
            GameCenter.guildMng.C2S_TwoDataAsk(GuildAction.REPLY, _data.memberID, (ulong)GuildReplyType.REFUSE);
            if (callback != null)
            {
                callback.Invoke(_data.memberID);
            }
        };
    }


	/// <summary>
	/// Same setup as the member row, but built from the applicant prefab.
	/// </summary>
	public static GuildNewMemberItem CreateNew(Transform _parent)
	{
		GameObject itemObj = null;
		UnityEngine.Object obj = null;

        obj = exResources.GetResource(ResourceType.GUI, "Society/Single_applier");
        itemObj = GameObject.Instantiate(obj) as GameObject;
        itemObj.transform.parent = _parent;
        itemObj.transform.localPosition = Vector3.zero;
        itemObj.transform.localScale = Vector3.one;
        itemObj.SetActive(true);
        obj = null;

        GuildNewMemberItem item = itemObj.GetComponent<GuildNewMemberItem>();
        if (item == null)
        {
            item = itemObj.AddComponent<GuildNewMemberItem>();
        }
        return item;
	}
}
