/*
 * Fills one row of the arena challenge list from a server challenge entry and binds its challenge
 * button. The click handler checks the challenge permission and the passed count, then tries each
 * match or team check in turn. The challenge request is sent directly only when none of those
 * checks reports an abandon.
 */
using UnityEngine;

public class ArenaItem : MonoBehaviour {
    
    public UILabel rankLab;
    public UISprite headIcon;
    public UILabel fightLab;
    public UILabel nameLab;
    public UIButton challengeBtn;
    public UISprite campIcon;

    /// <summary>
    /// _num is captured by the click closure, so its value at SetData time decides the check later;
    /// any value below 1 shows client message 172.
    /// </summary>
    public void SetData(st.net.NetBase.challenge_list _info, int _num) {
        rankLab.text = "[b]" + _info.rank;
        headIcon.spriteName = ConfigMng.Instance.GetPlayerConfig(_info.prof).res_head_Icon;
        fightLab.text = "[b]" + _info.fighting;
        nameLab.text = "[b]" + _info.name;
        // A camp of 2 picks the first sprite, and any other value picks the second.
        campIcon.spriteName = _info.camp == 2 ? "Pic_lianmeng2" : "Pic_buluo2";
        UIEventListener.Get(challengeBtn.gameObject).onClick = ((GameObject x) => {
            if (!GameCenter.arenaMng.CanChallenge) {
                GameCenter.messageMng.AddClientMsg(171);
                return; 
            }
            if (_num < 1) {
                GameCenter.messageMng.AddClientMsg(172);
                return;
            }
            // Each check gets a callback that sends the same challenge request; a true result ends
            // this handler, and only false moves on to the next check.
            bool isAbandon_battleField = GameCenter.battleFieldMng.IsAbandonBattleMatch(() => {
                GameCenter.arenaMng.C2S_AskChallenge(_info.id);
            });
            if (!isAbandon_battleField) {
                bool isAbandon2 = GameCenter.dungeonMng.IsAbandonDungeonMatch(() => {
                    GameCenter.arenaMng.C2S_AskChallenge(_info.id);
                });
                if (!isAbandon2) {
                    bool isAbandon3 = GameCenter.toppkMng.IsAbandonToppkMatch(() => {
                        GameCenter.arenaMng.C2S_AskChallenge(_info.id);
                    });
                    if (!isAbandon3) {
                        bool isAbandon4 = GameCenter.devilTeamMng.IsAbandonDevilMatch(() => {
                            GameCenter.arenaMng.C2S_AskChallenge(_info.id);
                        });
                        if (!isAbandon4) {
                            // The guild team check takes no callback: true shows message 417 and
                            // sends no request.
                            bool isAbandon5 = GameCenter.guildMng.IsGuildDungeonTeam();
                            if (!isAbandon5) {
                                GameCenter.arenaMng.C2S_AskChallenge(_info.id);
                            } else {
                                GameCenter.messageMng.AddClientMsg(417);
                            }
                        }
                    }
                }
            }
            
        });               
    }
}
