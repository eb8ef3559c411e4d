/*
 * Panel for the guild homeland monster wave. While it is enabled, it asks the server for the
 * current monster number and listens to two guild manager events, and each of them reruns
 * RefMonsterNum. That method shows the wave number, or shows the end label once the number passes
 * the size of the monster config table. The goto button moves the player to the configured
 * position of the current wave.
 */
using UnityEngine;

public class GuildHomelandMonsterWnd : MonoBehaviour
{
    public GameObject desBtn;
    public GameObject desObj;

    public UITimer startCountDown;
    public UILabel monsterNum;
    public GameObject gotoBtn;

    public UILabel endLab;

    void Awake()
    {
        if (desBtn != null)
        {
            UIEventListener.Get(desBtn).onClick = delegate(GameObject x)
            {
                if (desObj != null)
                {
                    desObj.SetActive(true);
                }
            };
        }

        if (gotoBtn != null)
        {
            UIEventListener.Get(gotoBtn).onClick = OnClickGoto;
        }
    }

    void OnEnable()
    {
        GameCenter.guildMng.C2S_AskHomelandMonsterNum();
        if (desObj != null)
        {
            desObj.SetActive(false);
        }
        // Removing before adding stops a second handler from being attached when the panel is
        // enabled again; OnDisable removes both handlers.
        GameCenter.guildMng.OnGuildHomelandUpdate -= RefMonsterNum;
        GameCenter.guildMng.OnGuildHomelandUpdate += RefMonsterNum;

        GameCenter.guildMng.OnHomelandMonsterUpdate -= RefMonsterNum;
        GameCenter.guildMng.OnHomelandMonsterUpdate += RefMonsterNum;
    }

    void OnDisable()
    {
        GameCenter.guildMng.OnGuildHomelandUpdate -= RefMonsterNum;
        GameCenter.guildMng.OnHomelandMonsterUpdate -= RefMonsterNum;
    }

    private void OnClickGoto(GameObject go)
    {
        ActivityInvasionMonsterRef monRef = ConfigMng.Instance.GetGuildHomelandMonsterRef(GameCenter.guildMng.guildHomelandMonster);
        if (monRef != null)
        {
            // Travel stays in the player's current scene; only the target position comes from the
            // current wave's config entry.
            GameCenter.curMainPlayer.GoToScene(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID, monRef.position);
        }
    }

    private void RefMonsterNum()
    {
        if (startCountDown!=null)
        {
            startCountDown.gameObject.SetActive(false);
        }
        if (monsterNum!=null)
        {
            monsterNum.gameObject.SetActive(false);
        }

        if (endLab!=null)
        {
            endLab.gameObject.SetActive(false);
        }

        // All three widgets were hidden above and exactly one of the last two is shown again,
        // while the countdown stays hidden. For example, with 10 table entries a value of 10 shows
        // "10" and a value of 11 shows the end label.
        if (GameCenter.guildMng.guildHomelandMonster > ConfigMng.Instance.GetGuildHomelandMonsterRefTable().Count)
        {
            if (endLab != null)
            {
                endLab.gameObject.SetActive(true);
            }
        }
        else
        {
            if (monsterNum != null)
            {
                monsterNum.gameObject.SetActive(true);
                monsterNum.text = GameCenter.guildMng.guildHomelandMonster.ToString();
            }
        }
    }
}
