/*
 * Sets up one camp activity entry from a CampActivityRef. Depending on the activity id, it shows a
 * progress count or a battle-state marker. It then binds a click that either traces to the
 * activity's NPC or opens the country fight window. Paired ids share one branch, and the GOLD ids
 * set no text.
 */
using UnityEngine;

public class CampActivityItem : MonoBehaviour {

    public UILabel times;

    public GameObject fightObj;

    public GameObject prepareObj;

    public GameObject endObj;

    protected int npcID;
    protected int type = 1;

    public void SetData(CampActivityRef _data)
    { 
         switch(_data.id)
        {
            case (int)CampActivityType.GOLD:
            case (int)CampActivityType.GOLD_BUFF:
                break;
            case (int)CampActivityType.CAMP_POINT:
            case (int)CampActivityType.CAMP_POINT_BUFF:
                if (times != null)
                {
                    times.text = "[b]" + GameCenter.taskMng.CampTaskProcess;
                }        
                break;
            case (int)CampActivityType.MOVE_SAND:
            case (int)CampActivityType.MOVE_SAND_BUFF:
                if (times != null)
                {
                    times.text = "[b]" + GameCenter.moveSandMng.MoveSandTimesByNpcId(_data.npcId);
                }
                break;
            case (int)CampActivityType.BATTLE_NOW:
            case (int)CampActivityType.BATTLE_BUFF:
                if (fightObj != null && prepareObj != null && endObj != null)
                {
                    // FightState 4 shows fightObj and 5 shows endObj, and any other value shows
                    // prepareObj. If any of the three objects is unassigned, none changes.
                    bool isFight = GameCenter.campMng.MyCampInfo.FightState == 4;
                    bool isEnd = GameCenter.campMng.MyCampInfo.FightState == 5;

                    fightObj.SetActive(isFight);

                    prepareObj.SetActive(!isEnd && !isFight);

                    endObj.SetActive(isEnd);
                }
                break;
         }
        npcID = _data.npcId;
        type = _data.type;
        // Assigning replaces any earlier handler, so calling SetData again rebinds the click. The
        // type field is read when the click happens.
        UIEventListener.Get(this.gameObject).onClick = (x) =>
            {
                // Type 1 requires the function in sysId to be open, otherwise message 163 is
                // shown. Other types require player level 55 or more, otherwise message 13 is
                // shown.
                if (type == 1)
                {
                    if (!GameCenter.mainPlayerMng.IsOpenFun((FunctionType)_data.sysId))
                    {
                        GameCenter.messageMng.AddClientMsg(163);
                        return;
                    }
                    GameCenter.curMainPlayer.GoTraceNPC(_data.npcId);
                }
                else
                {
                    if (GameCenter.mainPlayerMng.MainPlayerInfo.Level < 55)
                    {
                        GameCenter.messageMng.AddClientMsg(13);
                        return;
                    }
                    OpenWnd();
                }
            };
    }

    private void OpenWnd()
    {
        GameCenter.uIMng.GenGUI(GUIType.COUNTRYFIGHTWND, true, SubGUIType.NONE, GUIType.NONE, null);
    }
}
