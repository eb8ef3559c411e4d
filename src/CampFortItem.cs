/*
 * Displays one fort boss entry from a CampFortNPCInfor. It shows the name, colored by whether the
 * boss shares the player's camp, plus a death marker, remaining HP as text and slider, and the
 * boss icon. Set also stores the monster ID behind MonsterID.
 */
using System.Text;
using UnityEngine;

public class CampFortItem : MonoBehaviour
{
    public int BossIndex;

    public UILabel LeaderNameLabel;

    public UILabel LeaderDieLabel;

    public UILabel LeaderHPRemainLabel;

    public UISlider LeaderHPSlider;

    public UISprite LeaderIcon;

    int monsterID;

    public int MonsterID
    {
        get
        {
            return this.monsterID;
        }
    }

    public void Set(CampFortNPCInfor _npcInfor)
    {
        if(_npcInfor == null)
        {
            Debug.LogError("Method----->Set:_npcInfor is null");
            return;
        }
        this.monsterID = _npcInfor.MonsterID;
        //名字
        if (LeaderNameLabel != null)
        {
            StringBuilder temp = new StringBuilder();
            temp.Append(GameCenter.mainPlayerMng.MainPlayerInfo.Camp == _npcInfor.MonsterCamp ? "[8EDC55FF]" : "[DC5839FF]");
            temp.Append(_npcInfor.NpcName);
            temp.Append("[-]");
            LeaderNameLabel.text = temp.ToString();
        }
        //死亡
        if (LeaderDieLabel != null)
        {
            LeaderDieLabel.gameObject.SetActive(_npcInfor.IsDead);
        }
        //血量
        if (LeaderHPRemainLabel != null)
        {
            // CurHP is printed as a percentage, and values of 50 or less get an extra color tag.
            // For example, 40 gives a tinted 40% and 80 a plain 80%.
            LeaderHPRemainLabel.text = _npcInfor.CurHP <= 50 ? "[F8A629FF]" + _npcInfor.CurHP + "%[-]" : _npcInfor.CurHP + "%";
            LeaderHPRemainLabel.gameObject.SetActive(!_npcInfor.IsDead);
        }
        //血条
        if (LeaderHPSlider != null)
        {
            // This is float division, so CurHP 40 with MaxHP 100 gives 0.4. A MaxHP of 0 yields
            // infinity or NaN rather than an exception.
            LeaderHPSlider.value = (float)(_npcInfor.CurHP) / (float)(_npcInfor.MaxHP);
        }
        //图标
        if (LeaderIcon != null)
        {
            LeaderIcon.spriteName = _npcInfor.Res;
        }
    }
}
