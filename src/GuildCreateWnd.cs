using UnityEngine;

/// <summary>
/// The guild window of a player without a guild (GUIType.GUILDCREATE): the guild list to join one, and a name to
/// create one (GuildAction.CREATEGUILD); the server's success (GuildMng.S2C_Succeed) opens the guild window.
/// </summary>
public class GuildCreateWnd : GuildListWnd
{
    public UIInput nameInput;
    public GameObject createBtn;

    protected override void Awake()
    {
        base.Awake();
        if (createBtn != null)
        {
            UIEventListener.Get(createBtn).onClick = OnClickCreate;
        }
    }

    private void OnClickCreate(GameObject _obj)
    {
        GameCenter.guildMng.C2S_StringAsk(GuildAction.CREATEGUILD, nameInput.value);
    }
}
