/*
 * Fills one row of the camp congress vote list from a camp_vote_list entry and asks the camp
 * manager to record a vote when its button is clicked. CreateNew builds the row from a GUI prefab.
 * SetData may then run on the same row at every refresh, so it rewrites each label, the rank
 * display and the click handler.
 */
using UnityEngine;
using st.net.NetBase;

public class CampCongressItem : MonoBehaviour
{
    public UISprite rankIcon;
    public UILabel rankLab;
    public UILabel nameLab;
    public UILabel fightLab;
    public UILabel militaryLab;
    public UILabel votesLab;
    public UIButton voteBtn;
    public UILabel btnLab;

    /// <summary>
    /// Only logs serialized references that are unset. Nothing stops later use, and SetData
    /// null-checks most of them.
    /// </summary>
    protected void Awake()
    {
        if (rankIcon == null)
        {
            Debug.Log("预制 rankIcon 为空");
        }
        if (rankLab == null)
        {
            Debug.Log("预制 rankLab 为空");
        }
        if (nameLab == null)
        {
            Debug.Log("预制 nameLab 为空");
        }
        if (fightLab == null)
        {
            Debug.Log("预制 fightLab 为空");
        }
        if (militaryLab == null)
        {
            Debug.Log("预制 militaryLab 为空");
        }
        if (votesLab == null)
        {
            Debug.Log("预制 votesLab 为空");
        }
        if (voteBtn == null)
        {
            Debug.Log("预制 voteBtn 为空");
        }
        if (btnLab == null)
        {
            Debug.Log("预制 btnLab 为空");
        }
    }

    public void SetData(camp_vote_list _memberInfo, bool _canVote)
    {
        // The rank name is looked up with the local player's camp, not the member's, together with
        // the member's military level. If the lookup finds nothing, the label keeps its old text.
        MilitaryconfigRef angelRef = ConfigMng.Instance.GetAngelRankRefFormCamp(GameCenter.mainPlayerMng.MainPlayerInfo.Camp, (int)_memberInfo.military);
        if (angelRef == null)
        {
            Debug.Log("获取不到军衔信息，李华");
        }
        else if (militaryLab != null)
        {
            militaryLab.text = "[b]" + angelRef.name;
        }
        if (voteBtn != null)
        {
            voteBtn.isEnabled = _canVote;
        }
        if (btnLab != null)
        {
            btnLab.applyGradient = _canVote;
        }
        if (rankLab != null)
        {
            rankLab.text = "[b]" + _memberInfo.rank;
        }
        if (nameLab != null)
        {
            nameLab.text = "[b]" + _memberInfo.name;
        }
        if (fightLab != null)
        {
            fightLab.text = "[b]" + _memberInfo.fighting;
        }
        if (votesLab != null)
        {
            votesLab.text = "[b]" + _memberInfo.vote_num;
        }
        if (rankIcon != null)
        {
            this.rankIcon.gameObject.SetActive(true);
        }
        if (rankLab != null)
        {   
            this.rankLab.gameObject.SetActive(false);
        }
        // Ranks 1, 2 and 3 get their own sprite, and the number stays hidden. Any other value,
        // such as 0 or 5, hides the icon and shows the number instead, so rank 5 gives rankLab the
        // text [b]5.
        switch (_memberInfo.rank)
        {
            case 1:
                this.rankIcon.spriteName = "Icon_huangguan_1";
                break;
            case 2:
                this.rankIcon.spriteName = "Icon_huangguan_2";
                break;
            case 3:
                this.rankIcon.spriteName = "Icon_huangguan_3";
                break;
            default:
                this.rankIcon.gameObject.SetActive(false);
                this.rankLab.gameObject.SetActive(true);
                this.rankLab.text = "[b]" + _memberInfo.rank.ToString();
                break;
        }
        // Assigning onClick replaces the handler from any earlier SetData call. A reused row
        // therefore votes only for the uid of the member it shows now.
        UIEventListener.Get(this.voteBtn.gameObject).onClick = delegate(GameObject x)
        {
            GameCenter.campMng.C2S_AskVote(CampAction.VOTE, _memberInfo.uid);
        };
    }

    public static CampCongressItem CreateNew(Transform _parent)
    {
        GameObject itemRes = null;
        UnityEngine.Object res = null;
        res = exResources.GetResource(ResourceType.GUI, "Force/Single_forceBar");
        itemRes = Instantiate(res) as GameObject;

        // Setting parent keeps the world transform, so local position and scale are reset
        // afterwards. This places the row at the parent's origin at unit scale.
        itemRes.transform.parent = _parent;
        itemRes.transform.localPosition = Vector3.zero;
        itemRes.transform.localScale = Vector3.one;
        itemRes.SetActive(true);
        res = null;
        CampCongressItem _item = itemRes.GetComponent<CampCongressItem>();
        if (_item == null)
        {
            _item = itemRes.AddComponent<CampCongressItem>();
        }
        return _item;
    }
}
