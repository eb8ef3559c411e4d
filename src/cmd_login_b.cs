/// <summary>
/// 进入游戏消息号 (0xbxxx). A message number is the hex suffix of its class name.
/// </summary>
public static class cmd_login_b
{
    public const int pt_usr_enter_b001 = 0xb001;
    public const int pt_usr_enter_scene_b003 = 0xb003;
    public const int pt_load_scene_finish_b005 = 0xb005;
    public const int pt_usr_info_b102 = 0xb102;
    public const int pt_req_load_scene_b104 = 0xb104;
    public const int pt_scene_info_b106 = 0xb106;
}
